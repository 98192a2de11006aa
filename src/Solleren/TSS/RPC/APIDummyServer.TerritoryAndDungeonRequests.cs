/*
 * Defines, as nested types of the partial APIDummyServer, one request class per map, bookmark,
 * queue, card-union, unit-formation, village and dungeon call, each bound to its response type
 * through IDummyRequest<TResponse>. Every class pairs its parameter properties with a typed
 * Success callback and an Error handler. Each class's ToString override hand-builds a JSON object
 * string: one "key":value fragment per parameter in a fixed order, joined with commas and wrapped
 * in braces, with values passed through JsonExtensions.ToJson. Nullable scalars and null-checked
 * collections become the literal null when unset, while non-nullable ints and bools are always
 * written. The classes share no state; an instance is filled through its settable properties after
 * the empty constructor, and ToString reads them at the moment it runs.
 */
using Solleren.TSS.RPC.JSON;
using System.Linq;
using UnityEngine;

namespace Solleren.TSS.RPC
{
	public partial class APIDummyServer:APIInterface, IResponseRaiser
	{
		#region Utility

        #endregion

        #region Definition

        #region トップ
        /// <summary>マップのベースキャプチャ一覧取得</summary>
        public class GetBaseCaptureListRequest : IDummyRequest<GetBaseCaptureListResponse>
        {
            /// <summary>GetBaseCaptureListRequest</summary>
            public GetBaseCaptureListRequest()
            {            }

            /// <summary>足軽・殿殲滅マーカー一覧を含めて返すかどうか</summary>
            public bool RequireNotification { get; set; }

            /// <summary>
            /// Callback typed to this request's own response class; ToString leaves it out, so only
            /// the parameter properties ever appear in the JSON text.
            /// </summary>
            public System.Action<GetBaseCaptureListResponse> Success {get;set;}
            /// <summary>
            /// Error handler, also left out of the serialized form; nothing in this class invokes
            /// it or Success.
            /// </summary>
            public RpcoderErrorHandler Error {get;set;}

            /// <summary>
            /// Key names and their order come only from the fragments listed in this method, so a
            /// property added to the class is not serialized until a matching fragment is added
            /// here.
            /// </summary>
            public override string ToString()
            {
                // A bool has no null form, so require_notification is always present; the result
                // is an opening brace, the key, ToJson of the flag and a closing brace.
                string[] pms = new string[]{
                    "\"require_notification\":"+JsonExtensions.ToJson(RequireNotification),
                };
                // string.Join places commas only between fragments, so the trailing comma in the
                // initializer above never reaches the output and a one-fragment array yields no
                // comma at all.
                return "{" + string.Join(",", pms) + "}";
            }
        }
        /// <summary>ベースキャプチャ情報取得</summary>
        public class GetBaseCaptureDetailRequest : IDummyRequest<GetBaseCaptureDetailResponse>
        {
            /// <summary>GetBaseCaptureDetailRequest</summary>
            public GetBaseCaptureDetailRequest()
            {        }
            /// <summary>指定ベースキャプチャのマップ座標</summary>
            public Position MapPos { get; set; }

            /// <summary>
            /// Same callback pattern as the other requests; its type ties this request to
            /// GetBaseCaptureDetailResponse.
            /// </summary>
            public System.Action<GetBaseCaptureDetailResponse> Success {get;set;}
            public RpcoderErrorHandler Error {get;set;}

            /// <summary>
            /// Produces a single-key object, {"map_pos": followed by whatever ToJson makes of the
            /// Position and a closing brace.
            /// </summary>
            public override string ToString()
            {
                // MapPos goes to ToJson with no null branch, unlike the nullable members elsewhere
                // in this file, so what an unset Position yields is left entirely to
                // JsonExtensions.
                string[] pms = new string[]{
                    "\"map_pos\":"+JsonExtensions.ToJson(MapPos),
                };
                return "{" + string.Join(",", pms) + "}";
            }
        }
        /// <summary>ベースキャプチャ設置一覧登録</summary>
        public class RegisterBaseCaptureRequest : IDummyRequest<RegisterBaseCaptureResponse>
        {
            /// <summary>RegisterBaseCaptureRequest</summary>
            public RegisterBaseCaptureRequest()
            {        }
            /// <summary>陣を置く座標</summary>
            public Position MapPos { get; set; }

            /// <summary>
            /// Typed to RegisterBaseCaptureResponse; otherwise identical in role to the other
            /// Success properties.
            /// </summary>
            public System.Action<RegisterBaseCaptureResponse> Success {get;set;}
            public RpcoderErrorHandler Error {get;set;}

            /// <summary>
            /// Emits exactly the same key and value shape as GetBaseCaptureDetailRequest; only the
            /// class and its response type tell the two apart.
            /// </summary>
            public override string ToString()
            {
                string[] pms = new string[]{
                    "\"map_pos\":"+JsonExtensions.ToJson(MapPos),
                };
                return "{" + string.Join(",", pms) + "}";
            }
        }
        /// <summary>ベースキャプチャ撤去</summary>
        public class DeleteBaseCaptureRequest : IDummyRequest<DeleteBaseCaptureResponse>
        {
            /// <summary>DeleteBaseCaptureRequest</summary>
            public DeleteBaseCaptureRequest()
            {        }
            /// <summary>撤去ベースキャプチャ ID</summary>
            public int BaseCaptureId { get; set; }

            public System.Action<DeleteBaseCaptureResponse> Success {get;set;}
            public RpcoderErrorHandler Error {get;set;}

            /// <summary>
            /// BaseCaptureId is a plain int, so an instance whose id was never assigned still
            /// writes ToJson(0) rather than null.
            /// </summary>
            public override string ToString()
            {
                // Single fragment, so the output is {"base_capture_id":...} with no comma.
                string[] pms = new string[]{
                    "\"base_capture_id\":"+JsonExtensions.ToJson(BaseCaptureId),
                };
                return "{" + string.Join(",", pms) + "}";
            }
        }
        /// <summary>ブックマークマップ登録</summary>
        public class SetBookmarkMapRequest : IDummyRequest<SetBookmarkMapResponse>
        {
            /// <summary>SetBookmarkMapRequest</summary>
            public SetBookmarkMapRequest()
            {        }
            /// <summary>ブックマークマップ x座標</summary>
            public int MapX { get; set; }
            /// <summary>ブックマークマップ y座標</summary>
            public int MapY { get; set; }
            /// <summary>ブックマークマップ名称</summary>
            public string BookmarkMapName { get; set; }
            /// <summary>上書き登録するブックマークマップ ID</summary>
            public int? BookmarkMapId { get; set; }

            /// <summary>
            /// Typed to SetBookmarkMapResponse.
            /// </summary>
            public System.Action<SetBookmarkMapResponse> Success {get;set;}
            public RpcoderErrorHandler Error {get;set;}

            /// <summary>
            /// Four keys in fixed order: map_x, map_y, bookmark_map_name, bookmark_map_id.
            /// </summary>
            public override string ToString()
            {
                // The name is tested against null and the id through HasValue, and each writes the
                // bare literal null when missing; for example MapX 3, MapY 7, no name and no id
                // gives the two ToJson numbers followed by
                // "bookmark_map_name":null,"bookmark_map_id":null.
                string[] pms = new string[]{
                    "\"map_x\":"+JsonExtensions.ToJson(MapX),
                    "\"map_y\":"+JsonExtensions.ToJson(MapY),
                    "\"bookmark_map_name\":"+(BookmarkMapName==null ? "null" : JsonExtensions.ToJson(BookmarkMapName)),
                    "\"bookmark_map_id\":"+(!BookmarkMapId.HasValue ? "null" : JsonExtensions.ToJson(BookmarkMapId)),
                };
                // Braces are added only here, so each fragment must be a complete key/value pair
                // on its own.
                return "{" + string.Join(",", pms) + "}";
            }
        }
        /// <summary>ブックマークマップ表示</summary>
        public class GetBookmarkMapRequest : IDummyRequest<GetBookmarkMapResponse>
        {
            /// <summary>GetBookmarkMapRequest</summary>
            public GetBookmarkMapRequest()
            {        }
            /// <summary>取得したいブックマークマップ ID</summary>
            public int? BookmarkMapId { get; set; }

            /// <summary>
            /// Typed to GetBookmarkMapResponse.
            /// </summary>
            public System.Action<GetBookmarkMapResponse> Success {get;set;}
            public RpcoderErrorHandler Error {get;set;}

            /// <summary>
            /// With no id set the whole output is {"bookmark_map_id":null}; the key is always
            /// present and only its value changes.
            /// </summary>
            public override string ToString()
            {
                // HasValue is checked first, so ToJson only ever receives a nullable that carries
                // a value here.
                string[] pms = new string[]{
                    "\"bookmark_map_id\":"+(!BookmarkMapId.HasValue ? "null" : JsonExtensions.ToJson(BookmarkMapId)),
                };
                return "{" + string.Join(",", pms) + "}";
            }
        }
        /// <summary>ブックマーク削除</summary>
        public class DeleteBookmarkMapRequest : IDummyRequest<DeleteBookmarkMapResponse>
        {
            /// <summary>DeleteBookmarkMapRequest</summary>
            public DeleteBookmarkMapRequest()
            {        }
            /// <summary>削除するブックマークマップ ID</summary>
            public int BookmarkMapId { get; set; }

            public System.Action<DeleteBookmarkMapResponse> Success {get;set;}
            public RpcoderErrorHandler Error {get;set;}

            /// <summary>
            /// Unlike GetBookmarkMapRequest, the id here is a non-nullable int, so there is no null
            /// branch and the key always carries a number.
            /// </summary>
            public override string ToString()
            {
                string[] pms = new string[]{
                    "\"bookmark_map_id\":"+JsonExtensions.ToJson(BookmarkMapId),
                };
                // Output is the single-key object {"bookmark_map_id":...}.
                return "{" + string.Join(",", pms) + "}";
            }
        }
        /// <summary>同盟ブックマーク登録</summary>
        public class SetAllianceBookmarkMapRequest : IDummyRequest<SetAllianceBookmarkMapResponse>
        {
            /// <summary>SetAllianceBookmarkMapRequest</summary>
            public SetAllianceBookmarkMapRequest()
            {        }
            /// <summary>ブックマークマップ x座標</summary>
            public int MapX { get; set; }
            /// <summary>ブックマークマップ y座標</summary>
            public int MapY { get; set; }
            /// <summary>ブックマークマップ名称</summary>
            public string BookmarkMapName { get; set; }
            /// <summary>上書き登録するブックマークマップ ID</summary>
            public int? BookmarkMapId { get; set; }

            /// <summary>
            /// Typed to SetAllianceBookmarkMapResponse, the only place this class differs from
            /// SetBookmarkMapRequest.
            /// </summary>
            public System.Action<SetAllianceBookmarkMapResponse> Success {get;set;}
            public RpcoderErrorHandler Error {get;set;}

            /// <summary>
            /// Serializes exactly the same four keys in the same order as SetBookmarkMapRequest, so
            /// the JSON text alone cannot distinguish a personal bookmark from an alliance one.
            /// </summary>
            public override string ToString()
            {
                // Name and id use the same null rules as in SetBookmarkMapRequest: a null string
                // or an id without a value becomes the literal null.
                string[] pms = new string[]{
                    "\"map_x\":"+JsonExtensions.ToJson(MapX),
                    "\"map_y\":"+JsonExtensions.ToJson(MapY),
                    "\"bookmark_map_name\":"+(BookmarkMapName==null ? "null" : JsonExtensions.ToJson(BookmarkMapName)),
                    "\"bookmark_map_id\":"+(!BookmarkMapId.HasValue ? "null" : JsonExtensions.ToJson(BookmarkMapId)),
                };
                return "{" + string.Join(",", pms) + "}";
            }
        }
        /// <summary>同盟ブックマーク削除</summary>
        public class DeleteAllianceBookmarkMapRequest : IDummyRequest<DeleteAllianceBookmarkMapResponse>
        {
            /// <summary>DeleteAllianceBookmarkMapRequest</summary>
            public DeleteAllianceBookmarkMapRequest()
            {        }
            /// <summary>削除するブックマークマップ ID</summary>
            public int BookmarkMapId { get; set; }

            public System.Action<DeleteAllianceBookmarkMapResponse> Success {get;set;}
            public RpcoderErrorHandler Error {get;set;}

            /// <summary>
            /// Same single non-nullable key as DeleteBookmarkMapRequest; the request class and its
            /// response type carry the difference.
            /// </summary>
            public override string ToString()
            {
                string[] pms = new string[]{
                    "\"bookmark_map_id\":"+JsonExtensions.ToJson(BookmarkMapId),
                };
                return "{" + string.Join(",", pms) + "}";
            }
        }
        #endregion

        /// <summary>GetDelayQueue</summary>
        public class GetDelayQueueRequest : IDummyRequest<GetDelayQueueResponse>
        {
            /// <summary>GetDelayQueueRequest</summary>
            public GetDelayQueueRequest()
            {        }
            /// <summary>ゲーム内から参照:queue テーブルの IDを使用する。</summary>
            public System.Collections.Generic.IEnumerable<int?> CityQueueId { get; set; }
            /// <summary>
            /// Same element type and serialization as CityQueueId; the two sequences are serialized
            /// independently and may differ in length.
            /// </summary>
            public System.Collections.Generic.IEnumerable<int?> BattleQueueId { get; set; }

            /// <summary>
            /// Typed to GetDelayQueueResponse.
            /// </summary>
            public System.Action<GetDelayQueueResponse> Success {get;set;}
            public RpcoderErrorHandler Error {get;set;}

            /// <summary>
            /// Both keys are always emitted, even when both sequences are null, giving
            /// {"city_queue_id":null,"battle_queue_id":null}.
            /// </summary>
            public override string ToString()
            {
                // Each sequence is null-checked as a whole: null becomes the literal null, an
                // empty one becomes [], and otherwise every element, null ones included, goes
                // through ToJson and is comma-joined in enumeration order, so two ids give [a,b].
                // ToArray enumerates the sequence during each ToString call.
                string[] pms = new string[]{
                    "\"city_queue_id\":"+(CityQueueId==null ? "null" : "[" + string.Join(",", (CityQueueId.Select(i=>JsonExtensions.ToJson(i)).ToArray())) + "]"),
                    "\"battle_queue_id\":"+(BattleQueueId==null ? "null" : "[" + string.Join(",", (BattleQueueId.Select(i=>JsonExtensions.ToJson(i)).ToArray())) + "]"),
                };
                return "{" + string.Join(",", pms) + "}";
            }
        }

        #region カード合成
        /// <summary>カードレベルアップ</summary>
        public class UnionLevelUpRequest : IDummyRequest<UnionLevelUpResponse>
        {
            /// <summary>UnionLevelUpRequest</summary>
            public UnionLevelUpRequest()
            {        }
            /// <summary>素体カード ID</summary>
            public int BaseCardId { get; set; }
            /// <summary>合成カード ID リスト</summary>
            public System.Collections.Generic.IEnumerable<int> MaterialCardId { get; set; }
            /// <summary>チャージフラグ</summary>
            public bool ChargeFlg { get; set; }
            /// <summary>処理(処理:falseの場合は本処理を行います。)</summary>
            public bool DryRun { get; set; }

            /// <summary>
            /// Typed to UnionLevelUpResponse.
            /// </summary>
            public System.Action<UnionLevelUpResponse> Success {get;set;}
            public RpcoderErrorHandler Error {get;set;}

            /// <summary>
            /// Four keys in order: base_card_id, material_card_id, charge_flg and dry_run; both
            /// flags are bools and so are always written.
            /// </summary>
            public override string ToString()
            {
                // MaterialCardId has no null branch, unlike the nullable lists in this file, so it
                // must be assigned before ToString runs, since Enumerable.Select throws
                // ArgumentNullException on a null source. An empty list still serializes, as [].
                string[] pms = new string[]{
                    "\"base_card_id\":"+JsonExtensions.ToJson(BaseCardId),
                    "\"material_card_id\":" + "[" + string.Join(",", (MaterialCardId.Select(i=>JsonExtensions.ToJson(i)).ToArray())) + "]",
                    "\"charge_flg\":"+JsonExtensions.ToJson(ChargeFlg),
                    "\"dry_run\":"+JsonExtensions.ToJson(DryRun),
                };
                return "{" + string.Join(",", pms) + "}";
            }
        }
        /// <summary>カードにスキルを追加</summary>
        public class UnionAddSkillRequest : IDummyRequest<UnionAddSkillResponse>
        {
            /// <summary>UnionAddSkillRequest</summary>
            public UnionAddSkillRequest()
            {        }
            /// <summary>追加するスキル ID</summary>
            public int SkillId { get; set; }
            /// <summary>素材カード ID</summary>
            public int BaseCardId { get; set; }
            /// <summary>合成するプレミアム金貨消費アイテム(「見習い職人」の ID)</summary>
            public int MaterialCardId { get; set; }
            /// <summary>職人ID(職人ID指定ありの場合は、挑戦回数を1消費します)</summary>
            public int? PurchasedItemId { get; set; }

            /// <summary>
            /// Typed to UnionAddSkillResponse.
            /// </summary>
            public System.Action<UnionAddSkillResponse> Success {get;set;}
            public RpcoderErrorHandler Error {get;set;}

            /// <summary>
            /// Here material_card_id is a single int written as one value, not an array as in
            /// UnionLevelUpRequest, so the same key carries a different JSON shape between the two
            /// requests.
            /// </summary>
            public override string ToString()
            {
                // Only purchased_item_id is optional; when it has no value the key is still
                // written, with null.
                string[] pms = new string[]{
                    "\"skill_id\":"+JsonExtensions.ToJson(SkillId),
                    "\"base_card_id\":"+JsonExtensions.ToJson(BaseCardId),
                    "\"material_card_id\":"+JsonExtensions.ToJson(MaterialCardId),
                    "\"purchased_item_id\":"+(!PurchasedItemId.HasValue ? "null" : JsonExtensions.ToJson(PurchasedItemId)),
                };
                return "{" + string.Join(",", pms) + "}";
            }
        }
        #endregion

        #region ユニット編成

        /// <summary>ユニット武将の編成情報更新</summary>
        public class SetUnitCardCharacterRequest : IDummyRequest<SetUnitCardCharacterResponse>
        {
            /// <summary>SetUnitCardCharacterRequest</summary>
            public SetUnitCardCharacterRequest()
            {        }
            /// <summary>
            /// Plain int with no null form, always written as village_id.
            /// </summary>
            public int VillageId { get; set; }
            /// <summary>ユニット作成部隊で作成したパーティの ID(1~20)</summary>
            public int UnitId { get; set; }
            /// <summary>支援武将でセットするカードが存在する場合</summary>
            public bool ChangesSupportCard { get; set; }
            /// <summary>武将のカード ID</summary>
            public System.Collections.Generic.IEnumerable<int?> CardId { get; set; }
            /// <summary>支援武将に設定するカード ID</summary>
            public System.Collections.Generic.IEnumerable<int?> SupportCardId { get; set; }

            /// <summary>
            /// Typed to SetUnitCardCharacterResponse.
            /// </summary>
            public System.Action<SetUnitCardCharacterResponse> Success {get;set;}
            public RpcoderErrorHandler Error {get;set;}

            /// <summary>
            /// Five keys in fixed order; the changes_support_card flag and the support_card_id list
            /// are written independently, so setting one does not alter how the other appears.
            /// </summary>
            public override string ToString()
            {
                // UnitId is written as given with no range check, and the two card lists follow
                // the null-or-array rule of GetDelayQueueRequest: null gives null, empty gives [],
                // and null elements still pass through ToJson.
                string[] pms = new string[]{
                    "\"village_id\":"+JsonExtensions.ToJson(VillageId),
                    "\"unit_id\":"+JsonExtensions.ToJson(UnitId),
                    "\"changes_support_card\":"+JsonExtensions.ToJson(ChangesSupportCard),
                    "\"card_id\":"+(CardId==null ? "null" : "[" + string.Join(",", (CardId.Select(i=>JsonExtensions.ToJson(i)).ToArray())) + "]"),
                    "\"support_card_id\":"+(SupportCardId==null ? "null" : "[" + string.Join(",", (SupportCardId.Select(i=>JsonExtensions.ToJson(i)).ToArray())) + "]"),
                };
                return "{" + string.Join(",", pms) + "}";
            }
        }
        /// <summary>合戦編成情報更新</summary>
        public class SetWarUnitCardCharacterRequest : IDummyRequest<SetWarUnitCardCharacterResponse>
        {
            /// <summary>SetWarUnitCardCharacterRequest</summary>
            public SetWarUnitCardCharacterRequest()
            {        }
            /// <summary>領地ID(最終ログアウト拠点の defense_force_setting.war_deck_id をセット)</summary>
            public int VillageId { get; set; }
            /// <summary>ユニット ID</summary>
            public int UnitId { get; set; }
            /// <summary>支援武将でセットするカードが存在する場合</summary>
            public bool ChangesSupportCard { get; set; }
            /// <summary>武将のカード ID</summary>
            public System.Collections.Generic.IEnumerable<int?> CardId { get; set; }
            /// <summary>支援する武将のカード ID</summary>
            public System.Collections.Generic.IEnumerable<int?> SupportCardId { get; set; }

            /// <summary>
            /// Typed to SetWarUnitCardCharacterResponse.
            /// </summary>
            public System.Action<SetWarUnitCardCharacterResponse> Success {get;set;}
            public RpcoderErrorHandler Error {get;set;}

            /// <summary>
            /// Emits the same five keys, in the same order and with the same null handling, as
            /// SetUnitCardCharacterRequest; only the class and its response type differ.
            /// </summary>
            public override string ToString()
            {
                string[] pms = new string[]{
                    "\"village_id\":"+JsonExtensions.ToJson(VillageId),
                    "\"unit_id\":"+JsonExtensions.ToJson(UnitId),
                    "\"changes_support_card\":"+JsonExtensions.ToJson(ChangesSupportCard),
                    "\"card_id\":"+(CardId==null ? "null" : "[" + string.Join(",", (CardId.Select(i=>JsonExtensions.ToJson(i)).ToArray())) + "]"),
                    "\"support_card_id\":"+(SupportCardId==null ? "null" : "[" + string.Join(",", (SupportCardId.Select(i=>JsonExtensions.ToJson(i)).ToArray())) + "]"),
                };
                return "{" + string.Join(",", pms) + "}";
            }
        }
        /// <summary>攻城戦編成情報更新</summary>
        public class SetStrifeUnitCardCharacterRequest : IDummyRequest<SetStrifeUnitCardCharacterResponse>
        {
            /// <summary>SetStrifeUnitCardCharacterRequest</summary>
            public SetStrifeUnitCardCharacterRequest()
            {        }
            /// <summary>領地ID(最終ログアウト拠点の defense_force_setting.strife_deck_id をセット)</summary>
            public int VillageId { get; set; }
            /// <summary>ユニット ID</summary>
            public int UnitId { get; set; }
            /// <summary>支援武将でセットするカードが存在する場合</summary>
            public bool ChangesSupportCard { get; set; }
            /// <summary>武将のカード ID</summary>
            public System.Collections.Generic.IEnumerable<int?> CardId { get; set; }
            /// <summary>支援する武将のカード ID</summary>
            public System.Collections.Generic.IEnumerable<int?> SupportCardId { get; set; }

            /// <summary>
            /// Typed to SetStrifeUnitCardCharacterResponse.
            /// </summary>
            public System.Action<SetStrifeUnitCardCharacterResponse> Success {get;set;}
            public RpcoderErrorHandler Error {get;set;}

            /// <summary>
            /// Same five-key layout as SetUnitCardCharacterRequest and
            /// SetWarUnitCardCharacterRequest, so all three formation requests produce identical
            /// text for identical inputs.
            /// </summary>
            public override string ToString()
            {
                string[] pms = new string[]{
                    "\"village_id\":"+JsonExtensions.ToJson(VillageId),
                    "\"unit_id\":"+JsonExtensions.ToJson(UnitId),
                    "\"changes_support_card\":"+JsonExtensions.ToJson(ChangesSupportCard),
                    "\"card_id\":"+(CardId==null ? "null" : "[" + string.Join(",", (CardId.Select(i=>JsonExtensions.ToJson(i)).ToArray())) + "]"),
                    "\"support_card_id\":"+(SupportCardId==null ? "null" : "[" + string.Join(",", (SupportCardId.Select(i=>JsonExtensions.ToJson(i)).ToArray())) + "]"),
                };
                return "{" + string.Join(",", pms) + "}";
            }
        }
        /// <summary>内政武将セット</summary>
        public class SetVillageCardCharacterRequest : IDummyRequest<SetVillageCardCharacterResponse>
        {
            /// <summary>SetVillageCardCharacterRequest</summary>
            public SetVillageCardCharacterRequest()
            {        }
            /// <summary>
            /// Always written as a number, since it has no null form.
            /// </summary>
            public int VillageId { get; set; }
            /// <summary>
            /// Nullable card id: when unset, card_id carries null, so the key is present whether or
            /// not a card is given.
            /// </summary>
            public int? CardId { get; set; }

            public System.Action<SetVillageCardCharacterResponse> Success {get;set;}
            public RpcoderErrorHandler Error {get;set;}

            /// <summary>
            /// Two keys, village_id then card_id; with VillageId 5 and no card the tail of the
            /// output is "card_id":null.
            /// </summary>
            public override string ToString()
            {
                string[] pms = new string[]{
                    "\"village_id\":"+JsonExtensions.ToJson(VillageId),
                    "\"card_id\":"+(!CardId.HasValue ? "null" : JsonExtensions.ToJson(CardId)),
                };
                return "{" + string.Join(",", pms) + "}";
            }
        }

        #endregion

        #region 拠点
        /// <summary>拠点に移動</summary>
        public class TerritoryToVillageRequest : IDummyRequest<TerritoryToVillageResponse>
        {
            /// <summary>TerritoryToVillageRequest</summary>
            public TerritoryToVillageRequest()
            {        }
            /// <summary>
            /// The only parameter; an unassigned instance still writes ToJson(0).
            /// </summary>
            public int VillageId { get; set; }

            public System.Action<TerritoryToVillageResponse> Success {get;set;}
            public RpcoderErrorHandler Error {get;set;}

            public override string ToString()
            {
                // Serializes to {"village_id":...} only; all eight requests in this region produce
                // that identical text, so which operation is meant is carried by the class and its
                // response type, not by the JSON.
                string[] pms = new string[]{
                    "\"village_id\":"+JsonExtensions.ToJson(VillageId),
                };
                return "{" + string.Join(",", pms) + "}";
            }
        }
        /// <summary>合戦領地に移動</summary>
        public class WarTerritoryToVillageRequest : IDummyRequest<WarTerritoryToVillageResponse>
        {
            /// <summary>WarTerritoryToVillageRequest</summary>
            public WarTerritoryToVillageRequest()
            {        }
            /// <summary>
            /// Single non-nullable village id, serialized like TerritoryToVillageRequest.
            /// </summary>
            public int VillageId { get; set; }

            public System.Action<WarTerritoryToVillageResponse> Success {get;set;}
            public RpcoderErrorHandler Error {get;set;}

            public override string ToString()
            {
                string[] pms = new string[]{
                    "\"village_id\":"+JsonExtensions.ToJson(VillageId),
                };
                return "{" + string.Join(",", pms) + "}";
            }
        }
        /// <summary>開拓拠点をレベルアップさせる</summary>
        public class LevelUpTerritoryRequest : IDummyRequest<LevelUpTerritoryResponse>
        {
            /// <summary>LevelUpTerritoryRequest</summary>
            public LevelUpTerritoryRequest()
            {        }
            /// <summary>
            /// Single non-nullable village id; no level or other value is sent.
            /// </summary>
            public int VillageId { get; set; }

            public System.Action<LevelUpTerritoryResponse> Success {get;set;}
            public RpcoderErrorHandler Error {get;set;}

            public override string ToString()
            {
                string[] pms = new string[]{
                    "\"village_id\":"+JsonExtensions.ToJson(VillageId),
                };
                return "{" + string.Join(",", pms) + "}";
            }
        }
        /// <summary>領地削除</summary>
        public class RemoveTerritoryRequest : IDummyRequest<RemoveTerritoryResponse>
        {
            /// <summary>RemoveTerritoryRequest</summary>
            public RemoveTerritoryRequest()
            {        }
            /// <summary>
            /// Single non-nullable village id, written even when never assigned.
            /// </summary>
            public int VillageId { get; set; }

            public System.Action<RemoveTerritoryResponse> Success {get;set;}
            public RpcoderErrorHandler Error {get;set;}

            public override string ToString()
            {
                string[] pms = new string[]{
                    "\"village_id\":"+JsonExtensions.ToJson(VillageId),
                };
                return "{" + string.Join(",", pms) + "}";
            }
        }
        /// <summary>拠点に強制移動</summary>
        public class VillageToTerritoryRequest : IDummyRequest<VillageToTerritoryResponse>
        {
            /// <summary>VillageToTerritoryRequest</summary>
            public VillageToTerritoryRequest()
            {        }
            /// <summary>移動する拠点の ID</summary>
            public int VillageId { get; set; }

            /// <summary>
            /// Typed to VillageToTerritoryResponse.
            /// </summary>
            public System.Action<VillageToTerritoryResponse> Success {get;set;}
            public RpcoderErrorHandler Error {get;set;}

            public override string ToString()
            {
                // Same one-key body as the other village requests in this region.
                string[] pms = new string[]{
                    "\"village_id\":"+JsonExtensions.ToJson(VillageId),
                };
                return "{" + string.Join(",", pms) + "}";
            }
        }
        /// <summary>合戦拠点に強制移動</summary>
        public class WarVillageToTerritoryRequest : IDummyRequest<WarVillageToTerritoryResponse>
        {
            /// <summary>WarVillageToTerritoryRequest</summary>
            public WarVillageToTerritoryRequest()
            {        }
            /// <summary>移動する拠点の ID</summary>
            public int VillageId { get; set; }

            /// <summary>
            /// Typed to WarVillageToTerritoryResponse.
            /// </summary>
            public System.Action<WarVillageToTerritoryResponse> Success {get;set;}
            public RpcoderErrorHandler Error {get;set;}

            public override string ToString()
            {
                string[] pms = new string[]{
                    "\"village_id\":"+JsonExtensions.ToJson(VillageId),
                };
                return "{" + string.Join(",", pms) + "}";
            }
        }
        /// <summary>拠点移動キャンセル</summary>
        public class CancelQueueTerritoryRequest : IDummyRequest<CancelQueueTerritoryResponse>
        {
            /// <summary>CancelQueueTerritoryRequest</summary>
            public CancelQueueTerritoryRequest()
            {        }
            /// <summary>移動をキャンセルする拠点の ID</summary>
            public int VillageId { get; set; }

            /// <summary>
            /// Typed to CancelQueueTerritoryResponse; this request is identified by the village id,
            /// not by a queue id as the dungeon cancel requests are.
            /// </summary>
            public System.Action<CancelQueueTerritoryResponse> Success {get;set;}
            public RpcoderErrorHandler Error {get;set;}

            public override string ToString()
            {
                string[] pms = new string[]{
                    "\"village_id\":"+JsonExtensions.ToJson(VillageId),
                };
                return "{" + string.Join(",", pms) + "}";
            }
        }
        /// <summary>合戦拠点移動キャンセル</summary>
        public class CancelWarQueueTerritoryRequest : IDummyRequest<CancelWarQueueTerritoryResponse>
        {
            /// <summary>CancelWarQueueTerritoryRequest</summary>
            public CancelWarQueueTerritoryRequest()
            {        }
            /// <summary>移動をキャンセルする拠点の ID</summary>
            public int VillageId { get; set; }

            /// <summary>
            /// Typed to CancelWarQueueTerritoryResponse.
            /// </summary>
            public System.Action<CancelWarQueueTerritoryResponse> Success {get;set;}
            public RpcoderErrorHandler Error {get;set;}

            public override string ToString()
            {
                // Same single village_id fragment as CancelQueueTerritoryRequest.
                string[] pms = new string[]{
                    "\"village_id\":"+JsonExtensions.ToJson(VillageId),
                };
                return "{" + string.Join(",", pms) + "}";
            }
        }
        #endregion

        #region 狩り
        #region ダンジョン
        /// <summary>ダンジョン情報取得</summary>
        public class GetDungeonRequest : IDummyRequest<GetDungeonResponse>
        {
            /// <summary>GetDungeonRequest</summary>
            public GetDungeonRequest()
            {        }

            /// <summary>
            /// Typed to GetDungeonResponse; this request has no parameters at all.
            /// </summary>
            public System.Action<GetDungeonResponse> Success {get;set;}
            public RpcoderErrorHandler Error {get;set;}

            public override string ToString()
            {
                // Empty initializer: string.Join over zero fragments returns an empty string, so
                // the output is exactly {}.
                string[] pms = new string[]{
                };
                return "{" + string.Join(",", pms) + "}";
            }
        }
        /// <summary>ダンジョン発生条件必要スキル取得</summary>
        public class GetDungeonSkillInfoRequest : IDummyRequest<GetDungeonSkillInfoResponse>
        {
            /// <summary>GetDungeonSkillInfoRequest</summary>
            public GetDungeonSkillInfoRequest()
            {        }
            /// <summary>
            /// Plain int with no null form; the only parameter.
            /// </summary>
            public int DungeonId { get; set; }

            public System.Action<GetDungeonSkillInfoResponse> Success {get;set;}
            public RpcoderErrorHandler Error {get;set;}

            public override string ToString()
            {
                // Produces {"dungeon_id":...}, the same text as GetDungeonFloorOutlinesRequest and
                // GetAreaDungeonReportsRequest for the same id.
                string[] pms = new string[]{
                    "\"dungeon_id\":"+JsonExtensions.ToJson(DungeonId),
                };
                return "{" + string.Join(",", pms) + "}";
            }
        }
        /// <summary>ダンジョン内最下層区画概要リストの取得</summary>
        public class GetDungeonFloorOutlinesRequest : IDummyRequest<GetDungeonFloorOutlinesResponse>
        {
            /// <summary>GetDungeonFloorOutlinesRequest</summary>
            public GetDungeonFloorOutlinesRequest()
            {        }
            /// <summary>
            /// Plain int, written under dungeon_id just as in GetDungeonSkillInfoRequest.
            /// </summary>
            public int DungeonId { get; set; }

            public System.Action<GetDungeonFloorOutlinesResponse> Success {get;set;}
            public RpcoderErrorHandler Error {get;set;}

            public override string ToString()
            {
                string[] pms = new string[]{
                    "\"dungeon_id\":"+JsonExtensions.ToJson(DungeonId),
                };
                return "{" + string.Join(",", pms) + "}";
            }
        }
        /// <summary>ダンジョン内フロア区画情報取得</summary>
        public class GetDungeonFloorRequest : IDummyRequest<GetDungeonFloorResponse>
        {
            /// <summary>GetDungeonFloorRequest</summary>
            public GetDungeonFloorRequest()
            {        }
            /// <summary>ダンジョン ID</summary>
            public int DungeonId { get; set; }
            /// <summary>階層</summary>
            public int FloorNumber { get; set; }

            /// <summary>
            /// Typed to GetDungeonFloorResponse.
            /// </summary>
            public System.Action<GetDungeonFloorResponse> Success {get;set;}
            public RpcoderErrorHandler Error {get;set;}

            public override string ToString()
            {
                // Two keys in order, dungeon_id then floor_number; FloorNumber is written as given
                // with no range check.
                string[] pms = new string[]{
                    "\"dungeon_id\":"+JsonExtensions.ToJson(DungeonId),
                    "\"floor_number\":"+JsonExtensions.ToJson(FloorNumber),
                };
                return "{" + string.Join(",", pms) + "}";
            }
        }
        /// <summary>ダンジョン内相手区画情報取得</summary>
        public class GetDungeonAreasRequest : IDummyRequest<GetDungeonAreasResponse>
        {
            /// <summary>GetDungeonAreasRequest</summary>
            public GetDungeonAreasRequest()
            {        }
            /// <summary>ダンジョン ID</summary>
            public int DungeonId { get; set; }
            /// <summary>階層</summary>
            public int FloorNumber { get; set; }

            /// <summary>
            /// Typed to GetDungeonAreasResponse.
            /// </summary>
            public System.Action<GetDungeonAreasResponse> Success {get;set;}
            public RpcoderErrorHandler Error {get;set;}

            public override string ToString()
            {
                // Same two keys and order as GetDungeonFloorRequest, so the two requests differ
                // only in class and response type.
                string[] pms = new string[]{
                    "\"dungeon_id\":"+JsonExtensions.ToJson(DungeonId),
                    "\"floor_number\":"+JsonExtensions.ToJson(FloorNumber),
                };
                return "{" + string.Join(",", pms) + "}";
            }
        }
        /// <summary>ダンジョン攻略パーティ情報</summary>
        public class GetDungeonCardCharacterRequest : IDummyRequest<GetDungeonCardCharacterResponse>
        {
            /// <summary>GetDungeonCardCharacterRequest</summary>
            public GetDungeonCardCharacterRequest()
            {        }

            /// <summary>
            /// Typed to GetDungeonCardCharacterResponse; no parameters.
            /// </summary>
            public System.Action<GetDungeonCardCharacterResponse> Success {get;set;}
            public RpcoderErrorHandler Error {get;set;}

            public override string ToString()
            {
                // No fragments, so ToString returns {}.
                string[] pms = new string[]{
                };
                return "{" + string.Join(",", pms) + "}";
            }
        }
        /// <summary>報告書</summary>
        public class SeeDungeonReportRequest : IDummyRequest<SeeDungeonReportResponse>
        {
            /// <summary>SeeDungeonReportRequest</summary>
            public SeeDungeonReportRequest()
            {        }
            /// <summary>
            /// Plain int; the only parameter, written under dungeon_report_id.
            /// </summary>
            public int DungeonReportId { get; set; }

            public System.Action<SeeDungeonReportResponse> Success {get;set;}
            public RpcoderErrorHandler Error {get;set;}

            public override string ToString()
            {
                string[] pms = new string[]{
                    "\"dungeon_report_id\":"+JsonExtensions.ToJson(DungeonReportId),
                };
                return "{" + string.Join(",", pms) + "}";
            }
        }
        /// <summary>ダンジョン攻略パーティ情報変更</summary>
        public class SetDungeonUnitCardCharacterRequest : IDummyRequest<SetDungeonUnitCardCharacterResponse>
        {
            /// <summary>SetDungeonUnitCardCharacterRequest</summary>
            public SetDungeonUnitCardCharacterRequest()
            {        }
            /// <summary>
            /// Plain int, always written.
            /// </summary>
            public int UnitId { get; set; }
            /// <summary>
            /// Nullable-element sequence; serialized with the same null-or-array rule as the other
            /// card id lists.
            /// </summary>
            public System.Collections.Generic.IEnumerable<int?> CardId { get; set; }

            public System.Action<SetDungeonUnitCardCharacterResponse> Success {get;set;}
            public RpcoderErrorHandler Error {get;set;}

            /// <summary>
            /// Only two keys; unlike the village formation requests there is no village_id,
            /// changes_support_card or support_card_id.
            /// </summary>
            public override string ToString()
            {
                // A null CardId writes "card_id":null, while an empty one writes "card_id":[].
                string[] pms = new string[]{
                    "\"unit_id\":"+JsonExtensions.ToJson(UnitId),
                    "\"card_id\":"+(CardId==null ? "null" : "[" + string.Join(",", (CardId.Select(i=>JsonExtensions.ToJson(i)).ToArray())) + "]"),
                };
                return "{" + string.Join(",", pms) + "}";
            }
        }
        /// <summary>下層探索</summary>
        public class HuntDungeonRequest : IDummyRequest<HuntDungeonResponse>
        {
            /// <summary>HuntDungeonRequest</summary>
            public HuntDungeonRequest()
            {        }
            /// <summary>
            /// Plain int, written first under dungeon_id.
            /// </summary>
            public int DungeonId { get; set; }
            /// <summary>出撃ユニット ID</summary>
            public int UnitId { get; set; }
            /// <summary>
            /// Plain int written under hunt_time_id; no value range is checked here.
            /// </summary>
            public int HuntTimeId { get; set; }

            public System.Action<HuntDungeonResponse> Success {get;set;}
            public RpcoderErrorHandler Error {get;set;}

            /// <summary>
            /// Three keys in order: dungeon_id, unit_id, hunt_time_id.
            /// </summary>
            public override string ToString()
            {
                string[] pms = new string[]{
                    "\"dungeon_id\":"+JsonExtensions.ToJson(DungeonId),
                    "\"unit_id\":"+JsonExtensions.ToJson(UnitId),
                    "\"hunt_time_id\":"+JsonExtensions.ToJson(HuntTimeId),
                };
                return "{" + string.Join(",", pms) + "}";
            }
        }
        /// <summary>下層探索キャンセル</summary>
        public class CancelQueueDungeonRequest : IDummyRequest<CancelQueueDungeonResponse>
        {
            /// <summary>CancelQueueDungeonRequest</summary>
            public CancelQueueDungeonRequest()
            {        }
            /// <summary>
            /// The queue entry to cancel, identified directly by its queue id; always written as a
            /// number.
            /// </summary>
            public int QueueId { get; set; }

            public System.Action<CancelQueueDungeonResponse> Success {get;set;}
            public RpcoderErrorHandler Error {get;set;}

            public override string ToString()
            {
                // Single fragment, giving {"queue_id":...}.
                string[] pms = new string[]{
                    "\"queue_id\":"+JsonExtensions.ToJson(QueueId),
                };
                return "{" + string.Join(",", pms) + "}";
            }
        }
        /// <summary>下層探索時間短縮</summary>
        public class ReduceTimeDungeonHuntRequest : IDummyRequest<ReduceTimeDungeonHuntResponse>
        {
            /// <summary>ReduceTimeDungeonHuntRequest</summary>
            public ReduceTimeDungeonHuntRequest()
            {        }

            /// <summary>
            /// Typed to ReduceTimeDungeonHuntResponse; unlike ReduceTimeAreaDungeonHuntRequest this
            /// one carries no queue id.
            /// </summary>
            public System.Action<ReduceTimeDungeonHuntResponse> Success {get;set;}
            public RpcoderErrorHandler Error {get;set;}

            public override string ToString()
            {
                // No fragments, so the output is {}.
                string[] pms = new string[]{
                };
                return "{" + string.Join(",", pms) + "}";
            }
        }
        /// <summary>出撃</summary>
        public class HuntAreaDungeonRequest : IDummyRequest<HuntAreaDungeonResponse>
        {
            /// <summary>HuntAreaDungeonRequest</summary>
            public HuntAreaDungeonRequest()
            {        }
            /// <summary>ダンジョン ID</summary>
            public int DungeonId { get; set; }
            /// <summary>階層</summary>
            public int FloorNumber { get; set; }
            /// <summary>経由する区画 ID(出陣指定区画まで指定。最大で5つまで)</summary>
            public System.Collections.Generic.IEnumerable<int> RouteAreaIdList { get; set; }
            /// <summary>出撃ユニット ID</summary>
            public int UnitId { get; set; }

            /// <summary>
            /// Typed to HuntAreaDungeonResponse.
            /// </summary>
            public System.Action<HuntAreaDungeonResponse> Success {get;set;}
            public RpcoderErrorHandler Error {get;set;}

            /// <summary>
            /// Four keys in order: dungeon_id, floor_number, route_area_id_list, unit_id.
            /// </summary>
            public override string ToString()
            {
                // The five-area limit in the property's summary is not checked here; every
                // enumerated id is written in order, so areas 11, 12 and 13 give three ToJson
                // values between brackets. The list needs a non-null value, since it has no null
                // branch and Select throws on a null source.
                string[] pms = new string[]{
                    "\"dungeon_id\":"+JsonExtensions.ToJson(DungeonId),
                    "\"floor_number\":"+JsonExtensions.ToJson(FloorNumber),
                    "\"route_area_id_list\":" + "[" + string.Join(",", (RouteAreaIdList.Select(i=>JsonExtensions.ToJson(i)).ToArray())) + "]",
                    "\"unit_id\":"+JsonExtensions.ToJson(UnitId),
                };
                return "{" + string.Join(",", pms) + "}";
            }
        }
        /// <summary>出撃キャンセル</summary>
        public class CancelQueueAreaDungeonRequest : IDummyRequest<CancelQueueAreaDungeonResponse>
        {
            /// <summary>CancelQueueAreaDungeonRequest</summary>
            public CancelQueueAreaDungeonRequest()
            {        }
            /// <summary>
            /// Plain int identifying the queue entry; always written.
            /// </summary>
            public int QueueId { get; set; }

            public System.Action<CancelQueueAreaDungeonResponse> Success {get;set;}
            public RpcoderErrorHandler Error {get;set;}

            public override string ToString()
            {
                // Same {"queue_id":...} body as CancelQueueDungeonRequest.
                string[] pms = new string[]{
                    "\"queue_id\":"+JsonExtensions.ToJson(QueueId),
                };
                return "{" + string.Join(",", pms) + "}";
            }
        }
        /// <summary>報告書一覧</summary>
        public class GetAreaDungeonReportsRequest : IDummyRequest<GetAreaDungeonReportsResponse>
        {
            /// <summary>GetAreaDungeonReportsRequest</summary>
            public GetAreaDungeonReportsRequest()
            {        }
            /// <summary>
            /// Plain int, the only parameter.
            /// </summary>
            public int DungeonId { get; set; }

            public System.Action<GetAreaDungeonReportsResponse> Success {get;set;}
            public RpcoderErrorHandler Error {get;set;}

            public override string ToString()
            {
                // Produces {"dungeon_id":...}.
                string[] pms = new string[]{
                    "\"dungeon_id\":"+JsonExtensions.ToJson(DungeonId),
                };
                return "{" + string.Join(",", pms) + "}";
            }
        }
        /// <summary>出撃時間短縮</summary>
        public class ReduceTimeAreaDungeonHuntRequest : IDummyRequest<ReduceTimeAreaDungeonHuntResponse>
        {
            /// <summary>ReduceTimeAreaDungeonHuntRequest</summary>
            public ReduceTimeAreaDungeonHuntRequest()
            {        }
            /// <summary>
            /// Plain int; identifies which queued hunt to shorten.
            /// </summary>
            public int QueueId { get; set; }

            public System.Action<ReduceTimeAreaDungeonHuntResponse> Success {get;set;}
            public RpcoderErrorHandler Error {get;set;}

            public override string ToString()
            {
                // Single fragment, the same shape as the two cancel requests in this region.
                string[] pms = new string[]{
                    "\"queue_id\":"+JsonExtensions.ToJson(QueueId),
                };
                return "{" + string.Join(",", pms) + "}";
            }
        }
        #endregion
        #endregion


        #endregion
    }
}
