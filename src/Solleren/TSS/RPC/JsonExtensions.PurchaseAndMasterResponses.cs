/*
 * Converts parsed LitJson trees from RPC responses into typed response objects, and turns those
 * objects back into text. Each Create overload takes a JsonData node plus a second argument of the
 * target type that is never read. Callers pass a typed null such as (UserPoint)null, and overload
 * resolution then picks the parser for that type. Each Create returns null unless the node is a
 * JSON object, then fills fields by key and hands nested values to the matching overload in the
 * same partial class. Each ToJson overload returns the text null for a null object, otherwise the
 * object's ToString result, and no method here keeps state between calls.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public static partial class JsonExtensions
    {
        /// <summary>
        /// Reads message, registered and card from a JSON object. The card value goes to the
        /// List&lt;CardCharacter&gt; overload, which the typed null argument selects. A null node
        /// or a non-object node such as an array [1,2] fails the IsObject guard and yields null
        /// rather than a half-filled response, so callers can tell a non-object body from a valid
        /// one.
        /// </summary>
        public static RegisterDuelResponse Create(this JsonData jsonData, RegisterDuelResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            // A new instance is built on every call, so the result shares nothing with objects
            // returned by earlier calls.
            var item = new RegisterDuelResponse();
            // Each field is read independently by its own key, so the order of these three
            // assignments has no effect on the result.
            item.Message = (string)jsonData.GetValueOrDefault("message");
            item.Registered = (bool)jsonData.GetValueOrDefault("registered");
            // The cast on null changes only the static type used to choose the overload; no list
            // is created here, and whatever the called overload returns is stored as is.
            item.Card = Create(jsonData.GetValueOrDefault("card"), (List<CardCharacter>)null);
            return item;
        }
        
        /// <summary>
        /// For a null response this returns the four-character text null, which matches the JSON
        /// null token, so the result can be logged or embedded without a separate null check.
        /// Otherwise the text is whatever the type's ToString produces; no fields are written out
        /// here.
        /// </summary>
        public static string ToJson(this DissolveDuelResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads no keys. Any JSON object, including {}, gives a fresh DissolveDuelResponse, while
        /// a null node, an array or a scalar gives null. The result therefore only tells whether
        /// the body was an object.
        /// </summary>
        public static DissolveDuelResponse Create(this JsonData jsonData, DissolveDuelResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new DissolveDuelResponse();
            return item;
        }
        
        /// <summary>
        /// Same null-to-text rule as the other ToJson overloads: the literal null for a null
        /// argument, otherwise the ToString result.
        /// </summary>
        public static string ToJson(this RegisterChainDuelResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads the same three keys into the same three properties as the RegisterDuelResponse
        /// parser, with card parsed as a List&lt;CardCharacter&gt; through the overload picked by
        /// the typed null. A change to one of these two parsers is not reflected in the other.
        /// </summary>
        public static RegisterChainDuelResponse Create(this JsonData jsonData, RegisterChainDuelResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new RegisterChainDuelResponse();
            item.Message = (string)jsonData.GetValueOrDefault("message");
            item.Registered = (bool)jsonData.GetValueOrDefault("registered");
            item.Card = Create(jsonData.GetValueOrDefault("card"), (List<CardCharacter>)null);
            return item;
        }
        
        public static string ToJson(this DissolveChainDuelResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Like the dissolve-duel parser, it reads nothing from the object, so the only information
        /// carried is whether the node was a JSON object.
        /// </summary>
        public static DissolveChainDuelResponse Create(this JsonData jsonData, DissolveChainDuelResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new DissolveChainDuelResponse();
            return item;
        }
        
        /// <summary>
        /// Returns the text null for a null argument, otherwise the object's ToString output.
        /// </summary>
        public static string ToJson(this AcquireRewardResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads no keys. A JSON object of any content yields an empty AcquireRewardResponse, and
        /// anything else yields null.
        /// </summary>
        public static AcquireRewardResponse Create(this JsonData jsonData, AcquireRewardResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new AcquireRewardResponse();
            return item;
        }
        
        public static string ToJson(this GetLeagueDuelMemberOrderInfoResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        public static GetLeagueDuelMemberOrderInfoResponse Create(this JsonData jsonData, GetLeagueDuelMemberOrderInfoResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new GetLeagueDuelMemberOrderInfoResponse();
            item.LeagueDuelMatchInfo = Create(jsonData.GetValueOrDefault("league_duel_match_Info"), (List<LeagueDuelMatchInfo>)null);
            item.OpponentTeamName = (string)jsonData.GetValueOrDefault("opponent_team_name");
            // The count is converted with an int cast, so the value is stored as a 32-bit integer
            // rather than as text.
            item.FinishedMatchCount = (int)jsonData.GetValueOrDefault("finished_match_count");
            return item;
        }
        
        public static string ToJson(this RegisterLeagueDuelMemberInfoResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads no keys. A JSON object yields an empty RegisterLeagueDuelMemberInfoResponse, and a
        /// null or non-object node yields null.
        /// </summary>
        public static RegisterLeagueDuelMemberInfoResponse Create(this JsonData jsonData, RegisterLeagueDuelMemberInfoResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new RegisterLeagueDuelMemberInfoResponse();
            return item;
        }
        
        public static string ToJson(this GetBattleReportResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads the largest set of keys in this file: a title, four flags, two
        /// BattleReportCardInfo lists for each side, four lists that share the BattleActionInfo
        /// element type, and a BattleTurnInfo list. Every nested list goes through the list
        /// overload for its element type, and the parser adds no checks of its own.
        /// </summary>
        public static GetBattleReportResponse Create(this JsonData jsonData, GetBattleReportResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new GetBattleReportResponse();
            item.Title = (string)jsonData.GetValueOrDefault("title");
            // The four flags are converted with plain bool casts, so each property holds true or
            // false and cannot hold null.
            item.IsWin = (bool)jsonData.GetValueOrDefault("is_win");
            item.HasAnnihilated = (bool)jsonData.GetValueOrDefault("has_annihilated");
            item.IsNpcAlly = (bool)jsonData.GetValueOrDefault("is_npc_ally");
            item.IsNpcEnemy = (bool)jsonData.GetValueOrDefault("is_npc_enemy");
            // Ally and enemy card info share one element type and one parser. Only the key decides
            // which side a list lands on, so swapping the two key strings would swap the sides
            // without any error.
            item.AllyCardInfo = Create(jsonData.GetValueOrDefault("ally_card_info"), (List<BattleReportCardInfo>)null);
            item.EnemyCardInfo = Create(jsonData.GetValueOrDefault("enemy_card_info"), (List<BattleReportCardInfo>)null);
            // village_skill_info, property_info, enchant_info and usually_skill_info all parse
            // through the same List<BattleActionInfo> overload. Because the types match, moving a
            // key to another line would put its data in the wrong property without a compile
            // error.
            item.VillageSkillInfo = Create(jsonData.GetValueOrDefault("village_skill_info"), (List<BattleActionInfo>)null);
            item.PropertyInfo = Create(jsonData.GetValueOrDefault("property_info"), (List<BattleActionInfo>)null);
            item.EnchantInfo = Create(jsonData.GetValueOrDefault("enchant_info"), (List<BattleActionInfo>)null);
            item.UsuallySkillInfo = Create(jsonData.GetValueOrDefault("usually_skill_info"), (List<BattleActionInfo>)null);
            // Turn data is read last, but it does not depend on the earlier fields; the order only
            // reflects the property layout.
            item.TurnInfo = Create(jsonData.GetValueOrDefault("turn_info"), (List<BattleTurnInfo>)null);
            return item;
        }
        
        public static string ToJson(this ChargeCPResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads the user's point object and a purchase total. The total is converted with a string
        /// cast, not a numeric one, so the amount stays as text and no number parsing happens here.
        /// </summary>
        public static ChargeCPResponse Create(this JsonData jsonData, ChargeCPResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new ChargeCPResponse();
            item.UserPoint = Create(jsonData.GetValueOrDefault("user_point"), (UserPoint)null);
            item.TotalPurchaseAmount = (string)jsonData.GetValueOrDefault("total_purchase_amount");
            return item;
        }
        
        public static string ToJson(this TransferOfferRewardResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads only user_point, through the UserPoint overload. Other keys in the object are
        /// ignored.
        /// </summary>
        public static TransferOfferRewardResponse Create(this JsonData jsonData, TransferOfferRewardResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new TransferOfferRewardResponse();
            item.UserPoint = Create(jsonData.GetValueOrDefault("user_point"), (UserPoint)null);
            return item;
        }
        
        public static string ToJson(this PurchaseUpDeckCostResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads message, login_user_info and user_coupon. These are the same keys and property
        /// types as the PurchaseChargeItemResponse parser, and the nested objects go through the
        /// LoginUserInfo and UserCoupon overloads.
        /// </summary>
        public static PurchaseUpDeckCostResponse Create(this JsonData jsonData, PurchaseUpDeckCostResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new PurchaseUpDeckCostResponse();
            item.Message = (string)jsonData.GetValueOrDefault("message");
            item.LoginUserInfo = Create(jsonData.GetValueOrDefault("login_user_info"), (LoginUserInfo)null);
            item.UserCoupon = Create(jsonData.GetValueOrDefault("user_coupon"), (UserCoupon)null);
            return item;
        }
        
        public static string ToJson(this PurchaseUpMaxCardNumResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads the refreshed login user info and a LotInfo object. It has no message field,
        /// unlike the other purchase parsers in this file.
        /// </summary>
        public static PurchaseUpMaxCardNumResponse Create(this JsonData jsonData, PurchaseUpMaxCardNumResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new PurchaseUpMaxCardNumResponse();
            item.LoginUserInfo = Create(jsonData.GetValueOrDefault("login_user_info"), (LoginUserInfo)null);
            item.LotInfo = Create(jsonData.GetValueOrDefault("lot_info"), (LotInfo)null);
            return item;
        }
        
        /// <summary>
        /// Null gives the literal text null; any other value gives its ToString result.
        /// </summary>
        public static string ToJson(this PurchaseChargeItemResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads message, login_user_info and user_coupon, the same three keys as the deck-cost
        /// purchase parser.
        /// </summary>
        public static PurchaseChargeItemResponse Create(this JsonData jsonData, PurchaseChargeItemResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new PurchaseChargeItemResponse();
            item.Message = (string)jsonData.GetValueOrDefault("message");
            item.LoginUserInfo = Create(jsonData.GetValueOrDefault("login_user_info"), (LoginUserInfo)null);
            item.UserCoupon = Create(jsonData.GetValueOrDefault("user_coupon"), (UserCoupon)null);
            return item;
        }
        
        public static string ToJson(this ChargeCpForGooglePlayResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads a UserPoint object, a list of signed-data strings, an is_charge flag and the
        /// purchase total as text. Unlike the other list fields in this file, the signed data does
        /// not go through a Create overload.
        /// </summary>
        public static ChargeCpForGooglePlayResponse Create(this JsonData jsonData, ChargeCpForGooglePlayResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new ChargeCpForGooglePlayResponse();
            item.UserPoint = Create(jsonData.GetValueOrDefault("user_point"), (UserPoint)null);
            // When the key exists, the subtree is written back to JSON text with ToJson and parsed
            // again by JsonMapper.ToObject<List<string>>. This round trip maps it straight to a
            // list of strings. ContainsKey is checked first: a body without signed_data leaves
            // SignedData null rather than an empty list, while a value such as ["a","b"] gives a
            // list of two strings.
            item.SignedData = !jsonData.ContainsKey("signed_data") ? null : JsonMapper.ToObject<List<string>>(jsonData["signed_data"].ToJson());
            item.IsCharge = (bool)jsonData.GetValueOrDefault("is_charge");
            // The total is kept as a string, matching the ChargeCPResponse parser.
            item.TotalPurchaseAmount = (string)jsonData.GetValueOrDefault("total_purchase_amount");
            return item;
        }
        
        public static string ToJson(this ChargeCpForAmazonAppstoreResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Parses the same shape as the Google Play charge parser, with receipt_id in place of
        /// signed_data. The key order and conversions are otherwise identical.
        /// </summary>
        public static ChargeCpForAmazonAppstoreResponse Create(this JsonData jsonData, ChargeCpForAmazonAppstoreResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new ChargeCpForAmazonAppstoreResponse();
            item.UserPoint = Create(jsonData.GetValueOrDefault("user_point"), (UserPoint)null);
            // receipt_id is held as a list of strings, not a single string. It uses the same
            // ContainsKey check and text round trip as signed_data, so an absent key gives null
            // and a present array gives one string per element.
            item.ReceiptId = !jsonData.ContainsKey("receipt_id") ? null : JsonMapper.ToObject<List<string>>(jsonData["receipt_id"].ToJson());
            item.IsCharge = (bool)jsonData.GetValueOrDefault("is_charge");
            item.TotalPurchaseAmount = (string)jsonData.GetValueOrDefault("total_purchase_amount");
            return item;
        }
        
        public static string ToJson(this GetLotInfoResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads lot_info and user_point into LotInfo and UserPoint objects through their own
        /// overloads.
        /// </summary>
        public static GetLotInfoResponse Create(this JsonData jsonData, GetLotInfoResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new GetLotInfoResponse();
            item.LotInfo = Create(jsonData.GetValueOrDefault("lot_info"), (LotInfo)null);
            item.UserPoint = Create(jsonData.GetValueOrDefault("user_point"), (UserPoint)null);
            return item;
        }
        
        public static string ToJson(this DrawLotResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads the drawn cards as a list of DrawnLotCard, the updated LotInfo and UserPoint, and
        /// two message strings. One message is under tweet_message and the other under
        /// tweet_message_for_chance_lot, and the two are read independently.
        /// </summary>
        public static DrawLotResponse Create(this JsonData jsonData, DrawLotResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new DrawLotResponse();
            item.Card = Create(jsonData.GetValueOrDefault("card"), (List<DrawnLotCard>)null);
            item.LotInfo = Create(jsonData.GetValueOrDefault("lot_info"), (LotInfo)null);
            item.UserPoint = Create(jsonData.GetValueOrDefault("user_point"), (UserPoint)null);
            // Both messages use string casts and are stored as they come. No text is composed
            // here.
            item.TweetMessage = (string)jsonData.GetValueOrDefault("tweet_message");
            item.TweetMessageForChanceLot = (string)jsonData.GetValueOrDefault("tweet_message_for_chance_lot");
            return item;
        }
        
        public static string ToJson(this TweetLotResultResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads lot_info and user_point like the lot-info parser, plus a result_message string.
        /// </summary>
        public static TweetLotResultResponse Create(this JsonData jsonData, TweetLotResultResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new TweetLotResultResponse();
            item.LotInfo = Create(jsonData.GetValueOrDefault("lot_info"), (LotInfo)null);
            item.UserPoint = Create(jsonData.GetValueOrDefault("user_point"), (UserPoint)null);
            item.ResultMessage = (string)jsonData.GetValueOrDefault("result_message");
            return item;
        }
        
        /// <summary>
        /// Follows the same rule as the other ToJson overloads: the text null for a null argument,
        /// otherwise ToString.
        /// </summary>
        public static string ToJson(this ResetBoxLotResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads the same two keys into the same two property types as GetLotInfoResponse, so after
        /// a reset the caller gets the lot and point state in the same form as a plain lot-info
        /// request.
        /// </summary>
        public static ResetBoxLotResponse Create(this JsonData jsonData, ResetBoxLotResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new ResetBoxLotResponse();
            item.LotInfo = Create(jsonData.GetValueOrDefault("lot_info"), (LotInfo)null);
            item.UserPoint = Create(jsonData.GetValueOrDefault("user_point"), (UserPoint)null);
            return item;
        }
        
        public static string ToJson(this GetPushNotificationSettingResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads one list of PushNotification entries under push_notification. Other keys in the
        /// object are ignored.
        /// </summary>
        public static GetPushNotificationSettingResponse Create(this JsonData jsonData, GetPushNotificationSettingResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new GetPushNotificationSettingResponse();
            item.PushNotification = Create(jsonData.GetValueOrDefault("push_notification"), (List<PushNotification>)null);
            return item;
        }
        
        public static string ToJson(this SetPushNotificationSettingResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads no keys. An object yields an empty SetPushNotificationSettingResponse, and any
        /// other node yields null.
        /// </summary>
        public static SetPushNotificationSettingResponse Create(this JsonData jsonData, SetPushNotificationSettingResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new SetPushNotificationSettingResponse();
            return item;
        }
        
        public static string ToJson(this SynchronizeResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads only login_user_info, through the LoginUserInfo overload also used by the purchase
        /// parsers above.
        /// </summary>
        public static SynchronizeResponse Create(this JsonData jsonData, SynchronizeResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new SynchronizeResponse();
            item.LoginUserInfo = Create(jsonData.GetValueOrDefault("login_user_info"), (LoginUserInfo)null);
            return item;
        }
        
        public static string ToJson(this WarSynchronizeResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads a single WarSynchronizeInfo object from war_synchronize_info.
        /// </summary>
        public static WarSynchronizeResponse Create(this JsonData jsonData, WarSynchronizeResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new WarSynchronizeResponse();
            item.WarSynchronizeInfo = Create(jsonData.GetValueOrDefault("war_synchronize_info"), (WarSynchronizeInfo)null);
            return item;
        }
        
        public static string ToJson(this StrifeSynchronizeResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads the same war_synchronize_info key into the same WarSynchronizeInfo type as the war
        /// parser above. Results of the two parsers differ only in their class.
        /// </summary>
        public static StrifeSynchronizeResponse Create(this JsonData jsonData, StrifeSynchronizeResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new StrifeSynchronizeResponse();
            item.WarSynchronizeInfo = Create(jsonData.GetValueOrDefault("war_synchronize_info"), (WarSynchronizeInfo)null);
            return item;
        }
        
        public static string ToJson(this AreaDungeonSynchronizeResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads one AreaDungeonSynchronizeInfo object from area_dungeon_synchronize_info.
        /// </summary>
        public static AreaDungeonSynchronizeResponse Create(this JsonData jsonData, AreaDungeonSynchronizeResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new AreaDungeonSynchronizeResponse();
            item.AreaDungeonSynchronizeInfo = Create(jsonData.GetValueOrDefault("area_dungeon_synchronize_info"), (AreaDungeonSynchronizeInfo)null);
            return item;
        }
        
        public static string ToJson(this GetResourceInfoResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads one list of ResourceInfo entries from resource_info.
        /// </summary>
        public static GetResourceInfoResponse Create(this JsonData jsonData, GetResourceInfoResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new GetResourceInfoResponse();
            item.ResourceInfo = Create(jsonData.GetValueOrDefault("resource_info"), (List<ResourceInfo>)null);
            return item;
        }
        
        public static string ToJson(this GetWorldSettingMasterResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads one key holding a list of WorldSettingMaster rows. Any other keys in the object
        /// are ignored, so extra server fields do not affect the result.
        /// </summary>
        public static GetWorldSettingMasterResponse Create(this JsonData jsonData, GetWorldSettingMasterResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new GetWorldSettingMasterResponse();
            item.WorldSettingMasters = Create(jsonData.GetValueOrDefault("world_setting_masters"), (List<WorldSettingMaster>)null);
            return item;
        }
        
        /// <summary>
        /// Null becomes the text null; any other response becomes its ToString output.
        /// </summary>
        public static string ToJson(this GetCardCharacterMasterResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads card_character_mst as a list of CardCharacterMaster rows. The property name keeps
        /// the Mst suffix of the key.
        /// </summary>
        public static GetCardCharacterMasterResponse Create(this JsonData jsonData, GetCardCharacterMasterResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new GetCardCharacterMasterResponse();
            item.CardCharacterMst = Create(jsonData.GetValueOrDefault("card_character_mst"), (List<CardCharacterMaster>)null);
            return item;
        }
        
        public static string ToJson(this GetNPCCardCharacterMasterResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads npc_card_character_mst as a list of NPCCardCharacterMaster, a separate element
        /// type from the player card master above.
        /// </summary>
        public static GetNPCCardCharacterMasterResponse Create(this JsonData jsonData, GetNPCCardCharacterMasterResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new GetNPCCardCharacterMasterResponse();
            item.NpcCardCharacterMst = Create(jsonData.GetValueOrDefault("npc_card_character_mst"), (List<NPCCardCharacterMaster>)null);
            return item;
        }
        
        public static string ToJson(this GetCardAbilityMasterResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads card_ability_mst as a list of CardAbilityMaster rows.
        /// </summary>
        public static GetCardAbilityMasterResponse Create(this JsonData jsonData, GetCardAbilityMasterResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new GetCardAbilityMasterResponse();
            item.CardAbilityMst = Create(jsonData.GetValueOrDefault("card_ability_mst"), (List<CardAbilityMaster>)null);
            return item;
        }
        
        public static string ToJson(this GetCardAssistAbilityMasterResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads card_assist_ability_mst as a list of CardAssistAbilityMaster, a separate element
        /// type from the ability master list.
        /// </summary>
        public static GetCardAssistAbilityMasterResponse Create(this JsonData jsonData, GetCardAssistAbilityMasterResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new GetCardAssistAbilityMasterResponse();
            item.CardAssistAbilityMst = Create(jsonData.GetValueOrDefault("card_assist_ability_mst"), (List<CardAssistAbilityMaster>)null);
            return item;
        }
        
        public static string ToJson(this GetFacilityMasterResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads facility_mst as a list of FacilityMaster rows.
        /// </summary>
        public static GetFacilityMasterResponse Create(this JsonData jsonData, GetFacilityMasterResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new GetFacilityMasterResponse();
            item.FacilityMst = Create(jsonData.GetValueOrDefault("facility_mst"), (List<FacilityMaster>)null);
            return item;
        }
        
        public static string ToJson(this GetSkillMasterResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads skill_mst as a list of SkillMaster rows. The skill parsers that follow each read
        /// one list, with no cross-references resolved here.
        /// </summary>
        public static GetSkillMasterResponse Create(this JsonData jsonData, GetSkillMasterResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new GetSkillMasterResponse();
            item.SkillMst = Create(jsonData.GetValueOrDefault("skill_mst"), (List<SkillMaster>)null);
            return item;
        }
        
        public static string ToJson(this GetSkillLearnMasterResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads skill_learn_mst as a list of SkillLearnMaster rows.
        /// </summary>
        public static GetSkillLearnMasterResponse Create(this JsonData jsonData, GetSkillLearnMasterResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new GetSkillLearnMasterResponse();
            item.SkillLearnMst = Create(jsonData.GetValueOrDefault("skill_learn_mst"), (List<SkillLearnMaster>)null);
            return item;
        }
        
        public static string ToJson(this GetSkillElementRestrictionMasterResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads skill_element_restriction_mst as a list of SkillElementRestrictionMaster rows.
        /// </summary>
        public static GetSkillElementRestrictionMasterResponse Create(this JsonData jsonData, GetSkillElementRestrictionMasterResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new GetSkillElementRestrictionMasterResponse();
            item.SkillElementRestrictionMst = Create(jsonData.GetValueOrDefault("skill_element_restriction_mst"), (List<SkillElementRestrictionMaster>)null);
            return item;
        }
        
        public static string ToJson(this GetSkillExclusionMasterResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads skill_exclusion_mst as a list of SkillExclusionMaster rows.
        /// </summary>
        public static GetSkillExclusionMasterResponse Create(this JsonData jsonData, GetSkillExclusionMasterResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new GetSkillExclusionMasterResponse();
            item.SkillExclusionMst = Create(jsonData.GetValueOrDefault("skill_exclusion_mst"), (List<SkillExclusionMaster>)null);
            return item;
        }
        
        public static string ToJson(this GetSkillUnionCPMasterResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads skill_union_cp_mst as a list of SkillUnionCPMaster. The property is spelled
        /// SkillUnionCpMst, while the element type uses CP.
        /// </summary>
        public static GetSkillUnionCPMasterResponse Create(this JsonData jsonData, GetSkillUnionCPMasterResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new GetSkillUnionCPMasterResponse();
            item.SkillUnionCpMst = Create(jsonData.GetValueOrDefault("skill_union_cp_mst"), (List<SkillUnionCPMaster>)null);
            return item;
        }
        
        public static string ToJson(this GetSkillEnchantMasterResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads skill_enchant_mst as a list of SkillEnchantMaster rows.
        /// </summary>
        public static GetSkillEnchantMasterResponse Create(this JsonData jsonData, GetSkillEnchantMasterResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new GetSkillEnchantMasterResponse();
            item.SkillEnchantMst = Create(jsonData.GetValueOrDefault("skill_enchant_mst"), (List<SkillEnchantMaster>)null);
            return item;
        }
        
        public static string ToJson(this GetMapTileMasterResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads map_tile_mst as a list of MapTileMaster rows.
        /// </summary>
        public static GetMapTileMasterResponse Create(this JsonData jsonData, GetMapTileMasterResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new GetMapTileMasterResponse();
            item.MapTileMst = Create(jsonData.GetValueOrDefault("map_tile_mst"), (List<MapTileMaster>)null);
            return item;
        }
        
        public static string ToJson(this GetChargeItemMasterResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads charge_item_mst as a list of ChargeItemMaster rows.
        /// </summary>
        public static GetChargeItemMasterResponse Create(this JsonData jsonData, GetChargeItemMasterResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new GetChargeItemMasterResponse();
            item.ChargeItemMst = Create(jsonData.GetValueOrDefault("charge_item_mst"), (List<ChargeItemMaster>)null);
            return item;
        }
        
        public static string ToJson(this GetSmallMastersResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads small_masters as a single SmallMasters object, not a list, so it goes through the
        /// object overload for that type.
        /// </summary>
        public static GetSmallMastersResponse Create(this JsonData jsonData, GetSmallMastersResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new GetSmallMastersResponse();
            item.SmallMasters = Create(jsonData.GetValueOrDefault("small_masters"), (SmallMasters)null);
            return item;
        }
        
        public static string ToJson(this GetFilterMastersResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads filter_masters as one FilterMasters object through its object overload.
        /// </summary>
        public static GetFilterMastersResponse Create(this JsonData jsonData, GetFilterMastersResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new GetFilterMastersResponse();
            item.FilterMasters = Create(jsonData.GetValueOrDefault("filter_masters"), (FilterMasters)null);
            return item;
        }
        
        public static string ToJson(this GetCpProductMasterResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads five keys: a nullable flag, a list of CpProductMaster, two message strings, and a
        /// list of CPPurchaseLimit entries. Each key is handled independently, so a change to one
        /// line does not affect the others.
        /// </summary>
        public static GetCpProductMasterResponse Create(this JsonData jsonData, GetCpProductMasterResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new GetCpProductMasterResponse();
            // This is the only nullable cast in this file. The flag is converted to bool? while
            // every other flag here uses bool, so the property's type admits null.
            item.SollerenSmartictUnregistered = (bool?)jsonData.GetValueOrDefault("solleren_smartict_unregistered");
            item.CpProductMst = Create(jsonData.GetValueOrDefault("cp_product_mst"), (List<CpProductMaster>)null);
            item.CampaignMessage = (string)jsonData.GetValueOrDefault("campaign_message");
            // campaign_message and maintenance_message are stored as separate strings. Nothing
            // here chooses between them.
            item.MaintenanceMessage = (string)jsonData.GetValueOrDefault("maintenance_message");
            item.CpPurchaseLimits = Create(jsonData.GetValueOrDefault("cp_purchase_limits"), (List<CPPurchaseLimit>)null);
            return item;
        }
        
        public static string ToJson(this GetLineupMasterResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads lineup_mst as a list of LineupMaster rows.
        /// </summary>
        public static GetLineupMasterResponse Create(this JsonData jsonData, GetLineupMasterResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new GetLineupMasterResponse();
            item.LineupMst = Create(jsonData.GetValueOrDefault("lineup_mst"), (List<LineupMaster>)null);
            return item;
        }
        
        public static string ToJson(this GetUnitUnlockMasterResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads unit_unlock_master as a list of UnitUnlockMaster rows. This key spells out master
        /// instead of using the _mst suffix of most neighbouring keys.
        /// </summary>
        public static GetUnitUnlockMasterResponse Create(this JsonData jsonData, GetUnitUnlockMasterResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new GetUnitUnlockMasterResponse();
            item.UnitUnlockMaster = Create(jsonData.GetValueOrDefault("unit_unlock_master"), (List<UnitUnlockMaster>)null);
            return item;
        }
        
        public static string ToJson(this GetTowerMastersResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads tower_masters as one TowerMasters object rather than a list.
        /// </summary>
        public static GetTowerMastersResponse Create(this JsonData jsonData, GetTowerMastersResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new GetTowerMastersResponse();
            item.TowerMasters = Create(jsonData.GetValueOrDefault("tower_masters"), (TowerMasters)null);
            return item;
        }
        
        public static string ToJson(this GetWarTacticsMasterResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads war_tactics_master as a list of WarTacticsMaster rows.
        /// </summary>
        public static GetWarTacticsMasterResponse Create(this JsonData jsonData, GetWarTacticsMasterResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new GetWarTacticsMasterResponse();
            item.WarTacticsMaster = Create(jsonData.GetValueOrDefault("war_tactics_master"), (List<WarTacticsMaster>)null);
            return item;
        }
        
        public static string ToJson(this GetStrifeTacticsMasterResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Uses the same List&lt;WarTacticsMaster&gt; overload as the war tactics parser, so strife
        /// tactics rows are parsed with the war row type under their own key.
        /// </summary>
        public static GetStrifeTacticsMasterResponse Create(this JsonData jsonData, GetStrifeTacticsMasterResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new GetStrifeTacticsMasterResponse();
            item.StrifeTacticsMaster = Create(jsonData.GetValueOrDefault("strife_tactics_master"), (List<WarTacticsMaster>)null);
            return item;
        }
        
        public static string ToJson(this GetWarTileDescriptionMasterResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }

        /// <summary>
        /// Reads war_tile_description_master as a list of WarTileDescriptionMaster rows.
        /// </summary>
        public static GetWarTileDescriptionMasterResponse Create(this JsonData jsonData, GetWarTileDescriptionMasterResponse dummy) {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new GetWarTileDescriptionMasterResponse();
            item.WarTileDescriptionMaster = Create(jsonData.GetValueOrDefault("war_tile_description_master"), (List<WarTileDescriptionMaster>)null);
            return item;
        }
        
        /// <summary>
        /// Returns the text null for a null argument and the ToString result otherwise, as every
        /// ToJson overload here does.
        /// </summary>
        public static string ToJson(this GetPanelQuestMasterResponse item) {
            return item == null
                ? "null"
                : item.ToString();
        }
    }
}
