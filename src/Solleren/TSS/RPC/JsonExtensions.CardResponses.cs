/*
 * Converts card-related RPC responses between LitJson JsonData and typed response objects. Each
 * response type has a ToJson extension that returns the object's own ToString text and a Create
 * extension that builds a new instance from a JSON object. Create reads the known keys and hands
 * nested values to other Create overloads. The unused second argument exists only to pick the
 * overload, since C# cannot overload on return type, so callers pass default of the wanted type.
 */
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public static partial class JsonExtensions
    {
        /// <summary>
        /// A null item yields the text null, matching the JSON literal, instead of throwing on
        /// ToString.
        /// </summary>
        public static string ToJson(this GetCardCharacterResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        public static GetCardCharacterResponse Create(this JsonData jsonData, GetCardCharacterResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            GetCardCharacterResponse data = new GetCardCharacterResponse();
            // The card key is read as a list of CardCharacter here, because the list-typed default
            // picks the list overload, not the single-card one.
            data.Card = Create(jsonData.GetValueOrDefault("card"), default(System.Collections.Generic.List<CardCharacter>));
            return data;
        }



        public static string ToJson(this SellCardCharacterResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        public static SellCardCharacterResponse Create(this JsonData jsonData, SellCardCharacterResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            SellCardCharacterResponse data = new SellCardCharacterResponse();
            data.UserPoint = Create(jsonData.GetValueOrDefault("user_point"), default(UserPoint));
            data.Resource = Create(jsonData.GetValueOrDefault("resource"), default(ResourceSet));
            data.ChangeCard = Create(jsonData.GetValueOrDefault("change_card"), default(System.Collections.Generic.List<CardCharacter>));
            return data;
        }



        public static string ToJson(this ProtectCardCharacterResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        public static ProtectCardCharacterResponse Create(this JsonData jsonData, ProtectCardCharacterResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            // No keys are read, so any JSON object gives an empty instance and only a null or
            // non-object input gives null.
            ProtectCardCharacterResponse data = new ProtectCardCharacterResponse();
            return data;
        }
    }
}
