/*
 * Builds the war and strife deck RPC responses from LitJson JsonData and renders them back to
 * text. Create returns null for null or non-object input. Card lists go through the CardCharacter
 * list overload of Create, while card id lists are re-serialized with JsonData's own ToJson and
 * parsed by JsonMapper. The transition flag uses JsonData's explicit bool conversion.
 */
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public static partial class JsonExtensions
    {
        public static string ToJson(this SetWarCardsResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        public static SetWarCardsResponse Create(this JsonData jsonData, SetWarCardsResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            // No keys are read, so the result only tells whether the payload was a JSON object.
            SetWarCardsResponse data = new SetWarCardsResponse();
            return data;
        }



        public static string ToJson(this SetStrifeCardsResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        public static SetStrifeCardsResponse Create(this JsonData jsonData, SetStrifeCardsResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            // Same as the war variant: no keys are read, so any object yields an empty instance.
            SetStrifeCardsResponse data = new SetStrifeCardsResponse();
            return data;
        }



        public static string ToJson(this GetWarCardsResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        public static GetWarCardsResponse Create(this JsonData jsonData, GetWarCardsResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            GetWarCardsResponse data = new GetWarCardsResponse();
            // A missing card_ids key gives null. Otherwise the value is written back to JSON text
            // and mapped to a list of nullable ints, so the list elements themselves may be null.
            data.CardIds = !jsonData.ContainsKey("card_ids") ? null : JsonMapper.ToObject<System.Collections.Generic.List<int?>>(jsonData["card_ids"].ToJson());
            return data;
        }



        public static string ToJson(this GetStrifeCardsResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        public static GetStrifeCardsResponse Create(this JsonData jsonData, GetStrifeCardsResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            GetStrifeCardsResponse data = new GetStrifeCardsResponse();
            // Same ContainsKey and JsonMapper path as the war variant, producing a list of
            // nullable ints or null.
            data.CardIds = !jsonData.ContainsKey("card_ids") ? null : JsonMapper.ToObject<System.Collections.Generic.List<int?>>(jsonData["card_ids"].ToJson());
            return data;
        }



        public static string ToJson(this GetCardsForWarDeckBuildingResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        public static GetCardsForWarDeckBuildingResponse Create(this JsonData jsonData, GetCardsForWarDeckBuildingResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            GetCardsForWarDeckBuildingResponse data = new GetCardsForWarDeckBuildingResponse();
            // cards is built through the same CardCharacter list overload used by the card and
            // skill responses.
            data.Cards = Create(jsonData.GetValueOrDefault("cards"), default(System.Collections.Generic.List<CardCharacter>));
            return data;
        }



        public static string ToJson(this GetCardsForStrifeDeckBuildingResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        public static GetCardsForStrifeDeckBuildingResponse Create(this JsonData jsonData, GetCardsForStrifeDeckBuildingResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            GetCardsForStrifeDeckBuildingResponse data = new GetCardsForStrifeDeckBuildingResponse();
            // Same key and overload as the war deck-building response.
            data.Cards = Create(jsonData.GetValueOrDefault("cards"), default(System.Collections.Generic.List<CardCharacter>));
            return data;
        }



        public static string ToJson(this GetTransitionFromWarFooterResponse item)
        {
            return item != null ? item.ToString() : "null";
        }

        public static GetTransitionFromWarFooterResponse Create(this JsonData jsonData, GetTransitionFromWarFooterResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            {
                return null;
            }
            GetTransitionFromWarFooterResponse data = new GetTransitionFromWarFooterResponse();
            // The explicit bool conversion of JsonData gives is_transition_strife as a plain,
            // non-nullable bool.
            data.IsTransitionStrife = (bool)jsonData.GetValueOrDefault("is_transition_strife");
            return data;
        }
    }
}
