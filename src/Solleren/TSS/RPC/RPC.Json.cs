/*
 * Converts between LitJson JsonData trees and the game's RPC enums and response types, as one part
 * of the partial static class JsonExtensions. Enums travel as their underlying int: ToJsonData and
 * ToJson write the cast value, and Create reads it back, with nullable and list overloads built on
 * the scalar ones. Every Create overload here takes a typed second argument that it never reads;
 * it exists only to pick the overload, so callers pass a typed null or a constant. Response
 * readers check for a JSON object, build a new instance, and fill it from snake_case keys, calling
 * nested Create overloads for sub-objects and lists.
 */
using UnityEngine;
using System.Collections;
using LitJson.Solleren;
using System.Collections.Generic;

namespace Solleren.TSS.RPC
{
    public static partial class JsonExtensions
    {
        #region LotPriceType
        /// <summary>
        /// Returns null when the node is null or not an array, but an empty list for an empty
        /// array, so callers can tell an absent field from an empty one. Each element is read
        /// through the scalar LotPriceType Create overload; FreeFirst is passed only to select that
        /// overload.
        /// </summary>
        public static List<LotPriceType> Create(this JsonData jsonData, List<LotPriceType> dummy) {
        if (jsonData == null || !jsonData.IsArray)
            return null;

        var list = new List<LotPriceType>();

        for (var i = 0; i < jsonData.Count; i++)
        {
            // Elements are appended in array order, so index i of the result matches index i of
            // the JSON array.
            list.Add(Create(jsonData[i], LotPriceType.FreeFirst));
        }

        return list;
        }

        /// <summary>
        /// Same walk as the list above, but each element goes through the nullable overload. An
        /// element with no integer value can then become a null entry instead of a fallback member.
        /// </summary>
        public static List<LotPriceType?> Create(this JsonData jsonData, List<LotPriceType?> dummy) {
        if (jsonData == null || !jsonData.IsArray)
            return null;

        var list = new List<LotPriceType?>();

        for (var i = 0; i < jsonData.Count; i++)
        {
            list.Add(Create(jsonData[i], (LotPriceType?)null));
        }

        return list;
        }
        #endregion



        #region CanNotDrawReason
        /// <summary>
        /// Each named member and the default branch return string.Empty. The result is therefore
        /// the same for every value, including integers that match no member.
        /// </summary>
        public static string GetDescription(this CanNotDrawReason item) {
        switch (item)
        {
            case CanNotDrawReason.PriceShortage:
            {
            	return string.Empty;
            }
            case CanNotDrawReason.FullCardExtend:
            {
            	return string.Empty;
            }
            case CanNotDrawReason.FullCardMax:
            {
            	return string.Empty;
            }
            case CanNotDrawReason.FullPresentBox:
            {
            	return string.Empty;
            }
            default:
            {
                return string.Empty;
            }
        }
        }

        /// <summary>
        /// Writes the enum as its underlying int through LitJson's implicit int-to-JsonData
        /// conversion, so member names never appear in the JSON.
        /// </summary>
        public static JsonData ToJsonData(this CanNotDrawReason item) {
            return (int)item;
        }

        public static JsonData ToJsonData(this CanNotDrawReason? item) {
            // A null input gives a null JsonData reference, not a JsonData node that holds null.
            // Otherwise the value is widened to int? before the conversion.
            return (item == null) ? null : (JsonData)((item == null) ? null : (int?)item.Value);
        }

        /// <summary>
        /// Returns JSON text rather than a node. The text is produced by the int ToJson extension
        /// applied to the cast value.
        /// </summary>
        public static string ToJson(this CanNotDrawReason item) {
            return ((int)item).ToJson();
        }

        public static string ToJson(this CanNotDrawReason? item) {
            // A missing value becomes the literal text null, which is valid JSON on its own and
            // can be placed directly into a larger JSON string.
            return (item == null) ? "null" : item.Value.ToJson();
        }

        public static JsonData ToJsonData(this IEnumerable<CanNotDrawReason> list) {
            // Passes a per-element converter to the generic IEnumerable ToJsonData helper, so
            // every element is stored as its int.
            return list.ToJsonData((x) => (JsonData)((int)x));
        }

        public static JsonData ToJsonData(this IEnumerable<CanNotDrawReason?> list) {
            // Null elements map to null references, and other elements map to their int. Element
            // positions are kept as the helper yields them.
            return list.ToJsonData((x) => (x == null) ? null : (JsonData)((int)x.Value));
        }

        public static string ToJson(this IEnumerable<CanNotDrawReason> list) {
            // The lambda binds to the scalar ToJson(CanNotDrawReason) above, so each element is
            // written as its integer text.
            return list.ToJson((x) => x.ToJson());
        }

        public static string ToJson(this IEnumerable<CanNotDrawReason?> list) {
            // Here x.ToJson() resolves to the nullable overload, so null elements come out as the
            // text null.
            return list.ToJson((x) => x.ToJson());
        }

        /// <summary>
        /// A null node falls back to PriceShortage, so an absent field reads as that member. Any
        /// other node is cast to int and then to the enum without a range check. For example, 99
        /// becomes (CanNotDrawReason)99, which GetDescription handles in its default branch.
        /// </summary>
        public static CanNotDrawReason Create(this JsonData jsonData, CanNotDrawReason dummy) {
        return jsonData == null ? CanNotDrawReason.PriceShortage : (CanNotDrawReason)((int)jsonData);
        }

        public static CanNotDrawReason? Create(this JsonData jsonData, CanNotDrawReason? dummy) {
        // Reads through the int? conversion and casts to the enum only when that gives a value.
        // When it gives none, the result is null rather than a fallback member.
        var value = (int?)jsonData;
        return value.HasValue ? (CanNotDrawReason?)((CanNotDrawReason)value.Value) : null;
        }

        /// <summary>
        /// Non-array input gives null. Each element uses the non-nullable reader, so a null element
        /// becomes PriceShortage.
        /// </summary>
        public static List<CanNotDrawReason> Create(this JsonData jsonData, List<CanNotDrawReason> dummy) {
        if (jsonData == null || !jsonData.IsArray)
            return null;

        var list = new List<CanNotDrawReason>();

        for (var i = 0; i < jsonData.Count; i++)
        {
            list.Add(Create(jsonData[i], CanNotDrawReason.PriceShortage));
        }

        return list;
        }

        /// <summary>
        /// Nullable counterpart of the list reader above: each element goes through the int? path,
        /// so an element with no value stays null.
        /// </summary>
        public static List<CanNotDrawReason?> Create(this JsonData jsonData, List<CanNotDrawReason?> dummy) {
        if (jsonData == null || !jsonData.IsArray)
            return null;

        var list = new List<CanNotDrawReason?>();

        for (var i = 0; i < jsonData.Count; i++)
        {
            list.Add(Create(jsonData[i], (CanNotDrawReason?)null));
        }

        return list;
        }
        #endregion

        #region ChanceGaugeIncrease
        /// <summary>
        /// Each case, including default, returns string.Empty. Adding text for one member means
        /// changing only that case.
        /// </summary>
        public static string GetDescription(this ChanceGaugeIncrease item) {
        switch (item)
        {
            case ChanceGaugeIncrease.Small:
            {
            	return string.Empty;
            }
            case ChanceGaugeIncrease.Medium:
            {
            	return string.Empty;
            }
            case ChanceGaugeIncrease.Large:
            {
            	return string.Empty;
            }
            case ChanceGaugeIncrease.Super:
            {
            	return string.Empty;
            }
            default:
            {
                return string.Empty;
            }
        }
        }

        /// <summary>
        /// Stored as the underlying int, so the JSON carries numbers such as 0 or 1 instead of
        /// names like Small.
        /// </summary>
        public static JsonData ToJsonData(this ChanceGaugeIncrease item) {
            return (int)item;
        }

        public static JsonData ToJsonData(this ChanceGaugeIncrease? item) {
            // A null input returns a null reference. A present value is wrapped as int? and
            // converted to a JsonData number.
            return (item == null) ? null : (JsonData)((item == null) ? null : (int?)item.Value);
        }

        public static string ToJson(this ChanceGaugeIncrease item) {
            return ((int)item).ToJson();
        }

        public static string ToJson(this ChanceGaugeIncrease? item) {
            // A missing value is written as the JSON literal null. Otherwise the value is written
            // as the integer text of the enum.
            return (item == null) ? "null" : item.Value.ToJson();
        }

        public static JsonData ToJsonData(this IEnumerable<ChanceGaugeIncrease> list) {
            // Uses the generic list helper with an int-casting converter for each element.
            return list.ToJsonData((x) => (JsonData)((int)x));
        }

        public static JsonData ToJsonData(this IEnumerable<ChanceGaugeIncrease?> list) {
            // The converter maps null elements to null references, so the output keeps one slot
            // per input element.
            return list.ToJsonData((x) => (x == null) ? null : (JsonData)((int)x.Value));
        }

        public static string ToJson(this IEnumerable<ChanceGaugeIncrease> list) {
            return list.ToJson((x) => x.ToJson());
        }

        public static string ToJson(this IEnumerable<ChanceGaugeIncrease?> list) {
            return list.ToJson((x) => x.ToJson());
        }

        /// <summary>
        /// A null node reads as Small. Other integers are cast without validation, so an integer
        /// the enum does not define still produces an enum value instead of an error.
        /// </summary>
        public static ChanceGaugeIncrease Create(this JsonData jsonData, ChanceGaugeIncrease dummy) {
        return jsonData == null ? ChanceGaugeIncrease.Small : (ChanceGaugeIncrease)((int)jsonData);
        }

        public static ChanceGaugeIncrease? Create(this JsonData jsonData, ChanceGaugeIncrease? dummy) {
        // Only an int? that has a value is cast. When it has none, the result is null, so absence
        // stays visible to the caller.
        var value = (int?)jsonData;
        return value.HasValue ? (ChanceGaugeIncrease?)((ChanceGaugeIncrease)value.Value) : null;
        }

        /// <summary>
        /// Returns null unless the node is an array. A null element inside the array falls back to
        /// Small through the scalar reader.
        /// </summary>
        public static List<ChanceGaugeIncrease> Create(this JsonData jsonData, List<ChanceGaugeIncrease> dummy) {
        if (jsonData == null || !jsonData.IsArray)
            return null;

        var list = new List<ChanceGaugeIncrease>();

        for (var i = 0; i < jsonData.Count; i++)
        {
            list.Add(Create(jsonData[i], ChanceGaugeIncrease.Small));
        }

        return list;
        }

        /// <summary>
        /// Keeps nulls per element by using the nullable reader, unlike the list overload above,
        /// which replaces them with Small.
        /// </summary>
        public static List<ChanceGaugeIncrease?> Create(this JsonData jsonData, List<ChanceGaugeIncrease?> dummy) {
        if (jsonData == null || !jsonData.IsArray)
            return null;

        var list = new List<ChanceGaugeIncrease?>();

        for (var i = 0; i < jsonData.Count; i++)
        {
            list.Add(Create(jsonData[i], (ChanceGaugeIncrease?)null));
        }

        return list;
        }
        #endregion

        #region LineupType
        /// <summary>
        /// Each case, including default, returns string.Empty, so NoDisp, Disp, Mark, Most and
        /// NewCard all describe the same way.
        /// </summary>
        public static string GetDescription(this LineupType item) {
        switch (item)
        {
            case LineupType.NoDisp:
            {
            	return string.Empty;
            }
            case LineupType.Disp:
            {
            	return string.Empty;
            }
            case LineupType.Mark:
            {
            	return string.Empty;
            }
            case LineupType.Most:
            {
            	return string.Empty;
            }
            case LineupType.NewCard:
            {
            	return string.Empty;
            }
            default:
            {
                return string.Empty;
            }
        }
        }

        /// <summary>
        /// Writes the underlying int, so renaming a LineupType member does not change the JSON, but
        /// reordering or renumbering members does.
        /// </summary>
        public static JsonData ToJsonData(this LineupType item) {
            return (int)item;
        }

        public static JsonData ToJsonData(this LineupType? item) {
            // Returns a null reference for a missing value, and otherwise a number node built from
            // the int? value.
            return (item == null) ? null : (JsonData)((item == null) ? null : (int?)item.Value);
        }

        public static string ToJson(this LineupType item) {
            // The int ToJson extension turns the cast integer into JSON text.
            return ((int)item).ToJson();
        }

        public static string ToJson(this LineupType? item) {
            return (item == null) ? "null" : item.Value.ToJson();
        }

        public static JsonData ToJsonData(this IEnumerable<LineupType> list) {
            // Each element is cast to int before the generic list helper wraps it.
            return list.ToJsonData((x) => (JsonData)((int)x));
        }

        public static JsonData ToJsonData(this IEnumerable<LineupType?> list) {
            // Null elements become null references in the resulting node.
            return list.ToJsonData((x) => (x == null) ? null : (JsonData)((int)x.Value));
        }

        public static string ToJson(this IEnumerable<LineupType> list) {
            return list.ToJson((x) => x.ToJson());
        }

        public static string ToJson(this IEnumerable<LineupType?> list) {
            return list.ToJson((x) => x.ToJson());
        }

        /// <summary>
        /// A null node falls back to NoDisp. Any integer cast from the node is accepted as is,
        /// including one with no matching member.
        /// </summary>
        public static LineupType Create(this JsonData jsonData, LineupType dummy) {
        return jsonData == null ? LineupType.NoDisp : (LineupType)((int)jsonData);
        }

        public static LineupType? Create(this JsonData jsonData, LineupType? dummy) {
        // Leaves the result null when the int? conversion gives no value, instead of choosing
        // NoDisp.
        var value = (int?)jsonData;
        return value.HasValue ? (LineupType?)((LineupType)value.Value) : null;
        }

        /// <summary>
        /// Non-array input gives null and an empty array gives an empty list. A null element
        /// becomes NoDisp through the scalar reader.
        /// </summary>
        public static List<LineupType> Create(this JsonData jsonData, List<LineupType> dummy) {
        if (jsonData == null || !jsonData.IsArray)
            return null;

        var list = new List<LineupType>();

        for (var i = 0; i < jsonData.Count; i++)
        {
            list.Add(Create(jsonData[i], LineupType.NoDisp));
        }

        return list;
        }

        /// <summary>
        /// Element-wise nullable read: entries with no value stay null in the list.
        /// </summary>
        public static List<LineupType?> Create(this JsonData jsonData, List<LineupType?> dummy) {
        if (jsonData == null || !jsonData.IsArray)
            return null;

        var list = new List<LineupType?>();

        for (var i = 0; i < jsonData.Count; i++)
        {
            list.Add(Create(jsonData[i], (LineupType?)null));
        }

        return list;
        }
        #endregion


        #region GetForceLoginWorldResponse
        /// <summary>
        /// Returns the type's own ToString text for a non-null response, and the literal text null
        /// for a null reference.
        /// </summary>
        public static string ToJson(this GetForceLoginWorldResponse item)
        {
            return (item == null) ? "null" : item.ToString();
        }

        /// <summary>
        /// Returns null unless the node is a JSON object. Otherwise it reads game_world as a list.
        /// </summary>
        public static GetForceLoginWorldResponse Create(this JsonData jsonData, GetForceLoginWorldResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            	return null;

            var item = new GetForceLoginWorldResponse();
            // The typed null selects the List<GameWorld> overload. That reader returns null when
            // game_world is absent or is not an array.
            item.GameWorld = Create(jsonData.GetValueOrDefault("game_world"), (List<GameWorld>)null);
            return item;
        }

        #endregion

        #region GetForceLoginUserResponse
        public static string ToJson(this GetForceLoginUserResponse item)
        {
            return (item == null) ? "null" : item.ToString();
        }

        /// <summary>
        /// Same object check as the other readers. Its only field, user, is read as a list of
        /// SimpleUser.
        /// </summary>
        public static GetForceLoginUserResponse Create(this JsonData jsonData, GetForceLoginUserResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            	return null;

            var item = new GetForceLoginUserResponse();
            item.User = Create(jsonData.GetValueOrDefault("user"), (List<SimpleUser>)null);
            return item;
        }

        #endregion

        #region ForceLoginResponse
        public static string ToJson(this ForceLoginResponse item)
        {
            return (item == null) ? "null" : item.ToString();
        }

        /// <summary>
        /// Builds the response from one nested object and two scalar fields. A non-object node
        /// gives null before any field is read.
        /// </summary>
        public static ForceLoginResponse Create(this JsonData jsonData, ForceLoginResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            	return null;

            var item = new ForceLoginResponse();
            // The (LoginUserInfo)null argument picks the nested object reader, which applies the
            // same non-object-gives-null rule to login_user_info.
            item.LoginUserInfo = Create(jsonData.GetValueOrDefault("login_user_info"), (LoginUserInfo)null);
            // Read through an int? cast, unlike the plain int fields elsewhere, so CollaboId's
            // type allows for no value.
            item.CollaboId = (int?)jsonData.GetValueOrDefault("collabo_id");
            item.FirstOwnerId = (string)jsonData.GetValueOrDefault("first_owner_id");
            return item;
        }

        #endregion

        #region UserLoginGameOAuthResponse
        public static string ToJson(this UserLoginGameOAuthResponse item)
        {
            return (item == null) ? "null" : item.ToString();
        }

        /// <summary>
        /// Reads four top-level fields. The two bool fields are cast straight from
        /// GetValueOrDefault, so their result depends on how that lookup and the bool conversion
        /// handle a missing key.
        /// </summary>
        public static UserLoginGameOAuthResponse Create(this JsonData jsonData, UserLoginGameOAuthResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            	return null;

            var item = new UserLoginGameOAuthResponse();
            item.LoginToken = (string)jsonData.GetValueOrDefault("login_token");
            // agreement_flg and is_activated are read independently; neither value affects how the
            // other is read.
            item.AgreementFlg = (bool)jsonData.GetValueOrDefault("agreement_flg");
            item.IsActivated = (bool)jsonData.GetValueOrDefault("is_activated");
            item.FirstOwnerId = (string)jsonData.GetValueOrDefault("first_owner_id");
            return item;
        }

        #endregion

        #region GetFacebookLoginTokenResponse
        public static string ToJson(this GetFacebookLoginTokenResponse item)
        {
            return (item == null) ? "null" : item.ToString();
        }

        /// <summary>
        /// Only login_token is read, as a string.
        /// </summary>
        public static GetFacebookLoginTokenResponse Create(this JsonData jsonData, GetFacebookLoginTokenResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            	return null;

            var item = new GetFacebookLoginTokenResponse();
            item.LoginToken = (string)jsonData.GetValueOrDefault("login_token");
            return item;
        }

        #endregion

        #region GetNoticeUpdateDateResponse
        public static string ToJson(this GetNoticeUpdateDateResponse item)
        {
            return (item == null) ? "null" : item.ToString();
        }

        /// <summary>
        /// update_date stays a string here; this reader does not parse it as a date or time.
        /// </summary>
        public static GetNoticeUpdateDateResponse Create(this JsonData jsonData, GetNoticeUpdateDateResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            	return null;

            var item = new GetNoticeUpdateDateResponse();
            item.UpdateDate = (string)jsonData.GetValueOrDefault("update_date");
            return item;
        }

        #endregion

        #region GetRecommendedAllianceResponse
        public static string ToJson(this GetRecommendedAllianceResponse item)
        {
            return (item == null) ? "null" : item.ToString();
        }

        /// <summary>
        /// Object check, then recommended_alliance is read as a list of RecommendedAlliance.
        /// </summary>
        public static GetRecommendedAllianceResponse Create(this JsonData jsonData, GetRecommendedAllianceResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            	return null;

            var item = new GetRecommendedAllianceResponse();
            item.RecommendedAlliance = Create(jsonData.GetValueOrDefault("recommended_alliance"), (List<RecommendedAlliance>)null);
            return item;
        }

        #endregion

        #region SearchRecommendationAllianceResponse
        public static string ToJson(this SearchRecommendationAllianceResponse item)
        {
            return (item == null) ? "null" : item.ToString();
        }

        /// <summary>
        /// Reads the same recommended_alliance list key with the same reader as
        /// GetRecommendedAllianceResponse.
        /// </summary>
        public static SearchRecommendationAllianceResponse Create(this JsonData jsonData, SearchRecommendationAllianceResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            	return null;

            var item = new SearchRecommendationAllianceResponse();
            item.RecommendedAlliance = Create(jsonData.GetValueOrDefault("recommended_alliance"), (List<RecommendedAlliance>)null);
            return item;
        }

        #endregion

        #region RequestJoinAllianceResponse
        public static string ToJson(this RequestJoinAllianceResponse item)
        {
            return (item == null) ? "null" : item.ToString();
        }

        /// <summary>
        /// Reads no fields. The result only shows that the body was a JSON object, since non-object
        /// input still returns null.
        /// </summary>
        public static RequestJoinAllianceResponse Create(this JsonData jsonData, RequestJoinAllianceResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            	return null;

            var item = new RequestJoinAllianceResponse();
            
            return item;
        }

        #endregion

        #region GetRecommendedAllianceProfileResponse
        public static string ToJson(this GetRecommendedAllianceProfileResponse item)
        {
            return (item == null) ? "null" : item.ToString();
        }

        /// <summary>
        /// Reads seven top-level fields with direct casts: three ints, one bool and three strings,
        /// in key order.
        /// </summary>
        public static GetRecommendedAllianceProfileResponse Create(this JsonData jsonData, GetRecommendedAllianceProfileResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            	return null;

            var item = new GetRecommendedAllianceProfileResponse();
            item.AllianceName = (string)jsonData.GetValueOrDefault("alliance_name");
            // alliance_level, update_minute, mood_id and experience_id all use plain int casts,
            // not int?, so each is read as a required number.
            item.AllianceLevel = (int)jsonData.GetValueOrDefault("alliance_level");
            item.UpdateMinute = (int)jsonData.GetValueOrDefault("update_minute");
            item.IsShow = (bool)jsonData.GetValueOrDefault("is_show");
            item.MoodId = (int)jsonData.GetValueOrDefault("mood_id");
            item.ExperienceId = (int)jsonData.GetValueOrDefault("experience_id");
            item.Description = (string)jsonData.GetValueOrDefault("description");
            return item;
        }

        #endregion

        #region SetRecommendedAllianceProfileResponse
        public static string ToJson(this SetRecommendedAllianceProfileResponse item)
        {
            return (item == null) ? "null" : item.ToString();
        }

        /// <summary>
        /// No fields are read. A null result means the input was not a JSON object, and an empty
        /// instance means it was.
        /// </summary>
        public static SetRecommendedAllianceProfileResponse Create(this JsonData jsonData, SetRecommendedAllianceProfileResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            	return null;

            var item = new SetRecommendedAllianceProfileResponse();
            
            return item;
        }

        #endregion

        #region GetGameWorldResponse
        public static string ToJson(this GetGameWorldResponse item)
        {
            return (item == null) ? "null" : item.ToString();
        }

        /// <summary>
        /// Same shape as GetForceLoginWorldResponse: one game_world list read through the
        /// List&lt;GameWorld&gt; overload.
        /// </summary>
        public static GetGameWorldResponse Create(this JsonData jsonData, GetGameWorldResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            	return null;

            var item = new GetGameWorldResponse();
            item.GameWorld = Create(jsonData.GetValueOrDefault("game_world"), (List<GameWorld>)null);
            return item;
        }

        #endregion

        #region UserLoginWorldResponse
        public static string ToJson(this UserLoginWorldResponse item)
        {
            return (item == null) ? "null" : item.ToString();
        }

        /// <summary>
        /// Reads the login payload: a bool flag, a nested LoginUserInfo, several string fields and
        /// an optional CollaboId.
        /// </summary>
        public static UserLoginWorldResponse Create(this JsonData jsonData, UserLoginWorldResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            	return null;

            var item = new UserLoginWorldResponse();
            item.IsHistoryMode = (bool)jsonData.GetValueOrDefault("is_history_mode");
            item.LoginUserInfo = Create(jsonData.GetValueOrDefault("login_user_info"), (LoginUserInfo)null);
            // birthdate, total_purchase_amount and the three war_* fields are copied as strings,
            // with no date or number parsing.
            item.Birthdate = (string)jsonData.GetValueOrDefault("birthdate");
            item.TotalPurchaseAmount = (string)jsonData.GetValueOrDefault("total_purchase_amount");
            item.WarMatchingTime = (string)jsonData.GetValueOrDefault("war_matching_time");
            item.WarStartTime = (string)jsonData.GetValueOrDefault("war_start_time");
            item.WarEndTime = (string)jsonData.GetValueOrDefault("war_end_time");
            // Uses the same int? read for collabo_id as ForceLoginResponse.
            item.CollaboId = (int?)jsonData.GetValueOrDefault("collabo_id");
            return item;
        }

        #endregion

        #region GetLegionInfoResponse
        public static string ToJson(this GetLegionInfoResponse item)
        {
            return (item == null) ? "null" : item.ToString();
        }

        /// <summary>
        /// Reads legion_info as a list of Legion and reward_for_random as a string.
        /// </summary>
        public static GetLegionInfoResponse Create(this JsonData jsonData, GetLegionInfoResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            	return null;

            var item = new GetLegionInfoResponse();
            item.LegionInfo = Create(jsonData.GetValueOrDefault("legion_info"), (List<Legion>)null);
            item.RewardForRandom = (string)jsonData.GetValueOrDefault("reward_for_random");
            return item;
        }

        #endregion

        #region GetDirectionInfoResponse
        public static string ToJson(this GetDirectionInfoResponse item)
        {
            return (item == null) ? "null" : item.ToString();
        }

        /// <summary>
        /// Object check, then a single list of ints that is read differently from the other fields.
        /// </summary>
        public static GetDirectionInfoResponse Create(this JsonData jsonData, GetDirectionInfoResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            	return null;

            var item = new GetDirectionInfoResponse();
            // Checks for the key first and gives null when it is absent. When the key is present,
            // the sub-node is written back to JSON text and parsed by JsonMapper.ToObject into
            // List<int>, so it passes through text instead of a per-element Create.
            item.EnabledDirectionIds = (jsonData.ContainsKey("enabled_direction_ids")) ? (JsonMapper.ToObject<List<int>>(jsonData["enabled_direction_ids"].ToJson())) : null;
            return item;
        }

        #endregion

        #region CheckYabageTransferCodeResponse
        public static string ToJson(this CheckYabageTransferCodeResponse item)
        {
            return (item == null) ? "null" : item.ToString();
        }

        /// <summary>
        /// Only yabage_user_name is read, as a string.
        /// </summary>
        public static CheckYabageTransferCodeResponse Create(this JsonData jsonData, CheckYabageTransferCodeResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            	return null;

            var item = new CheckYabageTransferCodeResponse();
            item.YabageUserName = (string)jsonData.GetValueOrDefault("yabage_user_name");
            return item;
        }

        #endregion

        #region UserRegistResponse
        public static string ToJson(this UserRegistResponse item)
        {
            return (item == null) ? "null" : item.ToString();
        }

        /// <summary>
        /// Reads the nested LoginUserInfo and two string fields, matching the first part of
        /// TakeOverUserRegistResponse.
        /// </summary>
        public static UserRegistResponse Create(this JsonData jsonData, UserRegistResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            	return null;

            var item = new UserRegistResponse();
            item.LoginUserInfo = Create(jsonData.GetValueOrDefault("login_user_info"), (LoginUserInfo)null);
            item.Birthdate = (string)jsonData.GetValueOrDefault("birthdate");
            item.TotalPurchaseAmount = (string)jsonData.GetValueOrDefault("total_purchase_amount");
            return item;
        }

        #endregion

        #region GetTakingOverWorldResponse
        public static string ToJson(this GetTakingOverWorldResponse item)
        {
            return (item == null) ? "null" : item.ToString();
        }

        /// <summary>
        /// Reads a list of TakingOverWorldInfo and a plain int count.
        /// </summary>
        public static GetTakingOverWorldResponse Create(this JsonData jsonData, GetTakingOverWorldResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            	return null;

            var item = new GetTakingOverWorldResponse();
            item.TakingOverWorld = Create(jsonData.GetValueOrDefault("taking_over_world"), (List<TakingOverWorldInfo>)null);
            // taking_over_card_num is read separately from the list, so the reader does not
            // require it to equal the list's length.
            item.TakingOverCardNum = (int)jsonData.GetValueOrDefault("taking_over_card_num");
            return item;
        }

        #endregion

        #region GetSubWorldCardCharacterResponse
        public static string ToJson(this GetSubWorldCardCharacterResponse item)
        {
            return (item == null) ? "null" : item.ToString();
        }

        /// <summary>
        /// card is read through the List&lt;CardCharacter&gt; overload. A non-array value gives
        /// null rather than an empty list.
        /// </summary>
        public static GetSubWorldCardCharacterResponse Create(this JsonData jsonData, GetSubWorldCardCharacterResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            	return null;

            var item = new GetSubWorldCardCharacterResponse();
            item.Card = Create(jsonData.GetValueOrDefault("card"), (List<CardCharacter>)null);
            return item;
        }

        #endregion

        #region TakeOverUserRegistResponse
        public static string ToJson(this TakeOverUserRegistResponse item)
        {
            return (item == null) ? "null" : item.ToString();
        }

        /// <summary>
        /// Extends the UserRegistResponse fields with an optional world id and a second list of
        /// TakingOverWorldInfo.
        /// </summary>
        public static TakeOverUserRegistResponse Create(this JsonData jsonData, TakeOverUserRegistResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            	return null;

            var item = new TakeOverUserRegistResponse();
            item.LoginUserInfo = Create(jsonData.GetValueOrDefault("login_user_info"), (LoginUserInfo)null);
            item.Birthdate = (string)jsonData.GetValueOrDefault("birthdate");
            item.TotalPurchaseAmount = (string)jsonData.GetValueOrDefault("total_purchase_amount");
            // another_advanced_world_id is read as int?, so its type allows for no value, unlike
            // the plain int ids above.
            item.AnotherAdvancedWorldId = (int?)jsonData.GetValueOrDefault("another_advanced_world_id");
            // Uses the same list reader as GetTakingOverWorldResponse, applied to the
            // another_taking_over_world key.
            item.AnotherTakingOverWorld = Create(jsonData.GetValueOrDefault("another_taking_over_world"), (List<TakingOverWorldInfo>)null);
            return item;
        }

        #endregion

        #region SetBirthdateResponse
        public static string ToJson(this SetBirthdateResponse item)
        {
            return (item == null) ? "null" : item.ToString();
        }

        /// <summary>
        /// Reads no fields. Non-object input gives null, and an object gives an empty instance.
        /// </summary>
        public static SetBirthdateResponse Create(this JsonData jsonData, SetBirthdateResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            	return null;

            var item = new SetBirthdateResponse();
            
            return item;
        }

        #endregion

        #region DispatchUnitResponse
        public static string ToJson(this DispatchUnitResponse item)
        {
            return (item == null) ? "null" : item.ToString();
        }

        /// <summary>
        /// Reads an int action_type and a nested QueueBattle. The typed null picks the QueueBattle
        /// object reader.
        /// </summary>
        public static DispatchUnitResponse Create(this JsonData jsonData, DispatchUnitResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            	return null;

            var item = new DispatchUnitResponse();
            item.ActionType = (int)jsonData.GetValueOrDefault("action_type");
            item.Queue = Create(jsonData.GetValueOrDefault("queue"), (QueueBattle)null);
            return item;
        }

        #endregion

        #region DispatchWarUnitResponse
        public static string ToJson(this DispatchWarUnitResponse item)
        {
            return (item == null) ? "null" : item.ToString();
        }

        /// <summary>
        /// Same reads as DispatchUnitResponse, with identical keys and the same QueueBattle reader.
        /// </summary>
        public static DispatchWarUnitResponse Create(this JsonData jsonData, DispatchWarUnitResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            	return null;

            var item = new DispatchWarUnitResponse();
            item.ActionType = (int)jsonData.GetValueOrDefault("action_type");
            item.Queue = Create(jsonData.GetValueOrDefault("queue"), (QueueBattle)null);
            return item;
        }

        #endregion

        #region DispatchStrifeUnitResponse
        public static string ToJson(this DispatchStrifeUnitResponse item)
        {
            return (item == null) ? "null" : item.ToString();
        }

        /// <summary>
        /// Third reader with the action_type and queue shape. A change to that shape has to be made
        /// in all three dispatch readers.
        /// </summary>
        public static DispatchStrifeUnitResponse Create(this JsonData jsonData, DispatchStrifeUnitResponse dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
            	return null;

            var item = new DispatchStrifeUnitResponse();
            item.ActionType = (int)jsonData.GetValueOrDefault("action_type");
            item.Queue = Create(jsonData.GetValueOrDefault("queue"), (QueueBattle)null);
            return item;
        }

        #endregion

        #region GetUnitTroopStatusResponse
        /// <summary>
        /// Only text output is defined in this region. Like the other ToJson methods, it returns
        /// the type's ToString text, or the literal null for a null reference.
        /// </summary>
        public static string ToJson(this GetUnitTroopStatusResponse item)
        {
            return (item == null) ? "null" : item.ToString();
        }
        #endregion
    }
}
