namespace Solleren.TSS.Models
{
    public partial class Terms
    {
        #region Unity

        /// <summary>
        /// Each getter reads _terms on every access, so a text changed in the loaded table shows up
        /// on the next read without any cached copy here. The key is a string literal that happens
        /// to match the property name. Renaming the property does not rename the key, and editing
        /// the literal alone breaks the lookup for this text.
        /// </summary>
        public string DragHereToCard { get { return _terms["DragHereToCard"]; } }

        #endregion

        #region UnitEditWar

        /// <summary>
        /// Keys are case-sensitive literals. Keep this spelling identical to the entry in the
        /// loaded table, even though the region name suggests another screen.
        /// </summary>
        public string SortTargetNotFound { get { return _terms["SortTargetNotFound"]; } }

        /// <summary>
        /// This text and the three below are separate keys for the separate drop targets on the war
        /// unit editor. Callers pick one per slot, so merging them into one key would make every
        /// slot show the same label.
        /// </summary>
        public string DragHereToSetWarCards { get { return _terms["DragHereToSetWarCards"]; } }

        /// <summary>
        /// The support slot has its own key. Do not reuse the main or assist text for it.
        /// </summary>
        public string DragHereToSupportCard { get { return _terms["DragHereToSupportCard"]; } }

        /// <summary>
        /// This is the main-slot counterpart of the support and assist drop texts around it.
        /// </summary>
        public string DragHereToMainCard { get { return _terms["DragHereToMainCard"]; } }

        /// <summary>
        /// This is the assist-slot drop text, kept apart from the support slot text.
        /// </summary>
        public string DragHereToAssistCard { get { return _terms["DragHereToAssistCard"]; } }

        #endregion

        #region CenterUnion Add - materialList

        /// <summary>
        /// 融合が完了した時
        /// </summary>
        public string UnionComplete { get { return _terms["UnionComplete"]; } }

        /// <summary>
        /// This sits next to UnionComplete but is a separate key. A screen that shows both reads
        /// two table entries.
        /// </summary>
        public string DeletedMaterialCardsAfterUnion { get { return _terms["DeletedMaterialCardsAfterUnion"]; } }

        /// <summary>
        /// 移動先に既にカードが入っているときの警告
        /// </summary>
        public string UnionSetCardWarningMessage { get { return _terms["UnionSetCardWarningMessage"]; } }

        /// <summary>
        /// ユニオン結果画面でのパラメータUP表示
        /// </summary>
        public string CommonUnionResultParameterUP { get { return _terms["CommonUnionResultParameterUP"]; } }

        /// <summary>
        /// This has no doc comment, unlike the neighbouring result texts. Its key is the same
        /// literal as the property name.
        /// </summary>
        public string CommonUnionResultArousalized { get { return _terms["CommonUnionResultArousalized"]; } }

        /// <summary>
        /// materialにセットしたカードが夜間合成作業が終わった後に削除されることを知らせるメッセージ
        /// </summary>
        public string GonnaDeletedAfterUnion { get { return _terms["GonnaDeletedAfterUnion"]; } }

        /// <summary>
        /// 以下のカードと融合しようとしています
        /// </summary>
        public string WannaUnionFollowingCard { get { return _terms["WannaUnionFollowingCard"]; } }

        /// <summary>
        /// 可能スキル候補からの以下のカードと融合しようとしています
        /// </summary>
        public string WannaSkillFromUnionFollowingCard { get { return _terms["WannaSkillFromUnionFollowingCard"]; } }

        /// <summary>
        /// XXXスキルを獲得
        /// </summary>
        public string GetSkill { get { return _terms["GetSkill"]; } }

        /// <summary>
        /// スキル融合成功率
        /// </summary>
        public string SkillUnionSuccessRate { get { return _terms["SkillUnionSuccessRate"]; } }

        /// <summary>
        /// LockedCard and UnlockedCard are a pair of separate keys. A caller toggling between them
        /// needs both entries present in the table.
        /// </summary>
        public string LockedCard { get { return _terms["LockedCard"]; } }

        /// <summary>
        /// This is the counterpart of LockedCard. Keep both keys in step when either is renamed.
        /// </summary>
        public string UnlockedCard { get { return _terms["UnlockedCard"]; } }

        #endregion

        #region CenterCard カードセット

        /// <summary>
        /// 配置設定されていないカードを選択した際に表示
        /// </summary>
        public string NotDeckSetMessage { get { return _terms["NotDeckSetMessage"]; } }

        /// <summary>
        /// 配置リスト上もしくは配置設定された村スキルカードが選択されていない時、
        /// </summary>
        public string NotDeckSetMessageForVillageSkillCard { get { return _terms["NotDeckSetMessageForVillageSkillCard"]; } }

        /// <summary>
        /// 基本カードに配置設定されていないカードを選択した際に表示
        /// </summary>
        public string NotBaseCardSetMessage { get { return _terms["NotBaseCardSetMessage"]; } }

        /// <summary>
        /// The Title properties and their plain counterparts are separate keys. A dialog using both
        /// reads two entries, one for the header and one for the body.
        /// </summary>
        public string SkillOperateTitle { get { return _terms["SkillOperateTitle"]; } }

        /// <summary>
        /// This is the body text that goes with SkillOperateTitle.
        /// </summary>
        public string SkillOperate { get { return _terms["SkillOperate"]; } }

        /// <summary>
        /// This is the enchant counterpart of SkillOperateTitle, with its own key.
        /// </summary>
        public string EnchantOperateTitle { get { return _terms["EnchantOperateTitle"]; } }

        /// <summary>
        /// This is the body text that goes with EnchantOperateTitle.
        /// </summary>
        public string EnchantOperate { get { return _terms["EnchantOperate"]; } }

        /// <summary>
        /// This sits in the card-set region, although the name refers to a village. Only the key
        /// literal matters for the lookup.
        /// </summary>
        public string VillageNotFound { get { return _terms["VillageNotFound"]; } }

        #endregion

        #region CenterEnchant

        /// <summary>
        /// This is the only entry in the CenterEnchant region. Its key matches the property name
        /// exactly.
        /// </summary>
        public string RecommendedMaterials { get { return _terms["RecommendedMaterials"]; } }

        #endregion

        #region ArousalRevolutionDialog

        /// <summary>
        /// The six ArousalRevolutionDialog texts share one key prefix, and each is a separate table
        /// entry. Adding a text to this dialog means adding both a property here and a key in the
        /// table.
        /// </summary>
        public string ArousalRevolutionDialogBeforeSkill { get { return _terms["ArousalRevolutionDialogBeforeSkill"]; } }

        /// <summary>
        /// This is the after-skill counterpart of ArousalRevolutionDialogBeforeSkill.
        /// </summary>
        public string ArousalRevolutionDialogAfterSkill { get { return _terms["ArousalRevolutionDialogAfterSkill"]; } }

        /// <summary>
        /// This is the general description, separate from the limit-break and after-skill
        /// descriptions below.
        /// </summary>
        public string ArousalRevolutionDialogDescription { get { return _terms["ArousalRevolutionDialogDescription"]; } }

        /// <summary>
        /// The key carries "SkillLimitBreak2", matching the naming used by the SkillLimitBreak2
        /// warnings in the General region.
        /// </summary>
        public string ArousalRevolutionDialogSkillLimitBreak2Description { get { return _terms["ArousalRevolutionDialogSkillLimitBreak2Description"]; } }

        /// <summary>
        /// This is the description shown with the after-skill text, with a key separate from
        /// ArousalRevolutionDialogAfterSkill.
        /// </summary>
        public string ArousalRevolutionDialogAfterSkillDescription { get { return _terms["ArousalRevolutionDialogAfterSkillDescription"]; } }

        /// <summary>
        /// This is the bonus-experience line, with a key separate from the other after-skill texts.
        /// </summary>
        public string ArousalRevolutionDialogAfterSkillBonusExp { get { return _terms["ArousalRevolutionDialogAfterSkillBonusExp"]; } }

        #endregion

        #region General

        /// <summary>
        /// This is the first entry of the General region. Despite the region name, it is looked up
        /// the same way as every other text, by its literal key.
        /// </summary>
        public string UnitReturnConfirmMessage { get { return _terms["UnitReturnConfirmMessage"]; } }

        /// <summary>
        /// 融合演出中にテキスト　”融合中・・・”
        /// </summary>
        public string UnionProgressBarText { get { return _terms["UnionProgressBarText"]; } }

        /// <summary>
        /// ストックされたスキル
        /// </summary>
        public string SkillIsStock { get { return _terms["SkillIsStock"]; } }

        /// <summary>
        /// スキルストック警告
        /// </summary>
        public string SkillStockWarning { get { return _terms["SkillStockWarning"]; } }

        /// <summary>
        /// 警告：スキルストック増加
        /// </summary>
        public string SkillLimitBreakWarning { get { return _terms["SkillLimitBreakWarning"]; } }

        /// <summary>
        /// 警告：スキルストック増加
        /// </summary>
        public string SkillLimitBreak2Warning { get { return _terms["SkillLimitBreak2Warning"]; } }

        /// <summary>
        /// エンチャントが削除可能
        /// </summary>
        public string EnchantIsDeletable { get { return _terms["EnchantIsDeletable"]; } }

        /// <summary>
        /// エンチャント削除確認文
        /// </summary>
        public string EnchantDeletionWarning { get { return _terms["EnchantDeletionWarning"]; } }

        /// <summary>
        /// 警告：スキルストック増加
        /// </summary>
        public string EnchantDeletionSkillLimitBreakWarning { get { return _terms["EnchantDeletionSkillLimitBreakWarning"]; } }

        /// <summary>
        /// 警告：スキルストック増加
        /// </summary>
        public string EnchantDeletionSkillLimitBreak2Warning { get { return _terms["EnchantDeletionSkillLimitBreak2Warning"]; } }

        /// <summary>
        /// スキル削除不可能通知（アビリティ化のため）
        /// </summary>
        public string EnchantIsUndeletableSkillLimitBreak { get { return _terms["EnchantIsUndeletableSkillLimitBreak"]; } }

        /// <summary>
        /// スキル削除不可能通知　（スキルストック化のため）
        /// </summary>
        public string EnchantIsUndeletableSkillLimitBreak2 { get { return _terms["EnchantIsUndeletableSkillLimitBreak2"]; } }

        /// <summary>
        /// エンチャント削除完了
        /// </summary>
        public string EnchantDeletionHasCompleted { get { return _terms["EnchantDeletionHasCompleted"]; } }

        /// <summary>
        /// 移植
        /// </summary>
        public string AddEnchant { get { return _terms["AddEnchant"]; } }

        /// <summary>
        /// This has no doc comment. It is a separate key from SkillHasEnchanted and
        /// SkillEnchantHasGrown below.
        /// </summary>
        public string SkillEnchantUnionDescription { get { return _terms["SkillEnchantUnionDescription"]; } }

        /// <summary>
        /// 「XXXXX」習得済み
        /// </summary>
        public string SkillHasEnchanted { get { return _terms["SkillHasEnchanted"]; } }

        /// <summary>
        /// 「XXXXX」さらに成長させる
        /// </summary>
        public string SkillEnchantHasGrown { get { return _terms["SkillEnchantHasGrown"]; } }

        /// <summary>
        /// パラメータ最大到達！
        /// </summary>
        public string ParameterMax { get { return _terms["ParameterMax"]; } }

        /// <summary>
        /// スキルが積み上げられていきます
        /// </summary>
        public string SkillBuiltUp { get { return _terms["SkillBuiltUp"]; } }

        /// <summary>
        /// スキルが制限されています
        /// </summary>
        public string SkillRestricted { get { return _terms["SkillRestricted"]; } }

        /// <summary>
        /// もう一つ幻装した状態で再びXXスキルが出たら
        /// </summary>
        public string HasEnchant { get { return _terms["HasEnchant"]; } }

        /// <summary>
        /// スキルストック中
        /// </summary>
        public string SkillLimitBreak2 { get { return _terms["SkillLimitBreak2"]; } }

        #endregion


        #region ArmyArchives

        /// <summary>
        /// 下記の項目にチェックを入れた後に戻るとフィルタ設定ダイアログ
        /// </summary>
        public string FilterOrderDialogText { get { return _terms["FilterOrderDialogText"]; } }

        /// <summary>
        /// フィルター有効ボタン（条件なし時のテキスト）
        /// </summary>
        public string FilterButtonTextAtNotSetting { get { return _terms["FilterButtonTextAtNotSetting"]; } }

        /// <summary>
        /// フィルター有効ボタン（1個以上の条件ありの時のテキスト）
        /// </summary>
        public string FilterButtonTextAtSetting { get { return _terms["FilterButtonTextAtSetting"]; } }

        /// <summary>
        /// 確定ボタンのテキスト
        /// </summary>
        public string FilterOrderAcceptButtonText { get { return _terms["FilterOrderAcceptButtonText"]; } }

        /// <summary>
        /// クリアボタンのテキスト
        /// </summary>
        public string FilterOrderClearButtonText { get { return _terms["FilterOrderClearButtonText"]; } }

        /// <summary>
        /// 属性
        /// </summary>
        public string FilterOrderElement { get { return _terms["FilterOrderElement"]; } }

        /// <summary>
        /// 希少度
        /// </summary>
        public string FilterOrderRarity { get { return _terms["FilterOrderRarity"]; } }

        /// <summary>
        /// 必要コスト
        /// </summary>
        public string FilterOrderCost { get { return _terms["FilterOrderCost"]; } }

        /// <summary>
        /// スキルのタイプ
        /// </summary>
        public string FilterOrderType { get { return _terms["FilterOrderType"]; } }

        /// <summary>
        /// フィルター条件クリア確認ダイアログテキスト
        /// </summary>
        public string FilterOrderClearConfirmDialogText { get { return _terms["FilterOrderClearConfirmDialogText"]; } }

        /// <summary>
        /// フィルターで検索結果が0だった時にボールーンとして表示
        /// </summary>
        public string FilterNoHitBalloonText { get { return _terms["FilterNoHitBalloonText"]; } }

        /// <summary>
        /// 通常スキルを選んでくださいフィルタ設定の開始時
        /// </summary>
        public string FilterSelectNormalSkillText { get { return _terms["FilterSelectNormalSkillText"]; } }

        /// <summary>
        /// アビリティを選んでくださいフィルタ設定の開始時
        /// </summary>
        public string FilterSelectAssistAbilityText { get { return _terms["FilterSelectAssistAbilityText"]; } }

        /// <summary>
        /// The dialog titles are separate keys from FilterSelectNormalSkillText and
        /// FilterSelectAssistAbilityText above. A dialog can show a title and a prompt from two
        /// entries.
        /// </summary>
        public string FilterSelectNormalSkillDialogTitle { get { return _terms["FilterSelectNormalSkillDialogTitle"]; } }

        /// <summary>
        /// This is the ability counterpart of FilterSelectNormalSkillDialogTitle.
        /// </summary>
        public string FilterSelectAssistAbilityDialogTitle { get { return _terms["FilterSelectAssistAbilityDialogTitle"]; } }

        /// <summary>
        /// カードの種類を選択してください
        /// </summary>
        public string FilterSelectCardTypeText { get { return _terms["FilterSelectCardTypeText"]; } }

        /// <summary>
        /// 通常カード
        /// </summary>
        public string FilterSelectNormalCardTypeSubText { get { return _terms["FilterSelectNormalCardTypeSubText"]; } }

        /// <summary>
        /// 素材カード
        /// </summary>
        public string FilterSelectMaterialCardTypeSubText { get { return _terms["FilterSelectMaterialCardTypeSubText"]; } }

        /// <summary>
        /// 村スキルカード
        /// </summary>
        public string FilterSelectVillageSkillCardTypeSubText { get { return _terms["FilterSelectVillageSkillCardTypeSubText"]; } }

        /// <summary>
        /// フィルターでのスキルのタイプの全選択の場合のテキスト（他が選ばれない場合）
        /// </summary>
        public string FilterAllSkillType { get { return _terms["FilterAllSkillType"]; } }

        #endregion

        #region PostItemHistory

        /// <summary>
        /// 受け取り履歴
        /// </summary>
        public string History { get { return _terms["History"]; } }

        /// <summary>
        /// 受取待ちリストが空の時の表示
        /// </summary>
        public string NoPresentMessage { get { return _terms["NoPresentMessage"]; } }

        /// <summary>
        /// 受け取りを選択後、Searchボタン（① - 丸3つ）を押したら出る確認メッセージ
        /// </summary>
        public string PresentReceiveConfirmMessage { get { return _terms["PresentReceiveConfirmMessage"]; } }

        /// <summary>
        /// アイテム一覧での受け取りボタンのテキスト
        /// </summary>
        public string Receive { get { return _terms["Receive"]; } }

        /// <summary>
        /// 受け取りが連続受取を有効にした場合のボタンのテキスト
        /// </summary>
        public string ContinuousReceive { get { return _terms["ContinuousReceive"]; } }

        /// <summary>
        /// 受取項目が選択されていません
        /// </summary>
        public string NotSelectPresent { get { return _terms["NotSelectPresent"]; } }

        /// <summary>
        /// 「受け取るアイテムを選んでください」
        /// </summary>
        public string ContinuousReceiveItemSelect { get { return _terms["ContinuousReceiveItemSelect"]; } }


        /// <summary>
        /// レアリティラベル　伝説 
        /// </summary>
        public string L { get { return _terms["L"]; } }

        /// <summary>
        /// レアリティラベル　究極魔神
        /// </summary>
        public string GR { get { return _terms["GR"]; } }

        /// <summary>
        /// レアリティラベル　超越者
        /// </summary>
        public string UR { get { return _terms["UR"]; } }

        /// <summary>
        /// レアリティラベル　武神
        /// </summary>
        public string SR { get { return _terms["SR"]; } }

        /// <summary>
        /// レアリティラベル　精霊
        /// </summary>
        public string R { get { return _terms["R"]; } }

        /// <summary>
        /// R(最低レア＝名称をすべて「残骸」で統一)。レアリティラベル　残留思念
        /// </summary>
        public string UC { get { return _terms["UC"]; } }

        /// <summary>
        /// "チケット"の日本語表示文言
        /// </summary>
        public string Ticket { get { return _terms["Ticket"]; } }

        /// <summary>
        /// Resource and Other sit with Ticket as category labels. Each is a bare, short key, so it
        /// must not collide with any other table entry of the same name.
        /// </summary>
        public string Resource { get { return _terms["Resource"]; } }

        /// <summary>
        /// "Other" is a very generic key. Any second use of this literal elsewhere reads the same
        /// table entry.
        /// </summary>
        public string Other { get { return _terms["Other"]; } }

        /// <summary>
        /// 指定された数量のアイテムを受け取りました
        /// </summary>
        public string PresentReceivedMessage { get { return _terms["PresentReceivedMessage"]; } }

        /// <summary>
        /// 上限値超過「の量」＝資源カード
        /// </summary>
        public string NotCardReceivedWaring { get { return _terms["NotCardReceivedWaring"]; } }

        /// <summary>
        /// 余剰資源
        /// </summary>
        public string ExcessResourceWarning { get { return _terms["ExcessResourceWarning"]; } }

        /// <summary>
        /// 保有できるカードの上限を超えています。
        /// </summary>
        public string PresentCardHolderLimitDialogComment { get { return _terms["PresentCardHolderLimitDialogComment"]; } }

        #endregion

        #region CardExpand カード拡張

        /// <summary>
        /// 「カード拡張が完了しました」
        /// </summary>
        public string PurchaseExpandCardCompleted { get { return _terms["PurchaseExpandCardCompleted"]; } }

        /// <summary>
        /// 拡張できない時（MAX999で無くなった。以前は1600）
        /// </summary>
        public string CannotExpandCard { get { return _terms["CannotExpandCard"]; } }

        /// <summary>
        /// 保有魔珠が必要量に満たない時（他人拡張時）
        /// </summary>
        public string NotEnoughCPWannaBuyCPForCardHolder { get { return _terms["NotEnoughCPWannaBuyCPForCardHolder"]; } }

        /// <summary>
        /// 保有魔珠が必要量に満たない時（自身の場合）
        /// </summary>
        public string NotEnoughCPWannaBuyCPForCardHolderSelf { get { return _terms["NotEnoughCPWannaBuyCPForCardHolderSelf"]; } }

        #endregion

        #region PictureBoxFilter

        /// <summary>
        /// 全て
        /// </summary>
        public string AllCard { get { return _terms["AllCard"]; } }

        /// <summary>
        /// レアリティでフィルタリングのリンク貼られているボタンのテキスト
        /// </summary>
        public string PictureBoxRarityFilterButton { get { return _terms["PictureBoxRarityFilterButton"]; } }

        /// <summary>
        /// レアリティでフィルタリングでフィルターされている時のテキスト
        /// </summary>
        public string PictureBoxRarityFilterText { get { return _terms["PictureBoxRarityFilterText"]; } }

        /// <summary>
        /// 属性でフィルタリングでフィルターされている時のテキスト
        /// </summary>
        public string PictureBoxElementFilterText { get { return _terms["PictureBoxElementFilterText"]; } }

        /// <summary>
        /// 配置コストでフィルタリングのリンク貼られているボタンのテキスト
        /// </summary>
        public string PictureBoxCostFilterButton { get { return _terms["PictureBoxCostFilterButton"]; } }

        /// <summary>
        ///配置コストでフィルタリングでフィルターされている時のテキスト
        /// </summary>
        public string PictureBoxCostFilterText { get { return _terms["PictureBoxCostFilterText"]; } }

        /// <summary>
        /// 配置コストでフィルタリングテキスト　フィルタリングなし
        /// </summary>
        public string PictureBoxNoFilter { get { return _terms["PictureBoxNoFilter"]; } }

        /// <summary>
        /// コラボ以外でフィルタリングテキスト
        /// </summary>
        public string PictureBoxExcludeCollaboFilter { get { return _terms["PictureBoxExcludeCollaboFilter"]; } }

        /// <summary>
        /// This has no doc comment. It is one of the PictureBox filter keys that share the
        /// "PictureBox" prefix.
        /// </summary>
        public string PictureBoxApplyFilter { get { return _terms["PictureBoxApplyFilter"]; } }

        /// <summary>
        /// フィルタしていて、0件になったテキスト
        /// </summary>
        public string PictureBoxNoResultOfFiltering { get { return _terms["PictureBoxNoResultOfFiltering"]; } }

        /// <summary>
        /// 絵札アーカイブリストの見出し
        /// </summary>
        public string PictureBoxRewardList { get { return _terms["PictureBoxRewardList"]; } }

        /// <summary>
        /// 現在表示している絵札数ラベル
        /// </summary>
        public string PictureBoxFilteredCardNumberLabel { get { return _terms["PictureBoxFilteredCardNumberLabel"]; } }

        /// <summary>
        /// 登録絵札
        /// </summary>
        public string PictureBoxRegisteredCardNumberLabel { get { return _terms["PictureBoxRegisteredCardNumberLabel"]; } }


        #endregion

        #region SkillStock

        /// <summary>
        /// スキル・アビリティ処理ダイアログでのスキルストックボタン
        /// </summary>
        public string SkillStock { get { return _terms["SkillStock"]; } }

        /// <summary>
        /// スキル・アビリティ処理ダイアログでのスキルストックボタン
        /// </summary>
        public string RunStock { get { return _terms["RunStock"]; } }

        /// <summary>
        /// スキルストック ヘッダー　“スキルストック”
        /// </summary>
        public string SkillStockTitle { get { return _terms["SkillStockTitle"]; } }

        /// <summary>
        /// スキルストック ヘッダー “カード”
        /// </summary>
        public string SkillStockCardHeading { get { return _terms["SkillStockCardHeading"]; } }

        /// <summary>
        /// スキルストック ヘッダー “スキル”
        /// </summary>
        public string SkillStockSkillHeading { get { return _terms["SkillStockSkillHeading"]; } }

        /// <summary>
        /// スキルストック ヘッダー ”0/30“
        /// </summary>
        public string StockNum { get { return _terms["StockNum"]; } }

        /// <summary>
        /// スキルストック 一覧上部の説明
        /// </summary>
        public string SkillStockNotice { get { return _terms["SkillStockNotice"]; } }


        /// <summary>
        /// 駆け出しスキルストック
        /// </summary>
        public string RunEnchantSkillStock { get { return _terms["RunEnchantSkillStock"]; } }

        /// <summary>
        /// 駆け出しスキルストックのアイテム名
        /// </summary>
        public string EnchantSkillStockItemName { get { return _terms["EnchantSkillStockItemName"]; } }

        /// <summary>
        /// 駆け出しスキルストック説明文１
        /// </summary>
        public string EnchantSkillStockNotice { get { return _terms["EnchantSkillStockNotice"]; } }

        /// <summary>
        /// 駆け出しスキルストックを使用するか確認する文章
        /// </summary>
        public string ConfirmUseEnchantStockItem { get { return _terms["ConfirmUseEnchantStockItem"]; } }

        /// <summary>
        /// 所持数
        /// </summary>
        public string EnchantStockItemNum { get { return _terms["EnchantStockItemNum"]; } }

        /// <summary>
        /// EnchantStock and EnchantSkillStock differ only by "Skill" in the key. Mixing them up
        /// still resolves to a valid entry, just a different text.
        /// </summary>
        public string EnchantStock { get { return _terms["EnchantStock"]; } }

        /// <summary>
        /// This is a different key from EnchantStock above and from RunEnchantSkillStock. Check the
        /// literal when copying.
        /// </summary>
        public string EnchantSkillStock { get { return _terms["EnchantSkillStock"]; } }
        /// <summary>
        /// 駆け出しスキルストックのアイテム説明文
        /// </summary>
        public string EnchantStockItemDescription { get { return _terms["EnchantStockItemDescription"]; } }

        /// <summary>
        /// スキルストックに融合
        /// </summary>
        public string SkillStockUnionAdd { get { return _terms["SkillStockUnionAdd"]; } }

        /// <summary>
        /// スキルストックに追加相手に選択できない場合
        /// </summary>
        public string SkillStockCannotAddSelect { get { return _terms["SkillStockCannotAddSelect"]; } }

        /// <summary>
        /// スキルストックに融合で選択できない場合の終了メッセージ
        /// </summary>
        public string SkillStockUnionAddSelect { get { return _terms["SkillStockUnionAddSelect"]; } }

        /// <summary>
        /// This is the "can add" notice. SkillStockUnionCannotAddNotice below is its opposite, with
        /// its own key.
        /// </summary>
        public string SkillStockUnionCanAddNotice { get { return _terms["SkillStockUnionCanAddNotice"]; } }

        /// <summary>
        /// This is the "cannot add" counterpart of SkillStockUnionCanAddNotice.
        /// </summary>
        public string SkillStockUnionCannotAddNotice { get { return _terms["SkillStockUnionCannotAddNotice"]; } }

        /// <summary>
        /// スキルストック追加時スキル選択ダイアログヘッダー
        /// </summary>
        public string SkillStockOperate { get { return _terms["SkillStockOperate"]; } }

        /// <summary>
        /// スキルストックにあるスキル数
        /// </summary>
        public string SkillsInStock { get { return _terms["SkillsInStock"]; } }

        /// <summary>
        /// スキルストックにスキルがない
        /// </summary>
        public string NoSkillsInStock { get { return _terms["NoSkillsInStock"]; } }

        /// <summary>
        /// スキルストックについて
        /// </summary>
        public string SkillStockExplanation { get { return _terms["SkillStockExplanation"]; } }

        /// <summary>
        /// スキルストックリストのタイトル
        /// </summary>
        public string SkillStockListTitle { get { return _terms["SkillStockListTitle"]; } }

        /// <summary>
        /// ダイアログ : スキル説明
        /// </summary>
        public string SkillStockConfirmDialogExplanation { get { return _terms["SkillStockConfirmDialogExplanation"]; } }

        /// <summary>
        /// ダイアログ : スキルカードの入手方法、現在所持数
        /// </summary>
        public string SkillStockConfirmDialogOtherInfo { get { return _terms["SkillStockConfirmDialogOtherInfo"]; } }

        /// <summary>
        /// ダイアログ : 融合成功率
        /// </summary>
        public string SkillStockConfirmFeedback { get { return _terms["SkillStockConfirmFeedback"]; } }

        /// <summary>
        /// 融合対象は破壊力を持たないです。
        /// </summary>
        public string SkillStockWarningHasNotDestructivePower { get { return _terms["SkillStockWarningHasNotDestructivePower"]; } }

        /// <summary>
        /// 融合対象は既に同じスキルがあります
        /// </summary>
        // ダイアログエラーメッセージ[巫女たちの祈り] : 選択スキルと同じスキルを持つ召喚獣が選択済みです。
        public string SkillStockErrorSkillExist { get { return _terms["SkillStockErrorSkillExist"]; } }

        /// <summary>
        /// 選択したスキルは共存しないです
        /// </summary>
        // ダイアログエラーメッセージ [わんぱくオオカミ] 「きっちゃん」のスキルは「???」の召喚獣が対象のスキルになります。
        public string SkillStockErrorCanNotCoexist { get { return _terms["SkillStockErrorCanNotCoexist"]; } }

        /// <summary>
        /// 融合対象カードに既に被破壊属性値を持つスキル（アビリティ）が発動しています
        /// </summary>
        // ダイアログエラーメッセージ[静かなる呪い] : 選択スキルの対象となる召喚獣が、等価スキルの対象になっています。
        public string SkillStockErrorAttackSkillExist { get { return _terms["SkillStockErrorAttackSkillExist"]; } }

        /// <summary>
        /// 相性が異なるスキルです
        /// </summary>
        // ダイアログエラーメッセージ[光を請うもの]「プリム」の希少度は、設定可能なスキルと希少度が異なります。
        public string SkillStockErrorIncompatibleElement { get { return _terms["SkillStockErrorIncompatibleElement"]; } }

        /// <summary>
        /// 融合対象は破壊対象では無いのでスキルが発動しない
        /// </summary>
        public string SkillStockErrorNotDestructiveCard { get { return _terms["SkillStockErrorNotDestructiveCard"]; } }

        #endregion

        #region CenterStrifeMap

        /// <summary>
        /// 自軍の攻撃　派遣構成・確認画面 下部　情報の上
        /// </summary>
        public string Attack { get { return _terms["Attack"]; } }

        /// <summary>
        /// ○○の攻撃に対す反撃　派遣構成・確認画面 下部　情報の上
        /// </summary>
        public string AttackFrom { get { return _terms["AttackFrom"]; } }

        /// <summary>
        /// 帰還　派遣構成・確認画面 下部　情報の上
        /// </summary>
        public string Return { get { return _terms["Return"]; } }

        /// <summary>
        /// 同同盟 派遣構成・確認画面 下部　情報の上
        /// </summary>
        public string AllianceMember { get { return _terms["AllianceMember"]; } }

        /// <summary>
        /// 同隊  派遣構成・確認画面 下部　情報の上
        /// </summary>
        public string TeamMember { get { return _terms["TeamMember"]; } }

        /// <summary>
        /// 同軍  派遣構成・確認画面 下部　情報の上
        /// </summary>
        public string LegionMember { get { return _terms["LegionMember"]; } }

        /// <summary>
        /// 到着予定　派遣構成・確認画面 下部　情報の上
        /// </summary>
        public string ArrivalDispatchTime { get { return _terms["ArrivalDispatchTime"]; } }

        /// <summary>
        /// 攻略完了　派遣構成・確認画面 下部　情報の上
        /// </summary>
        public string DungeonArrivalDispatchTime { get { return _terms["DungeonArrivalDispatchTime"]; } }

        /// <summary>
        /// 自軍総合評価　派遣構成・確認画面 下部　情報の上
        /// </summary>
        public string UnitTotalCombatpower { get { return _terms["UnitTotalCombatpower"]; } }

        /// <summary>
        /// 敵軍総合評価　派遣構成・確認画面 下部　情報の上
        /// </summary>
        public string EnemyUnitTotalCombatpower { get { return _terms["EnemyUnitTotalCombatpower"]; } }

        /// <summary>
        /// 自軍総合評価 敵軍総合評価 派遣構成・確認画面 下部　情報 右の相対評価部分
        /// </summary>
        public string EnemyEvaluation { get { return _terms["EnemyEvaluation"]; } }

        /// <summary>
        /// 自軍総合破壊力　派遣構成・確認画面 下部　情報の上
        /// </summary>
        public string UnitTotalDestroy { get { return _terms["UnitTotalDestroy"]; } }

        /// <summary>
        /// 現在の名声値では支隊を新規創設できません。　派遣構成・確認画面 下部　情報の上
        /// </summary>
        public string DispatchCheckFame { get { return _terms["DispatchCheckFame"]; } }

        /// <summary>
        /// 第七研究室が未作成です。　派遣構成・確認画面 下部　情報の上
        /// </summary>
        public string HaveNotLaboratory { get { return _terms["HaveNotLaboratory"]; } }

        /// <summary>
        /// この隊のやる気は不足しています。　派遣構成・確認画面 下部　情報の上
        /// </summary>
        public string ThisUnitInsufficientMorale { get { return _terms["ThisUnitInsufficientMorale"]; } }

        /// <summary>
        /// ○○にはクエストスキルを持たないカードが含まれています。　派遣構成・確認画面 下部　情報の上
        /// </summary>
        public string AnyCardHasNotSupportSkill { get { return _terms["AnyCardHasNotSupportSkill"]; } }

        /// <summary>
        /// 交戦 派遣構成詳細での派遣ボタンのテキスト
        /// </summary>
        public string Dispatch { get { return _terms["Dispatch"]; } }

        /// <summary>
        /// 派遣構成詳細での派遣ボタンのテキスト
        /// </summary>
        public string DispatchPossible { get { return _terms["DispatchPossible"]; } }

        /// <summary>
        /// 派遣構成詳細　上陸（「上陸」を付けなくても良い様子）
        /// </summary>
        public string DispatchImpossibleAllianceVillage { get { return _terms["DispatchImpossibleAllianceVillage"]; } }

        /// <summary>
        /// 派遣構成詳細 保護
        /// </summary>
        public string DispatchImpossibleProtect { get { return _terms["DispatchImpossibleProtect"]; } }

        /// <summary>
        /// 派遣構成詳細 家族村休暇（「村」を付けなくても良い様子）
        /// </summary>
        public string DispatchImpossibleHoliday { get { return _terms["DispatchImpossibleHoliday"]; } }

        /// <summary>
        /// 派遣構成詳細 初心者（「村」を付けなくても良い様子）
        /// </summary>
        public string DispatchImpossibleBeginner { get { return _terms["DispatchImpossibleBeginner"]; } }

        /// <summary>
        /// 派遣構成詳細 deadlock（「村」を付けなくても良い様子）
        /// </summary>
        public string DispatchImpossibleAdjoin { get { return _terms["DispatchImpossibleAdjoin"]; } }

        /// <summary>
        /// 派遣構成詳細 落陽
        /// </summary>
        public string DispatchImpossibleEnemyUserFall { get { return _terms["DispatchImpossibleEnemyUserFall"]; } }

        /// <summary>
        /// 派遣構成詳細 同盟落陽、落陽村宣戦
        /// </summary>
        public string DispatchImpossibleEnemyAllianceFall { get { return _terms["DispatchImpossibleEnemyAllianceFall"]; } }

        /// <summary>
        /// 派遣構成詳細 落陽（「村の」を付けなくても良い様子）
        /// </summary>
        public string DispatchImpossibleMyUserFall { get { return _terms["DispatchImpossibleMyUserFall"]; } }

        /// <summary>
        /// 派遣構成詳細 同盟落陽、落陽村宣戦
        /// </summary>
        public string DispatchImpossibleAllianceFall { get { return _terms["DispatchImpossibleAllianceFall"]; } }

        /// <summary>
        /// 名声戦派遣構成詳細
        /// </summary>
        public string WarDispatchImpossibleOwnSideFall { get { return _terms["WarDispatchImpossibleOwnSideFall"]; } }

        /// <summary>
        /// 同じ同盟の村への派遣に対する確認文
        /// </summary>
        public string DispatchFriendlyAllianceConfirmation { get { return _terms["DispatchFriendlyAllianceConfirmation"]; } }

        /// <summary>
        /// 対象の隊が、この作戦へ派遣中です。
        /// </summary>
        public string UnitIsDispatching { get { return _terms["UnitIsDispatching"]; } }

        /// <summary>
        /// 帰還中 編成中隊横に表示されるタグ
        /// </summary>
        public string UnitIsReturning { get { return _terms["UnitIsReturning"]; } }

        /// <summary>
        /// クールタイム中 編成中隊横に表示されるタグ
        /// </summary>
        public string UnitIsCoolingtime { get { return _terms["UnitIsCoolingtime"]; } }

        /// <summary>
        /// 非活動 派遣構成上画面上部の表示名
        /// </summary>
        public string UnitCannotSet { get { return _terms["UnitCannotSet"]; } }

        /// <summary>
        /// 今すぐ帰還 「編成中隊」の横のボタンのテキスト
        /// </summary>
        public string ReturnTroopsNow { get { return _terms["ReturnTroopsNow"]; } }

        /// <summary>
        /// 「出撃しますか？」 出撃ボタン押下確認ダイアログメッセージ
        /// </summary>
        public string SortieConfirmation { get { return _terms["SortieConfirmation"]; } }

        /// <summary>
        /// 「出撃を継続しますか？」 出撃継続ダイアログメッセージ
        /// </summary>
        public string SortieContinueConfirmation { get { return _terms["SortieContinueConfirmation"]; } }

        /// <summary>
        /// 派遣構成・確認画面 派遣編成隊来ているか　または　編集ボタンを押したとき出るダイアログ 「出撃編成 ００隊　派遣構成入れ替えのご確認」 という文章内の 隊部分
        /// </summary>
        public string Unit { get { return _terms["Unit"]; } }

        /// <summary>
        /// 派遣構成・確認画面 派遣編成隊来ているか　または　編集ボタンを押したとき出るダイアログ 「出撃編成 ００隊　派遣構成入れ替えのご確認」 という文章内の　入れ替え　部分
        /// </summary>
        public string UnitSwitching { get { return _terms["UnitSwitching"]; } }

        /// <summary>
        /// 派遣構成・確認画面 派遣編成隊来ているか　または　編集ボタンを押したとき出るダイアログ 「出撃編成 ００隊　派遣構成入れ替えのご確認」 という文章内の確認部分
        /// </summary>
        public string DispatchTroopsStatus { get { return _terms["DispatchTroopsStatus"]; } }

        /// <summary>
        /// 派遣構成・確認画面 派遣編成隊来ているか　または　編集ボタンを押したとき出るダイアログ 「目的地に派遣する部隊を選択して下さい。」という文章内の　目的地部分
        /// </summary>
        public string DispatchTarget { get { return _terms["DispatchTarget"]; } }

        /// <summary>
        /// 配置設定の変更に失敗
        /// </summary>
        public string CannotSetDeckDuetoDispatchOrProduction { get { return _terms["CannotSetDeckDuetoDispatchOrProduction"]; } }

        /// <summary>
        /// 派遣構成・確認画面 派遣編成隊来ているか　または　編集ボタンを押したおときにd出るダイアログ 「配置中隊とその他の配置対象外隊」部分
        /// </summary>
        public string AssignedTroops { get { return _terms["AssignedTroops"]; } }

        /// <summary>
        /// 派遣構成・確認画面 派遣編成隊来ているか　または　編集ボタンを押したおときにd出るダイアログ 「配置中隊とその他の配置対象外隊」部分
        /// </summary>
        public string UnorganizedTroops { get { return _terms["UnorganizedTroops"]; } }

        /// <summary>
        /// 派遣構成・確認画面 派遣編成隊来ているか　または　編集ボタンを押してダイアログが出た時の 編成 文言部分
        /// </summary>
        public string UnitEdit { get { return _terms["UnitEdit"]; } }

        /// <summary>
        /// 派遣構成・確認画面 派遣編成隊来ているか　または　編集ボタンを押してダイアログが出た時の 支援 文言部分
        /// </summary>
        public string ChangeUnitRoleToSupport { get { return _terms["ChangeUnitRoleToSupport"]; } }

        /// <summary>
        /// 派遣構成・確認画面 派遣編成隊来ているか　または　編集ボタンを押してダイアログが出た時の 攻撃 文言部分
        /// </summary>
        public string ChangeUnitRoleToAttack { get { return _terms["ChangeUnitRoleToAttack"]; } }

        /// <summary>
        /// 要請 派遣構成・確認画面　要請支援リストの隊の空欄
        /// </summary>
        public string Servant { get { return _terms["Servant"]; } }

        /// <summary>
        /// 空き 派遣構成・確認画面　要請支援リストの隊の空欄　個数（◯/5など）
        /// </summary>
        public string EmptyUnit { get { return _terms["EmptyUnit"]; } }

        /// <summary>
        /// 支援空き数間でのテキスト（赤く部分部分）
        /// </summary>
        public string EmptySupport { get { return _terms["EmptySupport"]; } }

        /// <summary>
        /// 自分自身の村に派遣しようとしたときのメッセージ
        /// </summary>
        public string DispatchOwnVillageWarning { get { return _terms["DispatchOwnVillageWarning"]; } }

        /// <summary>
        /// 開始時間まで10分未満の部隊を帰還できませんというメッセージ（次軍行動）
        /// </summary>
        public string CannotCancelDispatchOnTimeLimit { get { return _terms["CannotCancelDispatchOnTimeLimit"]; } }

        /// <summary>
        /// 開始時間まで10分未満の部隊を帰還できませんというメッセージ（名声戦）
        /// </summary>
        public string WarCannotCancelDispatchOnTimeLimit { get { return _terms["WarCannotCancelDispatchOnTimeLimit"]; } }

        /// <summary>
        /// This is a generic error text for operating skills, read with the same literal-key lookup
        /// as the rest.
        /// </summary>
        public string OperateSkillErrorMessage { get { return _terms["OperateSkillErrorMessage"]; } }

        /// <summary>
        /// 移植で必要なSP量が不足しています。
        /// </summary>
        public string NotEnoughSPForDeleteSkill { get { return _terms["NotEnoughSPForDeleteSkill"]; } }

        /// <summary>
        /// 初心者魔珠生産KI時間XX年XX月XX日　XX時まで
        /// </summary>
        public string BeginnerBoostLimitDate { get { return _terms["BeginnerBoostLimitDate"]; } }

        /// <summary>
        /// 拡張取皿カード背面サーバーアクセスのメッセージ
        /// </summary>
        public string BeginnerBoostMessage { get { return _terms["BeginnerBoostMessage"]; } }

        /// <summary>
        /// 保護残り時間
        /// </summary>
        public string RemainingProtectTime { get { return _terms["RemainingProtectTime"]; } }

        /// <summary>
        /// This is a separate key from RemainingProtectTime above. One covers the remaining time
        /// and this one the finishing state.
        /// </summary>
        public string FinishingProtectTime { get { return _terms["FinishingProtectTime"]; } }

        /// <summary>
        /// 時間表記　11:08
        /// </summary>
        public string BattleQueueToChatDateFormat { get { return _terms["BattleQueueToChatDateFormat"]; } }

        /// <summary>
        /// 報告文　'%1の%2.%3が%4の%5%6に^%7%8中隊で~^攻撃、%9が防衛しました。'
        /// </summary>
        public string BattleQueueToChatMessageFormat { get { return _terms["BattleQueueToChatMessageFormat"]; } }

        /// <summary>
        /// この隊は稼働できません
        /// </summary>
        public string WarThisUnitInsufficientMorale { get { return _terms["WarThisUnitInsufficientMorale"]; } }

        /// <summary>
        /// この作戦からは相手軍の領土へ派遣する事が出来ません。
        /// </summary>
        public string WarNotDispatchTheirTerritory { get { return _terms["WarNotDispatchTheirTerritory"]; } }

        /// <summary>
        ///  この争乱からは相手軍の領土へ派遣する事が出来ません。
        /// </summary>
        public string StrifeNotDispatchTheirTerritory { get { return _terms["StrifeNotDispatchTheirTerritory"]; } }

        /// <summary>
        /// 派遣構成詳細でのダイアログどきの警告文
        /// </summary>
        public string WarUnitLockMessage { get { return _terms["WarUnitLockMessage"]; } }

        #endregion

        #region 拠点支配

        /// <summary>
        /// 依頼所
        /// </summary>
        public string BaseCaptureTitle { get { return _terms["BaseCaptureTitle"]; } }

        /// <summary>
        /// 討伐依頼拠点一覧
        /// </summary>
        public string BaseCaptureSubTitle { get { return _terms["BaseCaptureSubTitle"]; } }

        /// <summary>
        /// 討伐リスト　見出し
        /// </summary>
        public string BaseCaptureListHeaderLabel { get { return _terms["BaseCaptureListHeaderLabel"]; } }

        /// <summary>
        /// 村の表示　絵札登録数
        /// </summary>
        public string BaseCaptureListRegisterLabel { get { return _terms["BaseCaptureListRegisterLabel"]; } }

        /// <summary>
        /// 残り時間
        /// </summary>
        public string BaseCaptureListColumnStateLabel { get { return _terms["BaseCaptureListColumnStateLabel"]; } }

        /// <summary>
        /// 状態（派遣済み or 未派遣)
        /// </summary>
        public string BaseCaptureListColumnNameLabel { get { return _terms["BaseCaptureListColumnNameLabel"]; } }

        /// <summary>
        /// 場所
        /// </summary>
        public string BaseCaptureListColumnPosLabel { get { return _terms["BaseCaptureListColumnPosLabel"]; } }

        /// <summary>
        /// 到着数
        /// </summary>
        public string BaseCaptureListColumnArrivalNumLabel { get { return _terms["BaseCaptureListColumnArrivalNumLabel"]; } }

        /// <summary>
        /// 貢献度
        /// </summary>
        public string BaseCaptureListColumnDispatchNumLabel { get { return _terms["BaseCaptureListColumnDispatchNumLabel"]; } }

        /// <summary>
        /// 支配到着日時
        /// </summary>
        public string BaseCaptureListColumnDateLabel { get { return _terms["BaseCaptureListColumnDateLabel"]; } }

        /// <summary>
        /// 次軍行動リストへ切り替えボタン文言
        /// </summary>
        public string BaseCaptureListSwitchQueueButtonText { get { return _terms["BaseCaptureListSwitchQueueButtonText"]; } }

        /// <summary>
        /// フィルター変更ドロップダウンメニュー　すべて
        /// </summary>
        public string BaseCaptureFilterShowAll { get { return _terms["BaseCaptureFilterShowAll"]; } }

        /// <summary>
        /// フィルター変更ドロップダウンメニュー　派遣済み
        /// </summary>
        public string BaseCaptureFilterAlreadyDispatch { get { return _terms["BaseCaptureFilterAlreadyDispatch"]; } }

        /// <summary>
        /// フィルター変更ドロップダウンメニュー　未派遣
        /// </summary>
        public string BaseCaptureFilterNoDispatch { get { return _terms["BaseCaptureFilterNoDispatch"]; } }

        /// <summary>
        /// 到着数の下の貢献度ラベル
        /// </summary>
        public string BaseCaptureContributionLabel { get { return _terms["BaseCaptureContributionLabel"]; } }

        /// <summary>
        /// 討伐の依頼詳細　「耐久力」 ラベル
        /// </summary>
        public string BaseCaptureStayingPowerLabel { get { return _terms["BaseCaptureStayingPowerLabel"]; } }

        /// <summary>
        /// 討伐の依頼詳細　「アクセス中部隊総合破壊力」 ラベル
        /// </summary>
        public string BaseCaptureTotalDestroyPowerLabel { get { return _terms["BaseCaptureTotalDestroyPowerLabel"]; } }

        /// <summary>
        /// 金城湯池の依頼詳細　「拠点復活時刻」 ラベル
        /// </summary>
        public string BaseCaptureNpcRevivalTimeLabel { get { return _terms["BaseCaptureNpcRevivalTimeLabel"]; } }

        /// <summary>
        /// 討伐リストが空の時
        /// </summary>
        public string BaseCaptureNoRegistration { get { return _terms["BaseCaptureNoRegistration"]; } }

        /// <summary>
        /// 支配依頼一覧で依頼詳細を出みかけた時に部隊未派遣の時
        /// </summary>
        public string BaseCaptureNoDispatchUnitMessage { get { return _terms["BaseCaptureNoDispatchUnitMessage"]; } }

        /// <summary>
        /// 御庭番の削除依頼時に出る確認メッセージ
        /// </summary>
        public string BaseCaptureDeleteConfirmation { get { return _terms["BaseCaptureDeleteConfirmation"]; } }

        /// <summary>
        /// The button labels here are separate keys from the dialog messages that follow.
        /// </summary>
        public string BaseCaptureRegistButtonLabel { get { return _terms["BaseCaptureRegistButtonLabel"]; } }

        /// <summary>
        /// This is the information-button counterpart of BaseCaptureRegistButtonLabel. Note that
        /// the key spells "Regist", not "Register".
        /// </summary>
        public string BaseCaptureInformationButtonLabel { get { return _terms["BaseCaptureInformationButtonLabel"]; } }

        /// <summary>
        /// 依頼詳細画面で反乱があった時に出るメッセージ
        /// </summary>
        public string BaseCaptureRegistrationDialogMessage { get { return _terms["BaseCaptureRegistrationDialogMessage"]; } }

        /// <summary>
        /// 依頼詳細画面で反乱があった時に出るメッセージ
        /// </summary>
        public string BaseCaptureRegistrationFinishedDialogMessage { get { return _terms["BaseCaptureRegistrationFinishedDialogMessage"]; } }

        /// <summary>
        /// 依頼詳細　支配到着時刻ラベル
        /// </summary>
        public string BaseCaptureArrivalTimeLabel { get { return _terms["BaseCaptureArrivalTimeLabel"]; } }

        /// <summary>
        /// 依頼詳細　支配到着時刻テキスト
        /// </summary>
        public string BaseCaptureArrivalTime { get { return _terms["BaseCaptureArrivalTime"]; } }

        /// <summary>
        /// 依頼詳細　「破壊力」
        /// </summary>
        public string BaseCaptureDestroyPowerLabel { get { return _terms["BaseCaptureDestroyPowerLabel"]; } }

        /// <summary>
        /// 依頼詳細　「累計破壊力」
        /// </summary>
        public string BaseCaptureAccumulativeDestroyPowerLabel { get { return _terms["BaseCaptureAccumulativeDestroyPowerLabel"]; } }

        /// <summary>
        /// 依頼詳細　「村概要」
        /// </summary>
        public string BaseCaptureVillageInfoLabel { get { return _terms["BaseCaptureVillageInfoLabel"]; } }

        /// <summary>
        /// 金城湯池リストの名前見た目ラベル
        /// </summary>
        public string BaseCaptureNPCNameLabel { get { return _terms["BaseCaptureNPCNameLabel"]; } }

        /// <summary>
        /// 討伐依頼拠点一覧（金城湯池）の配置隊総合破壊力
        /// </summary>
        public string BaseCaptureUnitCombatPower { get { return _terms["BaseCaptureUnitCombatPower"]; } }

        /// <summary>
        /// 拠点詳細画面先頭にラベルとして付けるテキスト
        /// </summary>
        public string BaseCaptureDetailTitle { get { return _terms["BaseCaptureDetailTitle"]; } }

        /// <summary>
        /// 金城湯池　残り時間テキスト
        /// </summary>
        public string BaseCaptureStateNpcStaying { get { return _terms["BaseCaptureStateNpcStaying"]; } }

        /// <summary>
        /// 名声遠征防衛施設依頼　残り時間テキスト
        /// </summary>
        public string BaseCaptureStateDestroying { get { return _terms["BaseCaptureStateDestroying"]; } }

        /// <summary>
        /// 名声遠征適正施設依頼　時間テキスト
        /// </summary>
        public string BaseCaptureHideStatus { get { return _terms["BaseCaptureHideStatus"]; } }

        /// <summary>
        /// 討伐依頼拠点一覧での派遣、強奪、占領通知　金城湯池
        /// </summary>
        public string BaseCaptureNotificationNpcExclusion { get { return _terms["BaseCaptureNotificationNpcExclusion"]; } }

        /// <summary>
        /// 討伐依頼拠点一覧での派遣、強奪、占領通知（金城湯池再占領）
        /// </summary>
        public string BaseCaptureNotificationNpcRevival { get { return _terms["BaseCaptureNotificationNpcRevival"]; } }

        /// <summary>
        /// 討伐依頼拠点一覧での派遣、強奪、占領通知　拠点に対する　〜破壊された
        /// </summary>
        public string BaseCaptureNotificationDestroyed { get { return _terms["BaseCaptureNotificationDestroyed"]; } }

        /// <summary>
        /// 派遣済みと未派遣フィルタリング時に0件だった際
        /// </summary>
        public string BaseCaptureTargetFilterEmptyMessage { get { return _terms["BaseCaptureTargetFilterEmptyMessage"]; } }

        /// <summary>
        /// 拠点派遣対象と登録【手動】評価値
        /// </summary>
        public string BaseCaptureRegisterdTargetMessage { get { return _terms["BaseCaptureRegisterdTargetMessage"]; } }

        /// <summary>
        /// 拠占領済みの拠点の場合
        /// </summary>
        public string BaseCaptureUnRegisterdTargetMessage { get { return _terms["BaseCaptureUnRegisterdTargetMessage"]; } }

        /// <summary>
        /// 拠点略奪条件を達成して拠点を占領した場合
        /// </summary>
        public string BaseCaptureReadyForDestroyMessage { get { return _terms["BaseCaptureReadyForDestroyMessage"]; } }

        /// <summary>
        /// This has no doc comment. It is a separate key from BaseCaptureReadyForDestroyMessage
        /// above.
        /// </summary>
        public string BaseCaptureNotEnoughDestroyContributionMessage { get { return _terms["BaseCaptureNotEnoughDestroyContributionMessage"]; } }

        /// <summary>
        ///  討伐依頼拠点一覧　「累計」0/30
        ///  作戦結果
        /// </summary>
        public string BaseCaptureTotalDestroyMessage { get { return _terms["BaseCaptureTotalDestroyMessage"]; } }

        /// <summary>
        /// 討伐依頼拠点一覧 　「貢献」0/30
        /// </summary>
        public string BaseCaptureContributionNeedDestroyMessage { get { return _terms["BaseCaptureContributionNeedDestroyMessage"]; } }

        /// <summary>
        /// 領土から要約されたときの 依頼人 この拠点への依頼は、同盟に依頼した
        /// </summary>
        public string AlliancePostNotificationRemovingTerritory { get { return _terms["AlliancePostNotificationRemovingTerritory"]; } }

        /// <summary>
        /// 領土から要約された時の履歴内容 依頼者 同盟　首脳会議閉会
        /// </summary>
        public string AlliancePostNotificationRemovedTerritory { get { return _terms["AlliancePostNotificationRemovedTerritory"]; } }

        /// <summary>
        /// 自動で解除された時の履歴内容  依頼者 同盟は課題を破棄
        /// </summary>
        public string AlliancePostNotificationCanceledTerritory { get { return _terms["AlliancePostNotificationCanceledTerritory"]; } }

        /// <summary>
        /// 不可侵圏から解除されたときの軍の依頼履歴　依頼人　（村名）要約
        /// </summary>
        public string LegionPostNotificationRemovingVillage { get { return _terms["LegionPostNotificationRemovingVillage"]; } }

        /// <summary>
        /// 作戦結果の拠点支配依頼から出るリンク
        /// </summary>
        public string MailScene { get { return _terms["MailScene"]; } }

        /// <summary>
        /// The six Evaluation keys form one graded set, from unknown to very tough. A caller
        /// mapping a rating onto them needs every entry present in the table.
        /// </summary>
        public string EvaluationUnknown { get { return _terms["EvaluationUnknown"]; } }

        /// <summary>
        /// This is the lowest graded rating text after EvaluationUnknown.
        /// </summary>
        public string EvaluationTooWeak { get { return _terms["EvaluationTooWeak"]; } }

        /// <summary>
        /// This is one step above EvaluationTooWeak.
        /// </summary>
        public string EvaluationWeak { get { return _terms["EvaluationWeak"]; } }

        /// <summary>
        /// This is the middle of the graded set.
        /// </summary>
        public string EvaluationEvenMatch { get { return _terms["EvaluationEvenMatch"]; } }

        /// <summary>
        /// This is one step above EvaluationEvenMatch.
        /// </summary>
        public string EvaluationTough { get { return _terms["EvaluationTough"]; } }

        /// <summary>
        /// This is the top of the graded set.
        /// </summary>
        public string EvaluationVeryTough { get { return _terms["EvaluationVeryTough"]; } }

        #endregion

        #region Servant

        /// <summary>
        /// The Servant region texts are plain labels read by literal key, in the same way as
        /// everything else in this class.
        /// </summary>
        public string ProduceServant { get { return _terms["ProduceServant"]; } }

        /// <summary>
        /// This is the cancel label that pairs with ProduceServant.
        /// </summary>
        public string CancelProduction { get { return _terms["CancelProduction"]; } }

        /// <summary>
        /// InProductionAmount and ProductionServants are separate keys. Check which one a screen
        /// expects.
        /// </summary>
        public string InProductionAmount { get { return _terms["InProductionAmount"]; } }

        /// <summary>
        /// This is one of the three counts, alongside ProductionServants and TotalServants, each
        /// with its own key.
        /// </summary>
        public string CurrentServants { get { return _terms["CurrentServants"]; } }

        /// <summary>
        /// This is the in-production count label, separate from InProductionAmount.
        /// </summary>
        public string ProductionServants { get { return _terms["ProductionServants"]; } }

        /// <summary>
        /// This is the total label that goes with CurrentServants and ProductionServants.
        /// </summary>
        public string TotalServants { get { return _terms["TotalServants"]; } }

        /// <summary>
        /// RequiredMana and CurrentMana are a pair of separate keys, shown together on the
        /// production screen.
        /// </summary>
        public string RequiredMana { get { return _terms["RequiredMana"]; } }

        /// <summary>
        /// This is the held-amount counterpart of RequiredMana.
        /// </summary>
        public string CurrentMana { get { return _terms["CurrentMana"]; } }

        #endregion
    }
}
