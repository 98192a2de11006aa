/*
 * Holds a card number with an optional card id and an optional reward id. Parse and ParseList turn
 * JSON text into instances through JsonMapper.ToObject and JsonData.Create. ToString writes the
 * three fields back under snake_case keys.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class TweetLotCard : IJsonLoadable<TweetLotCard>
    {
        public TweetLotCard(){}
        
        /// <summary>
        /// Either nullable argument may be null, while cardNumber is a plain int.
        /// </summary>
        public TweetLotCard(int? cardId, int cardNumber, int? rewardId)
        {
            CardId = cardId;
            CardNumber = cardNumber;
            RewardId = rewardId;
        }

        /// <summary>
        /// タイプ: int?
        /// </summary>
        public int? CardId { get; set; }
        /// <summary>
        /// タイプ: int
        /// </summary>
        public int CardNumber { get; set; }
        /// <summary>
        /// タイプ: int?
        /// </summary>
        public int? RewardId { get; set; }

        public override string ToString()
        {
            // Both nullable ids become a bare null when empty. A card with only its number set
            // renders as {"card_id":null,"card_number":…,"reward_id":null}.
            var strs = new string[]
            {
                "\"card_id\":" + (CardId == null ? "null" : CardId.ToJson()),
                "\"card_number\":" + CardNumber.ToJson(),
                "\"reward_id\":" + (RewardId == null ? "null" : RewardId.ToJson())
            };
            return "{" + string.Join(",", strs) + "}";
        }

        /// <summary>
        /// Returns the result of Parse; the instance it is called on is left unchanged.
        /// </summary>
        public TweetLotCard LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static TweetLotCard Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static TweetLotCard Parse(JsonData jsonData)
        {
            return jsonData.Create<TweetLotCard>();
        }

        public static System.Collections.Generic.List<TweetLotCard> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create<System.Collections.Generic.List<TweetLotCard>>();
        }
    }
}
