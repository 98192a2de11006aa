/*
 * A data record describing a non-player card's character: card number, character id and name,
 * rarity, cost and element. It implements ICardCharacterMaster, so it can be used wherever that
 * interface is expected. Parse goes from text to JsonData with JsonMapper.ToObject and then to an
 * object with Create. ToString writes the six fields back as snake_case JSON keys.
 */
using LitJson.Solleren;
using System.Collections.Generic;
using System.Linq;
using System;

namespace Solleren.TSS.RPC
{
    public class NPCCardCharacterMaster : ICardCharacterMaster, IJsonLoadable<NPCCardCharacterMaster>
    {
        public NPCCardCharacterMaster() { }

        public NPCCardCharacterMaster(int cardNumber, int characterId, string characterName, Rarity rarity, double cost, Element element)
        {
            CardNumber = cardNumber;
            CharacterId = characterId;
            CharacterName = characterName;
            Rarity = rarity;
            Cost = cost;
            Element = element;
        }

        public int CardNumber { get; set; }
        public int CharacterId { get; set; }
        public string CharacterName { get; set; }
        public Rarity Rarity { get; set; }
        /// <summary>
        /// Cost is fractional, unlike the integer ids, and is serialized as a double.
        /// </summary>
        public double Cost { get; set; }
        public Element Element { get; set; }

        public override string ToString()
        {
            // All six fields are passed to ToJson directly, without the explicit null branches
            // some other records use; CharacterName is included.
            String[] formattedValues =
            {
                "\"card_number\":" + JsonExtensions.ToJson(CardNumber),
                "\"character_id\":" + JsonExtensions.ToJson(CharacterId),
                "\"character_name\":" + JsonExtensions.ToJson(CharacterName),
                "\"rarity\":" + JsonExtensions.ToJson(Rarity),
                "\"cost\":" + JsonExtensions.ToJson(Cost),
                "\"element\":" + JsonExtensions.ToJson(Element)
            };
            return "{" + string.Join(",", formattedValues) + "}";
        }

        /// <summary>
        /// Returns the parsed result and leaves this instance as it is.
        /// </summary>
        public NPCCardCharacterMaster LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static NPCCardCharacterMaster Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static NPCCardCharacterMaster Parse(JsonData jsonData)
        {
            return jsonData.Create<NPCCardCharacterMaster>();
        }

        /// <summary>
        /// Expects a top-level JSON array.
        /// </summary>
        public static List<NPCCardCharacterMaster> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create<List<NPCCardCharacterMaster>>();
        }

    }
}
