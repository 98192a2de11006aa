/*
 * Builds skill-stock and skill-card RPC responses from LitJson JsonData and turns responses back
 * into text through ToString. Each Create returns null unless given a JSON object, then sets
 * fields from named keys. It uses other Create overloads for cards, skills and stock lists and
 * JsonData's explicit conversions for strings and ints. Whether a card key yields one card or a
 * list depends only on the default argument passed, so the same key name maps to different shapes
 * in different responses.
 */
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public static partial class JsonExtensions
    {

        public static string ToJson(this ReserveSkillStockResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        /// <summary>
        /// The user point and the card list are parsed independently; either may come back null.
        /// </summary>
        public static ReserveSkillStockResponse Create(this JsonData jsonData, ReserveSkillStockResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            ReserveSkillStockResponse data = new ReserveSkillStockResponse();
            data.UserPoint = Create(jsonData.GetValueOrDefault("user_point"), default(UserPoint));
            // cards is a list of CardCharacter, chosen by the list-typed default argument.
            data.Cards = Create(jsonData.GetValueOrDefault("cards"), default(System.Collections.Generic.List<CardCharacter>));
            return data;
        }



        public static string ToJson(this UnionAddSkillStockResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        public static UnionAddSkillStockResponse Create(this JsonData jsonData, UnionAddSkillStockResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            UnionAddSkillStockResponse data = new UnionAddSkillStockResponse();
            // Unlike the reserve response, only cards is read; no user point is set.
            data.Cards = Create(jsonData.GetValueOrDefault("cards"), default(System.Collections.Generic.List<CardCharacter>));
            return data;
        }



        public static string ToJson(this UnionSkillLimitBreakResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        public static UnionSkillLimitBreakResponse Create(this JsonData jsonData, UnionSkillLimitBreakResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            UnionSkillLimitBreakResponse data = new UnionSkillLimitBreakResponse();
            // Here card is one CardCharacter, not a list as in GetCardCharacterResponse, because
            // the default argument is a single CardCharacter.
            data.Card = Create(jsonData.GetValueOrDefault("card"), default(CardCharacter));
            // The help message is converted with JsonData's explicit string conversion.
            data.HelpMessage = (string)jsonData.GetValueOrDefault("help_message");
            return data;
        }



        public static string ToJson(this UnionSkillEnchantResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        public static UnionSkillEnchantResponse Create(this JsonData jsonData, UnionSkillEnchantResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            UnionSkillEnchantResponse data = new UnionSkillEnchantResponse();
            data.Card = Create(jsonData.GetValueOrDefault("card"), default(CardCharacter));
            // Reads the same keys with the same types as the limit-break response.
            data.HelpMessage = (string)jsonData.GetValueOrDefault("help_message");
            return data;
        }



        public static string ToJson(this GetSkillStockResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        public static GetSkillStockResponse Create(this JsonData jsonData, GetSkillStockResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            GetSkillStockResponse data = new GetSkillStockResponse();
            data.SkillStock = Create(jsonData.GetValueOrDefault("skill_stock"), default(System.Collections.Generic.List<SkillStock>));
            return data;
        }



        public static string ToJson(this CheckSkillStockResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        /// <summary>
        /// Reads one nested skill, one string and two ints, so it mixes the overload path with
        /// explicit scalar conversions.
        /// </summary>
        public static CheckSkillStockResponse Create(this JsonData jsonData, CheckSkillStockResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            CheckSkillStockResponse data = new CheckSkillStockResponse();
            data.Skill = Create(jsonData.GetValueOrDefault("skill"), default(Skill));
            data.WarningMessage = (string)jsonData.GetValueOrDefault("warning_message");
            // Both counts use the non-nullable int conversion, so the fields receive plain ints.
            data.StockQuantity = (int)jsonData.GetValueOrDefault("stock_quantity");
            data.ItemStockKeepEnchantNum = (int)jsonData.GetValueOrDefault("item_stock_keep_enchant_num");
            return data;
        }



        public static string ToJson(this DeleteSkillStockResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        public static DeleteSkillStockResponse Create(this JsonData jsonData, DeleteSkillStockResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            DeleteSkillStockResponse data = new DeleteSkillStockResponse();
            // Returns the remaining skill stock list through the same overload as
            // GetSkillStockResponse.
            data.SkillStock = Create(jsonData.GetValueOrDefault("skill_stock"), default(System.Collections.Generic.List<SkillStock>));
            return data;
        }



        public static string ToJson(this DeleteSkillResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        /// <summary>
        /// No keys are read, so an empty object and a full object both produce the same empty
        /// instance.
        /// </summary>
        public static DeleteSkillResponse Create(this JsonData jsonData, DeleteSkillResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            DeleteSkillResponse data = new DeleteSkillResponse();
            return data;
        }



        public static string ToJson(this DeleteSkillEnchantResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        public static DeleteSkillEnchantResponse Create(this JsonData jsonData, DeleteSkillEnchantResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            DeleteSkillEnchantResponse data = new DeleteSkillEnchantResponse();
            // Only the skill key is read, through the Skill overload of Create.
            data.Skill = Create(jsonData.GetValueOrDefault("skill"), default(Skill));
            return data;
        }


    }
}
