/*
 * Holds the client's shared fixed values and a few static helpers built on them. The values cover
 * screen sizes, text length limits, timeouts, sentinel ids, preference keys, scene names, asset
 * and prefab paths, shader names, rich-text color tags, icon UV tables and button positions for
 * the map screens. The helpers are stateless lookups and formatters: switches that map lot,
 * ticket, price, rarity, element and button enums to sprite or text names; a time-span formatter;
 * a truncating rounder; an aspect-ratio reader; and a device memory check.
 * GetLotPriceSpriteNameForNGUI calls GetTicketLotSpriteNameForNGUI and reads the writable CP and
 * KP sprite-name fields, and IsIgnoreForceChangeScenes checks its argument against a subset of the
 * scene-name constants.
 */
using System;
using System.Collections.Generic;
using Solleren.NativeCodes;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;
namespace Solleren.TSS.Constant
{
    /// <summary>
    /// Everything here is static and no instance exists. The const members are compiled into each
    /// caller as literal values, so a changed const takes effect only in code that is rebuilt
    /// against it. The non-const static fields further down are ordinary run-time fields.
    /// </summary>
    public static class Constants
    {
        // 画面解像度
        public const int FullScreenWidth = 1280;
        public const int FullScreenHeight = 640;

        // 各文字列長の上限
        public const int UserNameLengthLimit = 12;
        /// <summary>
        /// The Legion World limit is two characters shorter than the general one (10 against 12),
        /// so a name that passes the general limit can still be too long there.
        /// </summary>
        public const int UserNameLengthLimitForLegionWorld = 10;
        public const int AllianceDescriptionLengthLimit = 40;
        /// <summary>
        /// With a minimum of 1, every non-empty keyword meets the length rule; only an empty
        /// keyword falls below it.
        /// </summary>
        public const int AllianceSearchKeywordMinimumLength = 1;
        /// <summary>ロットアルティメットで出現するLiteキャラの最大出現数</summary>
        public const int LotLiteMaxDrawCount = 10;

        // 戦闘で使用しないキューID
        public const int DummyQueueId = int.MaxValue;

        /// <summary>
        /// Two separate counts, 2 and 5; nothing here adds them together or checks one against the
        /// other.
        /// </summary>
        public const int FreeConstructionNum = 2;
        public const int ChargeConstructionNum = 5;
        /// <summary>訓練可能な兵隊の数</summary>
        public const int TrainTroopsLimit = 10;
        /// <summary> カードが保持できる最大スキル数</summary>
        public const int MaxSkillCount = 4;
        /// <summary> 強化スキル</summary>
        public const int SkillEnchantBaseLevel = 12;
        /// <summary>ストリフーの出陣に必要なアライアンスメンバー数。</summary>
        public const int NeedAllianceMemberNumForStrifeTeamEntry = 4;
        /// <summary>プレゼントBOXの封入画像の最大出力数。</summary>
        public const int MaxImageNumOfPresentItem = 30;
        /// <summary>名声ポイントの最大値</summary>
        public const double FameMax = 999;

        // 存在しない/未定義のID
        public const int UndefinedVillageId = -1;
        /// <summary>
        /// Every Undefined…Id and the undefined card number share the sentinel -1, so a test
        /// against one of these constants matches the others' sentinel too. The background sentinel
        /// further down uses 0 instead.
        /// </summary>
        public const int UndefinedUnitId = -1;
        public const int UndefinedCardId = -1;
        public const int UndefinedCardNumber = -1;

        /// <summary>
        /// NpcUserId (1) is at or below UserIdBoundary (999), so it falls inside the NPC range that
        /// boundary describes. NpcAllianceId reuses the same number for alliances.
        /// </summary>
        public const int NpcUserId = 1;
        public const int NpcAllianceId = 1;

        public const int TowerUnitId = 1;
        public const string TowerGuideWatchedKey = "TowerGuideWatched";

        /// <summary>
        /// ユーザーIDの境界値
        /// ユーザーIDはこの値以下なら NPCユーザー です
        /// </summary>
        public const int UserIdBoundary = 999;

        /// <summary> Home画面のパネル(1)のID </summary>
        public const int FacilityHomePanelId = 1;

        /// <summary>初期登録のタイムアウト時間</summary>
        public const int UserRegistTimeOutTime = 120;
        /// <summary>AssetBundle取得のタイムアウト時間</summary>
        public const int AssetTimeoutTime = 120;
        /// <summary>強制ログインのタイムアウト時間</summary>
        public const int ForceLoginTimeOutTime = 120;
        /// <summary>ワールドログインのタイムアウト時間</summary>
        public const int LoginWorldTimeOutTime = 120;
        /// <summary>CP投入タイムアウト時間</summary>
        public const int ChargeCpTimeoutTime = 60;
        /// <summary>プレゼントBOXのタイムアウト時間</summary>
        public const int PresentBoxTimeoutTime = 60;
        /// <summary>デフォルトのタイムアウト時間</summary>
        public const int DefaultTimeoutTime = 20;


        /// <summary>村名文字数の最大値</summary>
        public const int VillageNameLengthMax = 12;

        /// <summary>戦争編成での戦闘単位数</summary>
        public const int WarUnitCount = 1;
        /// <summary>戦争編成での各種ステータス同期間隔（秒）</summary>
        public const double WarSynchronizeInterval = 1;

        /// <summary> BackgroundのID（未定義） </summary>
        public const int UndefinedBackgroundId = 0;
        /// <summary> Backgroundに表示する画像のID（ブランク） </summary>
        public const int EmptyBackgroundId = 0;
        /// <summary> Backgroundに表示する画像のID（自分の城） </summary>
        public const int PlayerCastleBackgroundId = 1;
        /// <summary> Backgroundに表示する画像のID（自分の砦） </summary>
        public const int PlayerFortBackgroundId = 2;
        /// <summary> Backgroundに表示する画像のID（男神官の城） </summary>
        public const int NpcCastleBackgroundId = 3;
        /// <summary> Backgroundに表示する画像のID（男神官の砦） </summary>
        public const int NpcFortBackgroundId = 4;

        /// <summary>
        /// The village panel widths are exactly twice the pixel widths (960 = 2 × 480, 1136 = 2 ×
        /// 568), and both heights are 320. With a height of 320, the two pixel widths give aspect
        /// ratios of 1.5 and 1.775.
        /// </summary>
        public const float PixelWidth = 480;
        public const float WidePixelWidth = 568;
        public const float PixelHeight = 320;
        public const float VillagePanelWidth = 960;
        public const float WideVillagePanelWidth = 1136;
        public const float VillagePanelHeight = 320;
        /// <summary>
        /// These platform targets are plain strings with no enum behind them, so a misspelt
        /// comparison against them compiles but never matches.
        /// </summary>
        public const string TargetIPhone = "iOS";
        public const string TargetAndroid = "Android";
        public const string TargetHtml = "Html";

        /// <summary>
        /// The four Z offsets (40, 20, 10, 9) are all distinct. Their relative size decides which
        /// object is placed nearer the camera, so changing one can swap which element ends up in
        /// front of another.
        /// </summary>
        public const int PurchaseAnywhereOffsetZFromCamera = 40;
        public const int CommonDialogOffsetZFromCamera = 10;
        public const int FadeScreenOffsetZFromCamera = 20;
        public const int TutorialGuideOffsetZFromCamera = 9;

        /// <summary>
        /// CardMoraleMax and AROUSAL_BORDER below both hold 100. They are separate members, and
        /// AROUSAL_BORDER is writable, so the two can come to differ at run time.
        /// </summary>
        public const int CardMoraleMax = 100;

        //シンボルカラー戦術用校正値
        public const int TacticsIdOffsetForDestruction = 1000;
        //シンボルカラー戦術用校正値
        public const int TacticsIdOffsetForConstruction = 1001;

        #region 各シーン名

        //デフォルト背景レイヤー
        public const string DefaultScreenName = "DefaultScreen";
        //アニメーション背景レイヤー
        public const string AnimationScreenName = "AnimationScreen";

        public const string CardDetailIllustMaterialName = "CardDetailIllustMaterial";
        public const string CardIllustMaterialName = "CardIllustMaterial";

        //シンボルカラーガイドを閉じたか記録するフラグ
        public const string IsSymbolColorGuideOpenedPrefKey = "IsSymbolColorGuideOpenedPrefKey";

        //シンボルカラーがONかOFFか記録するフラグ
        public const string IsSymbolColorOnPrefKey = "IsSymbolColorOnPrefKey"; 

        #endregion

        #region BGM
        /// <summary>
        /// Each track comes as a pair, an intro clip and a loop clip, with one shared prefix
        /// (title, city, map, war) and the suffixes _intro and _loop. When renaming, keep each pair
        /// in step.
        /// </summary>
        public const string BgmTitle = "title_intro";
        public const string BgmTitleLoop = "title_loop";

        public const string BgmCity = "city_intro";
        public const string BgmCityLoop = "city_loop";

        public const string BgmMap = "map_intro";
        public const string BgmMapLoop = "map_loop";

        public const string BgmWar = "war_intro";
        public const string BgmWarLoop = "war_loop";
        #endregion

        #region 各アセット名
        /// <summary>
        /// The version is kept as the string "1", not a number, so any comparison against it is a
        /// text comparison.
        /// </summary>
        public const string AbsoluteAssetVersion = "1";

        /// <summary>
        /// PageItemLimit is a writable static field, not a const, so its 10 is read at run time.
        /// Any assignment changes the value for every later reader.
        /// </summary>
        public static int PageItemLimit = 10;

        #region リソース

        /// <summary>
        /// Unity's three-argument Color constructor sets alpha to 1, so this is opaque black.
        /// </summary>
        public static readonly Color mainCameraBackgroundColor = new Color(0f, 0f, 0f);

        /// <summary>
        /// readonly fixes only the array reference; the four elements can still be overwritten. The
        /// order follows the comments on LegionId below (circle, star, diamond, triangle), but
        /// LegionId starts at 1 while the array starts at index 0.
        /// </summary>
        public static readonly string[] LegionSymbol = new string[] { "●", "★", "◆", "▲" }; 

        /// <summary>
        /// These Color fields are writable statics with components in the 0 to 1 range. The two
        /// button colors differ only in alpha (0.78 for normal, 0.2 for disabled), so disabled text
        /// uses the same white, just fainter.
        /// </summary>
        public static Color DefaultFontColor = new Color(0.18f, 0.11f, 0.21f, 1f);
        public static Color WhiteFontColor = new Color(1f, 1f, 1f, 1f);
        public static Color RedFontColor = new Color(1f, 0.235f, 0.235f, 1f);
        public static Color ButtonNormalFontColor = new Color(1f, 1f, 1f, 0.78f);
        public static Color ButtonDisabledFontColor = new Color(1f, 1f, 1f, 0.2f);

        public static Color SelectedItemBGColor = new Color(0.95f, 0.49f, 0.9f, 1f); //エンチャント遷移際に選択中のカードのBGをライトピンクに変更

        /// <summary>
        /// NGUIテキストのタグ
        /// </summary>
        public static string NGUIConstantDepthTag = "NGUIConstantDepth";
        
        /// <summary>
        /// Only key strings live here; the type of each stored value is up to its callers. Stored
        /// data is found only under the exact string, so changing any of these values leaves
        /// whatever was saved under the old key unread.
        /// </summary>
        public const string KeyCampaignInfoWorldID = "CampaignInfo.WorldId";
        public const string KeyCampaignNextSceneName = "CampaignNextSceneName";
        public const string KeyLeagueDuelPeriod = "LeagueDuelPeriod";
        public const string KeyNewDungeonDeckNoticeDialog = "NewDungeonDeckNoticeDialog";
        public const string KeyBattleQueueViewOrder = "BattleQueueViewOrder";
        public const string KeyBattleQueueViewAllianceID = "keyBattleQueueViewAllianceID";

        /// <summary> 表示時間設定（村一覧） 残り時間 or 到着時間  </summary>
        public const string KeyVillageListAndBattleQueueDisplayTimeType = "KeyVillageListViewDisplayTimeType";
        /// <summary>   表示時間設定（カード詳細） 残り時間 or 到着時間  </summary>
        public const string KeyCardDetailDisplayTimeType = "KeyCardDetailDisplayTimeType";

        /// <summary>
        /// くじ処理で保存されるClientPrefsのキー
        /// </summary>
        public const string KeyLotLineUpDetailFlg = "KeyLotLineUpDetailFlg";

        /// <summary> ニュース情報を取得した時刻保存用キー</summary>
        public const string KeyCheckedNewsDt = "KeyCheckedNewsDt";
        /// <summary> ニュース情報を表示する時刻保存用キー</summary>
        public const string KeyNewsExpressDt = "KeyNewsExpressDt";
        /// <summary> ニュース情報の新着アイコンフラグ保存用キー</summary>
        public const string KeyNewNewsIcon = "KeyNewNewsIcon";

        /// <summary>ガイド(終了)を表示した時刻保存用キー</summary>
        public const string KeyGameEndLastDisplayDt = "KeyGameEndLastDisplayDt";

        /// <summary>塔の最後に挑戦した階層記録用キー</summary>
        public const string KeyTowerLastChallengeFloorId = "KeyTowerLastChallengeFloorId";

        /// <summary>デッキ限定スキルダンジョン確認ダイアログを表示するかどうか記録用キー</summary>
        public const string KeyHideSkillDungeonConfirmDialog = "KeyHideSkillDungeonConfirmDialog";
        /// <summary>常時陣形入れ替えが可能な村のカード編成確認ダイアログを表示するかどうか記録用キー</summary>
        public const string KeyHideVillageCardSetConfirmDialog = "KeyHideVillageCardSetConfirmDialog";
        /// <summary>常時陣形入れ替えが可能な村のカード入れ替え確認ダイアログを表示するかどうか記録用キー</summary>
        public const string KeyHideVillageCardChangeConfirmDialog = "KeyHideVillageCardChangeConfirmDialog";

        /// <summary>
        /// Scene names are matched by value, not by member name; for example, WorldMap holds "Map".
        /// IsIgnoreForceChangeScenes compares its argument against a subset of these, so changing a
        /// value here also changes what that check matches.
        /// </summary>
        public const string City = "City";
        public const string WorldMap = "Map";
        public const string Deck = "Deck";
        public const string Quest = "Quest";
        public const string Duel = "Duel";
        public const string DuelDeck = "DuelDeck";
        public const string DuelPlayTable = "DuelPlayTable";
        public const string LeagueDuel = "LeagueDuel";
        public const string LeagueDuelChangeOrder = "LeagueDuelChangeOrder";
        public const string ChainDuel = "ChainDuel";
        public const string ChainDuelDeck = "ChainDuelDeck";
        public const string Lot = "Lot";
        public const string Union = "Union";
        public const string UnionHistory = "UnionHistory";
        public const string Report = "Report";
        public const string Alliance = "Alliance";
        public const string Mail = "Mail";
        public const string Ranking = "Ranking";
        public const string Profile = "Profile";
        public const string Help = "Help";
        public const string Shop = "Shop";
        public const string InGameNews = "InGameNews";
        public const string Title = "Title";
        public const string ChargeCP = "ChargeCP";
        public const string WorldSelection = "WorldSelection";
        public const string WorldSwitching = "WorldSwitching";
        public const string ClearUserLog = "ClearUserLog";
        public const string ForceLogin = "ForceLogin";
        public const string UserRegistration = "UserRegistration";
        public const string Option = "Option";
        public const string ManageTerritory = "ManageTerritory";
        public const string ProfileForMap = "ProfileForMap";
        public const string Opening = "Opening";
        public const string Dungeon = "Dungeon";
        public const string DungeonDeck = "DungeonDeck";
        public const string DungeonRewards = "DungeonRewards";
        public const string AreaDungeon = "AreaDungeon";
        public const string Activation = "Activation";
        public const string TakeOverAdvancedWorld = "TakeOverAdvancedWorld";
        public const string TakeOverWorld = "TakeOverWorld";
        public const string TakeOverConfirmation = "TakeOverConfirmation";
        public const string TakeOverUserRegistration = "TakeOverUserRegistration";
        public const string TakeOverCards = "TakeOverCards";
        public const string Offer = "Offer";
        public const string Campaign = "Campaign";
        public const string MedalShop = "MedalShop";
        public const string MedalShopHistory = "MedalShopHistory";
        public const string WarInformation = "WarInformation";
        public const string WarDeck = "WarDeck";
        public const string WarReward = "WarReward";
        public const string WarReport = "WarReport";
        public const string WarHistory = "WarHistory";
        public const string WarMap = "WarMap";
        public const string WarCardSelector = "WarCardSelector";
        public const string WarRecord = "WarRecord";
        public const string PresentBox = "PresentBox";
        public const string PictureBox = "PictureBox";
          public const string StrifeInformation = "StrifeInformation";
        public const string PushNotificationSetting = "PushNotificationSetting";
        
        public const string PossessionItem = "PossessionItem";
        public const string WebView = "WebView";
        public const string AssistDeck = "AssistDeck";
        public const string RewardSettings = "RewardSettings";
        public const string RewardCards = "RewardCards";
        public const string ResidentLimitedItem = "ResidentLimitedItem";
        public const string RecommendedAllianceProfile = "RecommendedAllianceProfile";
        public const string LoginBonusReport = "LoginBonusReport";
        public const string PanelQuest = "PanelQuest";
        public const string BlackList = "BlackList";

        /// <summary>
        /// アライアンスメンバーの中で最初に攻撃を成功させると
        /// 大ダメージ+全プレイヤー報酬の表示を行うアライアンスダンジョンの場合の
        /// アライアンス報酬確認シーン
        /// </summary>
        public const string DungeonAllianceInfo = "DungeonAllianceInfo";
        /// <summary>
        /// Tower and TowerDeck are in the IsIgnoreForceChangeScenes list. VillageDeck is not.
        /// </summary>
        public const string VillageDeck = "VillageDeck";
        public const string Tower = "Tower";
        public const string TowerDeck = "TowerDeck";

        #endregion

        #endregion

        /// <summary>
        /// ストリフー攻城戦予告ポップアップ用の旗のゲームオブジェクト名
        /// </summary>
        public const string WarFlag = "war_flg";

        /// <summary>
        /// ストリフー攻城戦予告ポップアップ用の旗のゲームオブジェクト名
        /// </summary>
        public const string StrifeFlag = "strife_flg";

        /// <summary>
        /// エラー画面URL
        /// </summary>
        public const string ErrorPageUrl = "file:///android_asset/error_page.html";

        /// <summary>
        /// ガイドのゲームオブジェクト名
        /// </summary>
        public const string BoxLotGuide = "boxlotguide";
        /// <summary>
        /// The guide object names are all lowercase, and a lookup by name must match them exactly.
        /// </summary>
        public const string WarGuide = "warguide";
        public const string StrifeGuide = "strifeguide";
        public const string WarUpdateGuide = "warupdateguide";
        public const string StrifeUpdateGuide = "strifeupdateguide";
        public const string FormationGuide = "formationguide";
        public const string SymbolColorGuide = "symbolcolorguide";
        public const string TowerGuide = "towerguide";

        #region AssetNamePrefix

        /// <summary>
        /// AdviceBundle and AssetPrefixAdviceBundle hold different strings ("advicebundle" and
        /// "Facility") despite their similar names, so pick between them by value.
        /// </summary>
        public const string AdviceBundle = "advicebundle";
        public const string AssetBundleAdviceMaster = "advicemaster";
        public const string AssetBundleTicketLotImage = "ticketlotimage";
        public const string AssetBundleAreaDungeonDefaultPlayerMarker = "dungeoncharacteranimation000";
        public const string AssetBundleWarScoreBoard = "warscoreboard";
        public const string WarScoreBoardAllianceNameOwn = "WarScoreBoard_AllianceNameOwn";
        public const string WarScoreBoardAllianceNameEnemy = "WarScoreBoard_AllianceNameEnemy";
        public const string WarScoreBoardLine = "WarScoreBoard_Line";

        public const string CityFacilityPrefix = "cityfacility";
        public const string AreaDungeonAssetBundlePrefix = "dungeon";
        public const string AssetPrefixAdviceBundle = "Facility";
       

        #endregion

        #region GameObject name
        /// <summary>
        /// These are GameObject names. Any lookup by name depends on the exact spelling and case.
        /// </summary>
        public const string TutorialControllerObjectName = "TutorialController";
        public const string TutorialGuideObjectName = "TutorialGuide";
        public const string CardDetailPanelObjectName = "CardDetailPanel";
        #endregion

        // 共通アセット
        public const string MobileUnlitMaterialPath = "Common/Materials/MobileUnlit";
        /// <summary>
        /// These paths carry no file extension and use forward slashes throughout.
        /// </summary>
        public const string GoddessResourcesPath = "Illustration/Materials/Goddess";
        public const string CommonDialogPrefabPath = "Common/Prefabs/CommonDialog";
        public const string CommonBalloonPrefabPath = "Common/Prefabs/CommonBalloon";
        public const string QuestGuidePrefabPath = "Common/Prefabs/TutorialGuide";
        public const string RewardItemPath = "Common/Prefabs/RewardItem"; //報酬アイテムのアイコンプレハブとNGUIアトラス

        // カードイラスト用マテリアル
        public const string CardDetailIllustMaterialPath = "Card/Materials/CardDetailIllust";
        public const string CardUnloadMaterialPath = "Card/Materials/Unavailable";
        public const string CardIllustMaterialPath = "Card/Materials/CardIllust";
        public const string CardThumbnailMaterialPath = "Card/Materials/CardThumbnail";

        // プレハブ
        public const string FacilityBuildAnimationPath = "Facility/Prefabs/BuildAnimation";
        public const string FacilityQueueLabelPrefabPath = "Facility/Prefabs/FacilityQueueLabel";
        public const string RecommendedAlliancePanelPrefabPath = "City/Prefabs/RecommendedAlliancePanel";
        public const string RecommendedAllianceItemPrefabPath = "City/Prefabs/RecommendedAllianceItem";
        public const string FacilityPrefabPath = "Facility/Prefabs/Facility";
        public const string FacilityMasterPrefabPath = "Facility/Prefabs/FacilityMenuMaster";
        public const string CardDetailPanelPrefabPath = "Card/Prefabs/CardDetailPanel";

        public const string VillageCardDetailPanelPrefabPath = "NGUI/Card/VillageCardDetailPanel";    // 村占領でカードを選択したときのポップアップ
        public const string VillageCardLineupPanelPrefabPath = "NGUI/Card/VillageCardLineupPanel";    // リーグデュエルの結果に表示されるカード探しのポップアップ

        public const string LeagueDuelResultPanelPrefabPath = "LeagueDuel/Prefabs/LeagueDuelResultPanel";
        public const string LeagueDuelFinalResultPanelPrefabPath = "LeagueDuel/Prefabs/LeagueDuelFinalResultPanel";

        /// <summary>
        /// Both values begin with a slash and hold no scheme or host, so each is only a path
        /// fragment.
        /// </summary>
        public const string AreaDungeonRewardPath = "/dungeon/floor_reward";
        public const string DungeonRewardPath = "/dungeon/limited_info";

        #region Shader Name
        /// <summary>
        /// Several shader names contain spaces, slashes and parentheses. A lookup by shader name
        /// must match the declared name character for character.
        /// </summary>
        public const string MobileUnlitShaderName = "Mobile/Unlit (Supports Lightmap)";
        public const string UnlitTextureShaderName = "Unlit/Texture";
        public const string UnlitTransparentShaderName = "Unlit/Transparent";
        /// <summary>
        /// UnlitTransparentColoredShaderName holds the same string as UnlitTextureShaderForNGUI, so
        /// the two are interchangeable by value.
        /// </summary>
        public const string UnlitTransparentColoredShaderName = "Unlit/Transparent Colored";
        public const string VertexColoredShaderName = "Sprite/Vertex Colored";
        public const string FacilityShaderName = "TSS/Facility";
        public const string SpriteColoredShaderName = "TSS/Common/SpriteColored";

        // NGUIテクスチャー用
        public const string UnlitTextureShaderForNGUI = "Unlit/Transparent Colored";
        #endregion

        #region Material Name Prefix

        /// <summary>
        /// Every material and image prefix here ends with an underscore. The card, dungeon and
        /// tower groups each have their own pair or set of prefixes.
        /// </summary>
        public const string CardIllustAssetName = "cardillust_";
        public const string CardDetailIllustAssetName = "carddetail_";
        public const string CardLineupIllustAssetName = "cardlineup_";
        public const string CardThumbnailAssetName = "cardthumb_";

        public const string DungeonImageAssetName = "dungeonimage_";
        public const string DungeonButtonImageAssetName = "dungeonbutton_";
        public const string TowerImageAssetName = "towerimage_";
        public const string TowerButtonImageAssetName = "towerbutton_";

        #endregion

        #region RichText's ColorTag

        #region NGUI用
        /// <summary>
        /// The tags in this region keep a '#' inside the brackets, while the ForNGUI tags further
        /// down leave it out. RedFontColorTag and NegativeFontColorTag hold the same value.
        /// </summary>
        public const string DefaultFontColorTag = "[#24162A]";
        public const string WhiteFontColorTag = "[#FFFFFF]";
        public const string BlackFontColorTag = "[#000000]";
        public const string RedFontColorTag = "[#FF3C3C]";
        public const string GreenFontColorTag = "[#9ED979]";

        public const string ColumnBGColorTag = "[#675B6B]";
        public const string BonusFontColorTag = "[#E495FF]";

        public const string AssistParameterFontColorTag = "[#F78B52]";
        public const string DefaultResourceFontColorTag = "[#41EDFF]";
        public const string ChargeResourceFontColorTag = "[#51EF51]";

        public const string ManetizeFontColorTag = "[#FFBE00]";

        public const string WarTacticsEffectColor = "[#F0FF00]";

        public const string PositiveFontColorTag = "[#008DE6]";
        public const string NegativeFontColorTag = "[#FF3C3C]";

        public const string SilverFontColorTag = "[#C6C7C6]";
        public const string GoldFontColorTag = "[#F5EE80]";

        public const string EnchantedSkillProgressBarFontColorTag = "[#FED8D4]"; // スキル強化専用タグ
        #endregion

        #region NGUIの文字色データ用
        /// <summary>
        /// These tags have no '#'. DefaultFontColorTagForNGUI ([000000]) holds a different color
        /// from DefaultFontColorTag ([#24162A]), so the two are not interchangeable.
        /// </summary>
        public const string DefaultFontColorTagForNGUI = "[000000]";
        public const string RedFontColorTagForNGUI = "[FF3C3C]";
        public const string GrayFontColorTagForNGUI = "[C8C8C8]";
        public const string WhiteFontColorTagForNGUI = "[FFFFFF]";
        public const string BonusFontColorTagForNGUI = "[E495FF]";
        public const string PanelQuestTitleColorTagForNGUI = "[4B1601]";
        public const string PanelQuestClearedTitleColorTagForNGUI = "[221527]";

        public const string DefaultResourceFontColorTagForNGUI = "[41EDFF]";  //CP表示カラー
        #endregion

        #endregion        

        #region NGUI アイコンUV情報
        /// <summary>
        /// Each Rect is (x, y, width, height) in normalized 0 to 1 texture space. All five entries
        /// share one width and height, and x steps by that width from 0, so entry i starts i widths
        /// from the left on one row. Any index outside 0 to 4 throws IndexOutOfRangeException.
        /// </summary>
        public static readonly Rect[] CombatPowerRankIconUVs = new Rect[]
        {
            new Rect(0f, 0f, 0.114285715f, 0.083769634f), new Rect(0.114285715f, 0f, 0.114285715f, 0.083769634f),
            new Rect(0.22857143f, 0f, 0.114285715f, 0.083769634f), new Rect(0.34285715f, 0f, 0.114285715f, 0.083769634f),
            new Rect(0.45714286f, 0f, 0.114285715f, 0.083769634f)
        };

        /// <summary>
        /// Uses the same five columns as CombatPowerRankIconUVs, one row lower down: y is
        /// 0.083769634, which equals that table's height.
        /// </summary>
        public static readonly Rect[] AbilityRankIconUVs = new Rect[]
        {
            new Rect(0f, 0.083769634f, 0.114285715f, 0.083769634f), new Rect(0.114285715f, 0.083769634f, 0.114285715f, 0.083769634f),
            new Rect(0.22857143f, 0.083769634f, 0.114285715f, 0.083769634f), new Rect(0.34285715f, 0.083769634f, 0.114285715f, 0.083769634f),
            new Rect(0.45714286f, 0.083769634f, 0.114285715f, 0.083769634f)
        };

        /// <summary>
        /// Four entries share row y = 0, with x stepping by the width 0.20703125. Entries 4 and 5
        /// wrap to a second row at y = 0.4140625, which equals the height, so index 4 starts back
        /// at x = 0.
        /// </summary>
        public static readonly Rect[] ElementIconUVs = new Rect[]
        {
            new Rect(0f, 0f, 0.20703125f, 0.4140625f), new Rect(0.20703125f, 0f, 0.20703125f, 0.4140625f),
            new Rect(0.4140625f, 0f, 0.20703125f, 0.4140625f), new Rect(0.62109375f, 0f, 0.20703125f, 0.4140625f),
            new Rect(0f, 0.4140625f, 0.20703125f, 0.4140625f), new Rect(0.20703125f, 0.4140625f, 0.20703125f, 0.4140625f)
        };

        /// <summary>
        /// Same grid as ElementIconUVs, with a seventh entry: indices 0 to 3 fill the first row and
        /// 4 to 6 the second. An index of 7 or more throws IndexOutOfRangeException.
        /// </summary>
        public static readonly Rect[] RarityIconUVs = new Rect[]
        {
            new Rect(0f, 0f, 0.20703125f, 0.4140625f), new Rect(0.20703125f, 0f, 0.20703125f, 0.4140625f),
            new Rect(0.4140625f, 0f, 0.20703125f, 0.4140625f), new Rect(0.62109375f, 0f, 0.20703125f, 0.4140625f),
            new Rect(0f, 0.4140625f, 0.20703125f, 0.4140625f), new Rect(0.20703125f, 0.4140625f, 0.20703125f, 0.4140625f),
            new Rect(0.4140625f, 0.4140625f, 0.20703125f, 0.4140625f)
        };

        /// <summary>
        /// The three rects share one size, and x falls as the index rises, so index 0 is rightmost
        /// and index 2 starts at x = 0. Neighbouring x values differ by 0.2861328, slightly more
        /// than the width 0.28125.
        /// </summary>
        public static readonly Rect[] BoxLotImageUVs = new Rect[]
        {
            new Rect(0.5722656f, 0.0048828125f, 0.28125f, 0.20117188f), new Rect(0.2861328f, 0.0048828125f, 0.28125f, 0.20117188f),
            new Rect(0f, 0.0048828125f, 0.28125f, 0.20117188f)
        };
        #endregion

        /// <summary>
        /// AROUSAL_BORDER is a writable static, so callers see whatever value was last assigned,
        /// starting at 100.
        /// </summary>
        public static int AROUSAL_BORDER = 100;

        // 共通文字列
        public static string CpSpriteNameForNGUI = "Icon_ValuableItem_01";
        /// <summary>
        /// Both CP and KP sprite-name fields are writable. GetLotPriceSpriteNameForNGUI returns
        /// them as read at call time, so reassigning either changes what later calls return.
        /// </summary>
        public static string KpSpriteNameForNGUI = "Icon_ValuableItem_02";

        #region 各種Enum(共通)
        /// <summary>画面遷移の強制中断を無視対象のシーンの確認処理</summary>
        public static bool IsIgnoreForceChangeScenes(string sceneName)
        {
            // The array is rebuilt on every call and searched linearly. A scene counts only if its
            // name is listed here, so a new scene is not covered until it is added.
            string[] targets = new string[]
            {
                Duel,
                LeagueDuel,
                ChainDuel,
                
                Quest,
                Lot,
                Report,
                Alliance,
                Mail,
                Ranking,
                Profile,
                Help,
                ManageTerritory,
                Union,
                UnionHistory,
                WorldSwitching,
                ChargeCP,
                Shop,
                RewardSettings,
                RecommendedAllianceProfile,
                LoginBonusReport,
                PanelQuest,
                DungeonAllianceInfo,
                Tower,
                TowerDeck
            };
            
            // String == compares by value, ordinally and case-sensitively. For example, "Tower"
            // returns true, while "tower" or a null argument returns false, because every listed
            // constant is non-null.
            foreach (string t in targets)
            {
                if (t == sceneName)
                    return true;
            }
            return false;
        }

        #endregion

        #region Function

        /// <summary>
        /// Chance and any category not listed both return an empty string, so a caller can't tell
        /// them apart from the result alone.
        /// </summary>
        public static string GetLotImageAsssetNameForNGUI(
            LotCategory lotCategory)
        {
            switch (lotCategory)
            {
                case LotCategory.Chance: 
                    return string.Empty;
                case LotCategory.LuckyBag:
                    return "lot2_luckybag";
                case LotCategory.Special:
                    return "lot2_special";
                case LotCategory.Box:
                    return "lot2_box";
                case LotCategory.Gold:
                    return "lot2_gold";
                case LotCategory.Ticket:
                    return "lot2_ticket";
                case LotCategory.Lite:
                    return "lot2_lite";
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// 「指定した桁)以下」を切り捨てた数値を返す
        /// </summary>
        public static double ToRoundDown(double value, int digits)
        {
            // adjust is 10 raised to digits. For example, digits = 2 gives 100, and digits = -1
            // gives 0.1, which rounds to tens instead of decimals.
            double adjust = Math.Pow(10, digits);
            // Rounding is toward zero. Traced with digits = 2: 1.239 → 123.9 → Floor 123 → 1.23,
            // and -1.239 → -123.9 → Ceiling -123 → -1.23. Zero takes the Ceiling branch and stays
            // 0.
            return value <= 0 ? Math.Ceiling(value * adjust) / adjust : Math.Floor(value * adjust) / adjust;
        }


        /// <summary>
        /// 現在の端末のアスペクト比を返す
        /// </summary>
        /// <returns>アスペクト比</returns>
        public static float GetAspectRatio()
        {
            // Both sides are cast to float so the division keeps its fraction; for example, 1136 /
            // 640 gives 1.775. A height of 0 yields infinity or NaN rather than an exception.
            return (float)Screen.width / (float)Screen.height;
        }

        /// <summary>
        /// TimeSpanオブジェクトから時間文字列を返す
        /// 「99:59:59」の形式に足りない場合は 00:00:00 の形式で返す
        /// </summary>
        /// <param name="span">TimeSpanオブジェクト</param>
        public static string GetTimeSpanString(TimeSpan span)
        {
            // Passes false, so the result always includes hours, in the form hh:mm:ss.
            return GetTimeSpanString(span, false);
        }

        /// <summary>
        /// TimeSpanオブジェクトから時間文字列を返す
        /// 「99:59:59」の形式に足りない場合は 00:00:00 の形式で返す
        /// </summary>
        /// <param name="span">TimeSpanオブジェクト</param>
        /// <param name="withoutHours">
        /// リーグデュエルのタイマー表示などで「時間」を表示したくない場合は true
        /// 戻り値は 「99:59」の形式になる
        /// </param>
        public static string GetTimeSpanString(TimeSpan span, bool withoutHours)
        {
            // Any negative span gives all zeros in the requested format, so callers never see a
            // minus sign.
            if (span.Ticks < 0)
                return withoutHours == false ? "00:00:00" : "00:00";

            // Only the milliseconds part is checked, and it rounds up by a whole second. For
            // example, 1:02:03.400 is shown as 01:02:04. Remaining ticks below one millisecond
            // leave Milliseconds at 0 and are dropped.
            if (span.Milliseconds != 0)
                span += TimeSpan.FromSeconds(1);

            // Days and hours are folded into minutes. For example, 1 day 2 h 3 min 4 s gives 1440
            // + 120 + 3 = 1563, shown as "1563:04".
            if (withoutHours)
                return string.Format("{0:d2}:{1:d2}",
                    (span.Days * 24 * 60) + (span.Hours * 60) + span.Minutes,
                    span.Seconds);

            // Days are folded into hours, so 1 day 2 h 3 min 4 s prints "26:03:04". d2 pads to at
            // least two digits but never cuts, so 100 hours prints "100:00:00".
            return string.Format("{0:d2}:{1:d2}:{2:d2}", (span.Days * 24) + span.Hours, span.Minutes, span.Seconds);
        }

        /// <summary>
        /// 端末がTSSの最低動作規約に満たなかった場合にtrueを返却する。
        /// 最低動作規約はメモリサイズ270MBとして定義する。
        /// </summary>
        /// <returns>端末のメモリが最低動作規約に満たなかった場合にtrue</returns>
        public static bool Noncompliant()
        {
            // A plain local int despite its constant-style name.
            int REGULATION_MEMORY_SIZE = 283115520;		//<! メモリサイズ270MBをBYTEで表現した値	(270MB * 1024（KB） * 1024（B））
            // The size comes from SystemBinding.GetMemorySize as an unsigned value.
            uint ramSize = SystemBinding.GetMemorySize();
            // The uint and int operands are both promoted to long, so the comparison has no sign
            // problems. A reported size of 0 counts as below the limit and returns true.
            return (ramSize < REGULATION_MEMORY_SIZE);
        }

        /// <summary> レアリティの文字テキストを取得する</summary>
        public static string GetRarityText(Terms term, Rarity rarity)
        {
            // Each known rarity returns a text from term. Any other value returns an empty string
            // without reading term.
            switch (rarity)
            {
                case Rarity.Common: return term.RarityCommon;
                case Rarity.Uncommon: return term.RarityUnCommon;
                case Rarity.Rare: return term.RarityRare;
                case Rarity.SuperRare: return term.RaritySuperRare;
                case Rarity.UltraRare: return term.RarityUltraRare;
                case Rarity.GeruRare: return term.RarityGeruRare;
                case Rarity.Legend: return term.RarityLegend;
                default: return string.Empty;
            }
        }

        /// <summary> 属性の文字テキストを取得する</summary>
        public static string GetElementText(Terms term, Element element)
        {
            switch (element)
            {
                case Element.Fire: return term.ElementFire;
                case Element.Water: return term.ElementWater;
                case Element.Wind: return term.ElementWind;
                case Element.Earth: return term.ElementEarth;
                case Element.Light: return term.ElementLight;
                case Element.Dark: return term.ElementDark;
                // Element.None returns the literal "--" instead of a text from term, and unknown
                // values return an empty string, so None and unknown show differently.
                case Element.None: return @"--";
                default: return string.Empty;
            }
        }

        /// <summary> くじの種類に応じた画像の名前を取得する </summary>
        public static string GetLotCategorySpriteNameForNGUI(LotCategory lotCategory)
        {
            // Covers the same categories in the same order as GetLotImageAsssetNameForNGUI:
            // LuckyBag through Lite map to TextLot01 through TextLot06, and Chance and unknown
            // values give an empty string.
            switch (lotCategory)
            {
                case LotCategory.Chance:
                    return string.Empty;
                case LotCategory.LuckyBag:
                    return "TextLot01";
                case LotCategory.Special:
                    return "TextLot02";
                case LotCategory.Box:
                    return "TextLot03";
                case LotCategory.Gold:
                    return "TextLot04";
                case LotCategory.Ticket:
                    return "TextLot05";
                case LotCategory.Lite:
                    return "TextLot06";
                default:
                    return string.Empty;
            }
        }

        /// <summary> くじチケットの種類に応じた画像の名前を取得する </summary>
        public static string GetTicketLotSpriteNameForNGUI(TicketLotType ticketLotType)
        {
            // The ticket icons run from Icon_ValuableItem_03 to _09. The CP and KP sprite fields
            // above hold _01 and _02, so the series stays unbroken.
            switch (ticketLotType)
            {
                case TicketLotType.Gold:
                    return "Icon_ValuableItem_03";
                case TicketLotType.ContinueGold:
                    return "Icon_ValuableItem_04";
                case TicketLotType.Knight:
                    return "Icon_ValuableItem_05";
                case TicketLotType.Hero:
                    return "Icon_ValuableItem_06";
                case TicketLotType.Champion:
                    return "Icon_ValuableItem_07";
                case TicketLotType.Goddess:
                    return "Icon_ValuableItem_08";
                case TicketLotType.DragonCrest:
                    return "Icon_ValuableItem_09";
                default:
                    return string.Empty;
            }
        }

        public static string GetLotPriceSpriteNameForNGUI(LotPriceType lotPriceType,
            TicketLotType? ticketLotType = null)
        {
            // FreeFirst and Free share the empty result, and Cp and LowCostCp share the CP sprite,
            // because the case labels fall through together.
            switch (lotPriceType)
            {
                case LotPriceType.FreeFirst:
                case LotPriceType.Free:
                    return string.Empty;
                case LotPriceType.Kp:
                    return KpSpriteNameForNGUI;
                case LotPriceType.Cp:
                case LotPriceType.LowCostCp:
                    return CpSpriteNameForNGUI;
                case LotPriceType.Ticket:
                    // A Ticket price without a ticket type returns an empty string. With a type,
                    // the name comes from GetTicketLotSpriteNameForNGUI, which also returns empty
                    // for unknown types.
                    if (ticketLotType != null)
                        return GetTicketLotSpriteNameForNGUI(ticketLotType.Value);
                    return string.Empty;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// The numbers are explicit, so reordering members leaves each value unchanged.
        /// </summary>
        public enum ReportType
        {
            Attack = 0,
            Defense = 1,
            Etc = 2,

            Alliance = 3,
            Back = 4,
            Win = 5,
            Lose = 6,
            Dungeon = 7
        }

        /// <summary>
        /// Desc and Asc are negatives of each other around Off = 0.
        /// </summary>
        public enum SortState
        {
            Desc = -1,
            Off = 0,
            Asc = 1,
        }

        /// <summary>
        /// The colors are writable static fields, so an assignment changes them for every later
        /// reader. Enabled is computed once, when the class is first used.
        /// </summary>
        public class SortArrowColor
        {
            public static Color Default = Color.white;
            public static Color Enabled = Utility.GetColor(228, 193, 255); // ピンク
        }

        /// <summary>
        /// Touched is a writable static, set once when the class is first used.
        /// </summary>
        public class TouchEffectColor
        {
            public static Color Touched = Utility.GetColor(255, 255, 177); // 黄色
        }
        /// <summary>画像枠の目印になる4つのシンボルマークのスプライト名</summary>
        public enum LegionId
        {
            /// <summary>
            /// Only A is numbered explicitly; implicit numbering gives B = 2, C = 3 and D = 4.
            /// </summary>
            A = 1, //丸
            B, //星
            C, //ダイヤ
            D, //三角
        }

        public enum ButtonSpriteType
        {
            Accept = 0,
            Decline = 1,
            PurchaceCP = 2,
        }

        /// <summary>
        /// Each call builds a new list, so callers can change it without affecting others. The five
        /// names come in a fixed order by role: normal, hover, active, disabled, and white.
        /// </summary>
        public static List<string> GetButtonSpriteNameForNGUI(ButtonSpriteType spriteType)
        {
            switch (spriteType)
            {
                case ButtonSpriteType.Accept:
                    // All three lists share the same fourth entry, "DisableButton".
                    return new List<string>()
                    {
                        "AcceptButton",
                        "AcceptButtonHover",
                        "AcceptButtonActive",
                        "DisableButton",
                        "AcceptButtonWhite"
                    };
                case ButtonSpriteType.Decline:
                    return new List<string>()
                    {
                        "DeclineButton",
                        "DeclineButtonHover",
                        "DeclineButtonActive",
                        "DisableButton",
                        "DeclineButtonWhite"
                    };
                case ButtonSpriteType.PurchaceCP:
                    return new List<string>()
                    {
                        "PurchaseButton",
                        "PurchaseButtonHover",
                        "PurchaseButtonActive",
                        "DisableButton",
                        "DeclineButtonWhite"
                    };
                // Types not listed return null rather than an empty list, so callers must check
                // for null before indexing.
                default:
                    return null;
            }
        }

        /// <summary>
        /// 基準値と一致する方を大きいとみなして比較する
        /// </summary>
        public static int CompareBaseValue<T>(T x, T y, T baseValue)
        {
            // Equal values compare as 0 before the base value is considered.
            if (x.Equals(y))
                return 0;
            // When only x equals baseValue it ranks higher. For example, with baseValue 3, x = 3
            // and y = 5 returns 1, and x = 5 and y = 3 returns -1.
            if (x.Equals(baseValue))
                return 1;
            if (y.Equals(baseValue))
                return -1;
            // When neither argument equals baseValue, for example x = 5 and y = 7 with baseValue
            // 3, they count as equal. Only closeness to the base decides order.
            return 0;
        }

        /// <summary>
        /// There are two separate pairs of checkbox sprite names. The plain pair holds "Selected"
        /// and "Normal", and the ForNGUI pair holds different names, so the two pairs are not
        /// interchangeable.
        /// </summary>
        public const string CheckBoxChecked = "Selected";
        public const string CheckBoxUnchecked = "Normal";

        public const string CheckBoxCheckedForNGUI = "CheckBoxChecked";
        public const string CheckBoxUncheckedForNGUI = "CheckBoxUnchecked";

        /// <summary>
        /// The values are explicit and not contiguous (0, 1, then 500 to 900 in steps of 100).
        /// Reordering members keeps their numbers, but a new member needs its own explicit number
        /// to avoid a clash.
        /// </summary>
        public enum TicketType
        {
            Gold = 0,
            ReamGold = 1,
            Knight = 500,
            Hero = 600,
            Champion = 700,
            Goddess = 800,
            Ryumon = 900
        }

        /// <summary>
        /// 戦争マップ用のボタン座標
        /// </summary>
        public class SideButtonPosition
        {
            /// <summary>
            /// Static field initializers run in textual order. These private fields must stay above
            /// the public positions that read them; otherwise those positions would be built while
            /// these still hold 0.
            /// </summary>
            private static readonly float left = -218f;
            private static readonly float right = 218f;
            /// <summary>
            /// The four rows are 55 apart (100, 45, -10, -65). Left and right are mirrored at ±218.
            /// </summary>
            private static readonly float first = 100f;
            private static readonly float second = 45f;
            private static readonly float third = -10f;
            private static readonly float forth = -65f;

            /// <summary>
            /// Buttons that show a remaining count are nudged toward the centre by 3.5 and up by 2.
            /// For example, BaseCaptureButtonPos comes out as (-214.5, -8, 0), and AttackButtonPos
            /// as (214.5, -8, 0).
            /// </summary>
            private static readonly float marginXForCountable = 3.5f; // 残数カウント表示されるボタンの場合X座標のずらし幅
            private static readonly float marginYForCountable = 2f; // 残数カウント表示されるボタンの場合Y座標のずらし幅

            // 通常マップの画面端ボタン座標
            public static readonly Vector3 ReportButtonPos = new Vector3(left + marginXForCountable,
                second + marginYForCountable, 0);

            public static readonly Vector3 BaseCaptureButtonPos = new Vector3(left + marginXForCountable,
                third + marginYForCountable, 0);

            /// <summary>
            /// Uses the plain right edge and first row, giving (218, 100, 0), with no count margin.
            /// </summary>
            public static readonly Vector3 VillageListPanelButtonPos = new Vector3(right, first, 0);

            public static readonly Vector3 AttackButtonPos = new Vector3(right - marginXForCountable,
                third + marginYForCountable, 0);

            /// <summary>
            /// Sits one unit in from the right edge, on the fourth row: (217, -65, 0).
            /// </summary>
            public static readonly Vector3 SymbolColorButtonPos = new Vector3(right - 1, forth, 0);
            
            // 自村マップの画面端ボタン座標
            public static readonly Vector3 MailButtonPos = new Vector3(left + marginXForCountable,
                first + marginYForCountable, 0);

            /// <summary>
            /// Shares its position with MapPositionButtonPos, (218, 45, 0), so the two coincide in
            /// value.
            /// </summary>
            public static readonly Vector3 CityActionButtonPos = new Vector3(right, second, 0);

            // 戦争マップの画面端ボタン座標
            public static readonly Vector3 KeyQuestButtonPos = new Vector3(left, forth, 0);
            public static readonly Vector3 MapTileLabelButtonPos = new Vector3(left, first, 0);
            public static readonly Vector3 MapPositionButtonPos = new Vector3(right, second, 0);
            /// <summary>
            /// The war map rows are literals 55 apart (37, -18, -73, -128), separate from the first
            /// to fourth rows above.
            /// </summary>
            public static readonly Vector3 WarTacticsButtonPos = new Vector3(left, 37, 0);
            public static readonly Vector3 WarReportButtonPos = new Vector3(left + marginXForCountable, -18, 0);
            public static readonly Vector3 WarScoreButtonPos = new Vector3(left, -73, 0);
            public static readonly Vector3 WarHomeButtonPos = new Vector3(left, -128, 0);
            public static readonly Vector3 WarAreaButtonPos = new Vector3(right, 37, 0);
            public static readonly Vector3 WarDeckButtonPos = new Vector3(right, -18, 0);
            public static readonly Vector3 WarRankingButtonPos = new Vector3(right, -73, 0);
            /// <summary>
            /// Comes out as (214.5, -126, 0). The y value equals the -128 row plus
            /// marginYForCountable.
            /// </summary>
            public static readonly Vector3 WarAttackButtonPos = new Vector3(right - marginXForCountable, -126, 0);
        }
        #endregion

        #region 各種Enum（通知）
        /// <summary>時刻表示のタイプ</summary>
        public enum TimeDisplayType
        {
            /// <summary> 残り時間 </summary>
            RemainingTime,
            /// <summary> 到着予定時刻 </summary>
            ArrivalTime
        }
        #endregion

    }
}
