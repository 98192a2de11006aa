/*
 * Renders one dungeon card in the dungeon list and drives its buttons. A controller calls
 * Initialize once, then one of the SetData overloads fills the card for either a regular Dungeon
 * or an AreaDungeon. Both overloads go through SetDataInternal, which sizes the card from the list
 * count, starts an asynchronous texture load and ends by calling UpdateHuntLabelAndButton. That
 * method is also re-run on each queue update once data is set, and it decides the grey-out cover,
 * whether the shared button hunts or cancels, and the hunting-time row. The per-dungeon choice
 * between remaining time and completion time is kept in PlayerPrefs, and a coroutine redraws the
 * time once a second while a hunt is queued.
 */
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The two overrides below hook OnQueueUpdated into the model's queue Updated event, and Initialize
/// hands the current model to SetGame.
/// </summary>
public class DungeonItemView : Solleren.TSS.Infrastructure.GameEventDrivenBehavior
{
    // ダンジョンのクエスト表示用定数
    private const int defaultDungeonNameCharacterSize = 18;
    private const string normalDungeonNameColorTag = "[#FFFFFF]";   // 通常ダンジョンのクエスト名の色
    private const string campaignDungeonNameColorTag = "[#FDFF5F]"; // キャンペーンダンジョンのクエスト名の色

    // 討伐完了時間表示の設定キー
    private const string KeyDungeonDisplayingTimeType = "KeyDungeonDisplayingTimeType";

    // ダンジョン情報
    [SerializeField] private EZGUI.SpriteText dungeonName;

    // 討伐ゲージ用ラベル
    [SerializeField] private EZGUI.SpriteText huntRateLabel;
    [SerializeField] private EZGUI.SpriteText huntRate;
    [SerializeField] private UIProgressBar huntGauge;
    [SerializeField] private EZGUI.SimpleSprite dungeonImage;  // 背景画像
   
    // 討伐ボタン
    [SerializeField] private EZGUI.UIButton huntButton;

    // 討伐完了時間表示切替ボタン
    [SerializeField] private EZGUI.UIButton switchDisplayingTimeTypeButton;

    // イベントダンジョン報酬ボタン
    [SerializeField] private EZGUI.UIButton rewardButton;

    // クエストの種類
    [SerializeField] private UnityEngine.GameObject loadingIconPrefab;          // ローディングアイコン
    [SerializeField] private EZGUI.SimpleSprite dungeonTypeIcon;       // でんじろドングリ等の種類アイコン
    [SerializeField] private EZGUI.SpriteText campaignMessage;       // 期間限定情報
    [SerializeField] private EZGUI.UISlicedSprite background;  // 背景

    [SerializeField] private UnityEngine.GameObject huntingTime;     // 討伐中情報
    [SerializeField] private UISlicedSprite coverScreenForDisabled;         // グレーアウト用カバースクリーン
    [SerializeField] private EZGUI.SpriteText coverScreenMessageForDisabled;  // グレーアウト用カバースクリーンのメッセージ

    /// <summary>
    /// The data last passed to SetDataInternal. It is null until SetData runs, which OnQueueUpdated
    /// checks for, but IsCampaignDungeon, CountdownHuntingTime and OnRewardButton read it without a
    /// check.
    /// </summary>
    private IDungeonData _dungeon;
    /// <summary>
    /// Picks which reward page OnRewardButton opens.
    /// </summary>
    private bool isAreaDungeon;
    /// <summary>
    /// Created on the first texture load and reused for every later load on this card.
    /// </summary>
    private UnityEngine.Material dungeonImageMaterial;
    private DungeonController controller;
    /// <summary>
    /// Spinner created on the first SetDataInternal call and reused when the card is filled again.
    /// </summary>
    private GameObject loadingIcon;

    public bool IsCampaignDungeon
    {
        // A non-empty CampaignExpiredDate marks a campaign dungeon. SetDataInternal uses the same
        // test to choose the campaign colour, icon and reward button.
        get { return !string.IsNullOrEmpty(_dungeon.CampaignExpiredDate); }
    }

    protected override void SubscribeModel(GameModel.ChildModels model)
    {
        // Each change to the queue refreshes this card's button, cover and hunting time.
        model.Dungeon.Queues.Updated += this.OnQueueUpdated;
    }

    protected override void UnsubscribeModel(GameModel.ChildModels model)
    {
        model.Dungeon.Queues.Updated -= this.OnQueueUpdated;
    }

    /// <summary>
    /// Call this before SetData, because OnHuntButton needs controller. The reward button's handler
    /// is wired once here, not on each SetData.
    /// </summary>
    public void Initialize (DungeonController controller)
    {
        this.controller = controller;

        rewardButton.Text = TermDefinition.Instance.CompleteReward;
        rewardButton.SetInputDelegate(this.OnRewardButton);

        // ゲームモデル取得
        this.SetGame(GameModel.Current);
    }

    /// <summary>
    /// 「討伐」ボタンがタップされた際の処理
    /// </summary>
    private void OnHuntButton (ref EZGUI.POINTER_INFO ptr)
    {
        // タップアップの時のみ処理を行う
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP) {
            return;
        }

        // The dungeon comes from the tapped button's data, which SetDataInternal sets to the
        // card's IDungeonData, not from _dungeon.
        var targetObject = ptr.targetObj as IEZDragDrop;

        // 通常ダンジョンの場合
        var dungeon = targetObject.Data as Dungeon;
        if (dungeon != null)
        {
            controller.ShowHuntPanel (dungeon);
            return;
        }

        // エリアダンジョンの場合
        var areaDungeon = targetObject.Data as AreaDungeon;
        if (areaDungeon != null)
        {
            // Area dungeons open their own scene instead of the hunt panel. The selection is
            // stored in the model before the scene change.
            GameModel.Current.Dungeon.SelectAreaDungeon(areaDungeon.DungeonId);
            GameModel.Current.SceneChanger.Change("AreaDungeon");
            return;
        }
    }

    /// <summary>
    /// 「討伐キャンセル」ボタンがタップされた際の処理
    /// </summary>
    private void OnCancelHuntButton (ref EZGUI.POINTER_INFO ptr)
    {
        // タップアップの時のみ処理を行う
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP) {
            return;
        }

        // 通常ダンジョンのみキャンセル可能
        var dungeon = _dungeon as Dungeon;
        // Area dungeons cannot be cancelled from this card, so the tap is ignored.
        if (dungeon == null)
        {
            return;
        }

        // The model is told to cancel only if the player accepts the dialog.
        GameModel.Current.Dialog.ShowAcceptDeclineDialog (
            string.Format (TermDefinition.Instance.WantToCancelHunt, _dungeon.DungeonName),
            () => {
                // モデルに「討伐キャンセル」を伝える
                GameModel.Current.Dungeon.CancelQueueDungeon (dungeon);
            }
        );
    }

    /// <summary>
    /// 討伐ボタンの押下可否を設定
    /// </summary>
    public void SetHuntButtonEnable (bool state)
    {
        // [討伐]ボタンの初期化
        huntButton.Text = TermDefinition.Instance.Hunt;
        // The input delegate is replaced on every call, so whichever of this and
        // SetCancelHuntButtonEnable ran last decides what a tap on huntButton does.
        huntButton.SetInputDelegate(this.OnHuntButton);
        huntButton.controlIsEnabled = state;
    }

    /// <summary>
    /// 討伐キャンセルボタンの押下可否を設定
    /// </summary>
    public void SetCancelHuntButtonEnable (bool state)
    {
        // [討伐キャンセル]ボタンの初期化
        huntButton.Text = TermDefinition.Instance.CancelHunt;
        // This uses the same huntButton as the hunt action. For a queued dungeon,
        // UpdateHuntLabelAndButton calls this after SetHuntButtonEnable, so the cancel label and
        // handler win.
        huntButton.SetInputDelegate(this.OnCancelHuntButton);
        huntButton.controlIsEnabled = state;
    }

    /// <summary>
    /// The event's type and items are ignored, and the whole card is recomputed from the model.
    /// </summary>
    private void OnQueueUpdated(QueueUpdateType type, IEnumerable<QueueDungeon> items)
    {
        if (_dungeon == null)
        {
            return;
        }

        // ダンジョン討伐ボタンの押下可否を更新する
        UpdateHuntLabelAndButton(_dungeon);
    }

    /// <summary>
    /// The parameter shadows the _dungeon field, so a caller can pass the dungeon being set. For a
    /// regular dungeon, the cover shows while any area dungeon is queued, and the hunt button is
    /// enabled only when HasAnyDungeonQueue is false. For example, if another dungeon is queued and
    /// this one is not, the hunt button shows disabled and the time row is hidden.
    /// </summary>
    private void UpdateHuntLabelAndButton(IDungeonData _dungeon)
    {
        if (_dungeon is AreaDungeon)
        {
            UpdateAreaDungeonHuntLabelAndButton();
            return;
        }

        // 編成中のダンジョンがあるか
        if (GameModel.Current.Dungeon.HasAnyAreaDungeonQueue == true)
        {
            // エリアダンジョン編成中はカバースクリーンを表示
            Utility.SetActiveSelf(coverScreenForDisabled.gameObject, true);
        }
        else
        {
            // カバースクリーンは非表示
            Utility.SetActiveSelf(coverScreenForDisabled.gameObject, false);
        }

        // 討伐ボタンのセット
        SetHuntButtonEnable(!GameModel.Current.Dungeon.HasAnyDungeonQueue);

        // このダンジョンを討伐していれば討伐中情報を表示
        var queue = GameModel.Current.Dungeon.GetQueueByDungeonId(_dungeon.DungeonId);
        if (queue != null)
        {
            // 討伐キャンセルボタンのセット
            SetCancelHuntButtonEnable(true);

            // 討伐完了時間をセットする
            SetHuntingTime(queue);
        }
        else
        {
            // 討伐完了時間表示切替ボタン
            SetHuntingTime(null);

        }
    }

    /// <summary>
    /// The opposite rule for area dungeons: the cover shows while HasAnyDungeonQueue is true. The
    /// hunt button is always enabled, and no cancel or hunting time is shown.
    /// </summary>
    private void UpdateAreaDungeonHuntLabelAndButton()
    {
        // 編成中のダンジョンがあるか
        if (GameModel.Current.Dungeon.HasAnyDungeonQueue)
        {
            // ダンジョン編成中はカバースクリーンを表示
            Utility.SetActiveSelf(coverScreenForDisabled.gameObject, true);
        }
        else
        {
            // カバースクリーンは非表示
            Utility.SetActiveSelf(coverScreenForDisabled.gameObject, false);
        }

        // 討伐ボタンのセット
        SetHuntButtonEnable(true);

        // 討伐完了時間表示切替ボタン
        SetHuntingTime(null);

    }

    /// <summary>
    /// ダンジョン情報の設定
    /// </summary>
    public void SetData (Dungeon dungeon, int count)
    {
        // Layout and queue state are set first, then the hunt-rate row is shown, which only
        // regular dungeons have.
        SetDataInternal(dungeon, count);
        ActivateHuntRates(true);

        this.huntRateLabel.Text = TermDefinition.Instance.HuntRate;
        this.huntRate.Text      = dungeon.HuntRate + "%";
        // HuntRate is a percentage scaled by 0.01, so a rate of 75 sets the gauge to 0.75.
        this.huntGauge.Value    = (float)dungeon.HuntRate * 0.01f;

        this.coverScreenMessageForDisabled.Text = TermDefinition.Instance.MessageForDisabledDungeon;
        this.coverScreenMessageForDisabled.gameObject.transform.localPosition = new Vector3(-73.5f, 7, -2);
    }

    /// <summary>
    /// エリアダンジョン情報の設定
    /// </summary>
    public void SetData (AreaDungeon dungeon, int count)
    {
        SetDataInternal(dungeon, count);
        // Area dungeons have no hunt rate, so the label, value and gauge are all hidden.
        ActivateHuntRates(false);

        this.coverScreenMessageForDisabled.Text = TermDefinition.Instance.MessageForDisabledAreaDungeon;
        this.coverScreenMessageForDisabled.gameObject.transform.localPosition = new Vector3(-69.5f, 7, -2);
    }

    private void ActivateHuntRates(bool activates)
    {
        Utility.SetActiveSelf(huntRateLabel.gameObject, activates);
        Utility.SetActiveSelf(huntRate.gameObject, activates);
        Utility.SetActiveSelf(huntGauge.gameObject, activates);
    }

    /// <summary>
    /// count selects one of two widths. At 3 or more, the background and cover are 156 wide;
    /// otherwise they are 204. The cover's BoxCollider width is kept equal to its visual width.
    /// baseWidth then sets the image clip to ±baseWidth/2 horizontally and ±66 around the image's
    /// current y. For example, with count 2, baseWidth is 196, so the clip spans x from -98 to 98.
    /// </summary>
    private void SetDataInternal(IDungeonData dungeon, int count)
    {
        _dungeon = dungeon;

        // 討伐ボタンにダンジョン情報の持ち回し
        this.huntButton.data = dungeon;

        // エリアダンジョンかどうか
        this.isAreaDungeon = dungeon is AreaDungeon;
        
        // サムネールのクリッピング処理
        var isEven = count >= 3;

        var baseWidth = 150.0f;

        var originalPosition = dungeonImage.transform.localPosition;
        var convertY = originalPosition.y;

        var huntingTimeSimpleSprite = huntingTime.GetComponent<SimpleSprite>();

        // ダンジョンの個数が3以上の場合
        if (isEven)
        {
            // 背景の横幅を変更(枚数が3以上だと2行表示になる)
            this.background.width = 156;
            this.coverScreenForDisabled.width = 156;

            // カバースクリーンの当たり判定の幅の変更
            var collider = coverScreenForDisabled.GetComponent<BoxCollider>();
            collider.size = new Vector3(156, collider.size.y, collider.size.z);

            baseWidth = 150;
            huntingTimeSimpleSprite.SetSize(150, 48);
        }
        else
        {
            // 背景の横幅を変更
            this.background.width = 204;
            this.coverScreenForDisabled.width = 204;

            // カバースクリーンの当たり判定の幅の変更
            var collider = coverScreenForDisabled.GetComponent<BoxCollider>();
            collider.size = new Vector3(204, collider.size.y, collider.size.z);

            baseWidth = 196;
            huntingTimeSimpleSprite.SetSize(196, 48);
        }

        // 画像の表示量を変更（無効化時のダンジョンリスト表示用の応急処置）
        dungeonImage.ClippingRect = new Rect3D(
            new Vector3(-baseWidth / 2, 66 + convertY),  // TopLeft
            new Vector3(baseWidth / 2, 66 + convertY),   // TopRight
            new Vector3(-baseWidth / 2, -66 + convertY)  // BottomLeft
        );

        // ローディングアイコンの設定
        if (loadingIcon == null)
        {
            // Instantiated once, parented under dungeonImage and offset -1 on z. Later SetData
            // calls reuse it.
            loadingIcon = Instantiate(loadingIconPrefab);
            loadingIcon.transform.parent = dungeonImage.transform;
            loadingIcon.transform.localPosition = new Vector3(0, 0, -1);
        }

        var sp = loadingIcon.GetComponent<PackedSprite>();
        // The spinner is shown and animated on every call until the texture callback below stops
        // it.
        sp.Hide(false);
        sp.PlayAnim(0);

        // 背景画像の設定
        if (dungeonImageMaterial == null)
        {
            // Created only once per card, and assigned to the renderer each time a texture
            // arrives.
            var material = new Material(Shader.Find("Mobile/Unlit (Supports Lightmap)"));
            dungeonImageMaterial = material;
        }
        // The texture name is built from DungeonType formatted with d2, so a type of 7 gives
        // dungeon_07.
        var path = "dungeon_" + dungeon.DungeonType.ToString("d2");

        // The callback can run after the card is gone. Unity's overloaded this != null check then
        // skips the image update. Otherwise it sets the material and texture and resets the UVs to
        // the whole texture.
        GameModel.Current.AssetLoader.GetTexture(path, tex =>
        {
            if (this != null)
            {
                dungeonImage.GetComponent<Renderer>().material = dungeonImageMaterial;
                dungeonImage.GetComponent<Renderer>().material.mainTexture = tex;
                dungeonImage.SetUVs(new Rect(0, 0, 1, 1));
            }

            // The spinner is stopped only while it still exists, since it is destroyed with the
            // card.
            if (sp != null)
            {
                sp.StopAnim();
                sp.Hide(true);
            }
        });

        // UVの設定
        var robberyIconUv = new Rect(0.5f, 0f, 0.5f, 1f);
        // The type icon texture is split in halves: the right half is for campaign dungeons and
        // the left half for the others.
        var questIconUv   = new Rect(0f,   0f, 0.5f, 1f);

        // レイアウトの位置取得
        var adjust   = new Vector3(-38f, 59, -2);
        var adjustR  = new Vector3(38f, 59, -2);
        // adjustR2 places the time switch button at x 38 in the narrow layout, or at x 62 when
        // count is under 3. The reward button below mirrors this on the left, at -38 or -62.
        var adjustR2 = adjustR;
        if (!isEven)
        {
            adjustR2.x = 62;
        }

        // 討伐完了表示切替ボタン（表示位置調整用に先にセットアップだけ先に行う）
        switchDisplayingTimeTypeButton.transform.localPosition = adjustR2;
        // This is set up before the name layout. It already runs UpdateHuntLabelAndButton and
        // re-saves the display type once, before the final call at the end of this method.
        SetDataToSwitchDisplayingTimeTypeButton(dungeon);

        // ダンジョン名の設定
        var pos = dungeonName.transform.localPosition;

        // ダンジョン名の最大幅
        var nameMaxWidth = (background.width - 50);

        // The name may use the background width minus 50: 106 in the 156 layout and 154 in the 204
        // layout.
        var name = dungeon.DisplayName;

        // The same test as IsCampaignDungeon. The branches differ in name colour, icon half, name
        // height, campaign text and whether the reward button is shown.
        if (!string.IsNullOrEmpty(dungeon.CampaignExpiredDate))
        {
            // キャンペーン情報がある場合
            dungeonName.Text = campaignDungeonNameColorTag + name;
            dungeonTypeIcon.SetUVs(robberyIconUv);

            pos.y = 86f;
            campaignMessage.Text = dungeon.CampaignExpiredDate;
            rewardButton.Hide(false);
            
            var adjustr = adjust;
            if (!isEven)
            {
                adjustr.x = -62;
            }
            rewardButton.transform.localPosition = adjustr;
        }
        else
        {
            // キャンペーン情報が無い場合
            dungeonName.Text = normalDungeonNameColorTag + name;
            dungeonTypeIcon.SetUVs(questIconUv);

            pos.y = 92.2f;
            campaignMessage.Text = string.Empty;
            rewardButton.Hide(true);
        }

        // 他のテキストの位置調整
        dungeonName.transform.localPosition = pos;

        // 文字列の横幅が最大幅より大きかったら文字サイズを縮小する
        var textWidth = dungeonName.GetWidth(name);
        // A rate below 1 shrinks the character size in proportion. A name measured at 212 against
        // a maximum of 106 gives 0.5, so size 18 becomes 9. The name is measured without its
        // colour tag.
        var widthRate = nameMaxWidth / textWidth;

        if (widthRate < 1)
        {
            dungeonName.SetCharacterSize(widthRate * defaultDungeonNameCharacterSize);
            textWidth = dungeonName.GetWidth(name);
        }

        // This must run after the name text and size are set, because the icon position comes from
        // dungeonName.TotalWidth.
        SetDungeonTypeIconPosition(!string.IsNullOrEmpty(dungeon.CampaignExpiredDate));

        // 狩りの空きがない場合は cover を表示
        UpdateHuntLabelAndButton(dungeon);
    }

    /// <summary>
    /// 時刻切替ボタンの作成とイベントメソッドの登録
    /// </summary>
    private void SetDataToSwitchDisplayingTimeTypeButton(IDungeonData dungeon)
    {
        // Reads the saved type, saves it again and redraws. It then binds the tap handler with
        // this dungeon captured, replacing any handler bound by an earlier SetData.
        var timeType = GetDungeonDisplayingTimeType(dungeon.DungeonId);
        UpdateDisplayingTimeType(dungeon, timeType);

        switchDisplayingTimeTypeButton.SetInputDelegate((ref POINTER_INFO ptr) => OnSwitchDisplayingTimeTypeButton(ref ptr, dungeon));
    }

    /// <summary>
    /// 時刻切り替えボタンを更新する
    /// </summary>
    private void UpdateDisplayingTimeType(IDungeonData dungeon, Constants.TimeDisplayType timeType)
    {
        // 切替ボタンテキストの更新
        switchDisplayingTimeTypeButton.Text = GetSwitchDisplayingTimeTypeButtonText(timeType);

        // 設定情報の保存
        SaveDungeonDisplayingTimeType(dungeon.DungeonId, timeType);

        // 「討伐ボタンの更新」
        // UpdateHuntingTimeで最新情報が表示されるのにあわせて、項目全体を更新して表示の整合性を図る
        UpdateHuntLabelAndButton(dungeon);
    }

    /// <summary>
    /// 討伐完了時刻切替表示の設定値
    /// </summary>
    private Constants.TimeDisplayType GetDungeonDisplayingTimeType(int dungeonId)
    {
        var key = GetDungeonDisplayingTimeTypeKey(dungeonId);
        // When the key is missing this falls back to 0, so a dungeon seen for the first time uses
        // the TimeDisplayType whose value is 0. The cast is unchecked, and any other stored number
        // reaches the default branches below.
        return (Constants.TimeDisplayType)PlayerPrefs.GetInt(key, 0);
    }

    /// <summary>
    /// 討伐完了時刻切替表示の設定値を保存する
    /// </summary>
    private void SaveDungeonDisplayingTimeType(int dungeonId, Constants.TimeDisplayType timeType)
    {
        var key = GetDungeonDisplayingTimeTypeKey(dungeonId);
        PlayerPrefs.SetInt(key, (int)timeType);
        // Written to disk straight away, every time this is called.
        PlayerPrefs.Save();
    }

    private String GetDungeonDisplayingTimeTypeKey(int dungeonId)
    {
        // Gives one setting per dungeon: id 12 gives KeyDungeonDisplayingTimeType12.
        return KeyDungeonDisplayingTimeType + dungeonId.ToString();
    }

    /// <summary>
    /// 討伐完了時刻表示切替ボタンのテキストを取得する
    /// </summary>
    private string GetSwitchDisplayingTimeTypeButtonText(Constants.TimeDisplayType currentTimeType)
    {
        switch (currentTimeType)
        {
            case Constants.TimeDisplayType.RemainingTime:
                // 時間（＝時間をタップすると、何時何分時点かを切り替えて表示）
                return TermDefinition.Instance.ShowTimePoints;
            case Constants.TimeDisplayType.ArrivalTime:
                // 時点（＝時点をタップすると、何時間と何分かを切り替えて表示）
                return TermDefinition.Instance.ShowTimeIntervals;
            // An unknown stored value leaves the button label empty.
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// 討伐完了時刻の表示
    /// </summary>
    private void SetHuntingTime(QueueDungeon item)
    {
        // 討伐中のアイテムがある場合
        if (item != null)
        {
            // 討伐中処理の表示
            Utility.SetActiveRecursively(huntingTime, true);

            // 討伐完了時刻を設定する
            var huntingTimeText = huntingTime.GetComponentInChildren<SpriteText>();
            // The text and countdown update only if huntingTime has a SpriteText child. The switch
            // button is shown either way.
            if (huntingTimeText != null)
            {
                UpdateHuntingTime(item, huntingTimeText);
                RestartCountdown(); // 時刻更新を再スターする
            }

            // 切替ボタンはアクティベート
            Utility.SetActiveSelf(switchDisplayingTimeTypeButton.gameObject, true);
        }
        else
        {
            // 「討伐中」の表示非表示
            Utility.SetActiveRecursively(huntingTime, false);
            // 時刻切替ボタンは非アクティベート
            Utility.SetActiveSelf(switchDisplayingTimeTypeButton.gameObject, false);
        }
    }

    /// <summary>
    /// 討伐キューの討伐時刻を更新する
    /// </summary>
    private void UpdateHuntingTime(QueueDungeon item, SpriteText huntingTimeText)
    {
        // The display type is read from PlayerPrefs on every call, so each tick uses the latest
        // saved choice.
        huntingTimeText.Text = GetHuntingTimeText(GetDungeonDisplayingTimeType(item.DungeonId), item);
    }

    /// <summary>
    /// 表示用の「討伐完了時刻」を作成します
    /// </summary>
    private String GetHuntingTimeText(Constants.TimeDisplayType timeType, QueueDungeon queue)
    {
        var terms = TermDefinition.Instance;
        // The game model's clock is used for both modes, so the countdown follows the model's
        // time.
        var now = GameModel.Current.Now;

        switch (timeType)
        {
            case Constants.TimeDisplayType.RemainingTime:  // 時間
                var remainedTimeString = terms.RemainingTime;
                // 残り時間を文字列化したもの
                remainedTimeString += " " + queue.GetRemainingTimeString(now);

                return remainedTimeString;
            case Constants.TimeDisplayType.ArrivalTime:    // 時点
                var dateString = terms.HuntingCompletionTime;
                // Shows the completion moment, now plus the remaining time, formatted with the
                // year on a second line.
                dateString += "\n" + Utility.GetCompletionTimeStringWithYear(now, queue.GetRemainingTime(now));

                return dateString;
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// 討伐中のカウントの動作を停止して再開する
    /// </summary>
    /// <remarks>
    /// 切り替えられた時刻を反映して再度カウントを行う
    /// </remarks>
    private void RestartCountdown()
    {
        // A coroutine started by name can be stopped by name. Stopping first keeps at most one
        // countdown per card when SetHuntingTime runs again.
        this.StopCoroutine("CountdownHuntingTime");
        this.StartCoroutine("CountdownHuntingTime");
    }

    /// <summary>
    /// 討伐キューの残り時間を毎秒操作する
    /// </summary>
    /// <remarks>
    /// 設定中の討伐キューを１つしか撮らない前提
    /// </remarks>
    private IEnumerator CountdownHuntingTime()
    {
        // The queue entry is looked up once, at start. A newly queued or cancelled entry is picked
        // up only when SetHuntingTime restarts the coroutine.
        var queueItem = GameModel.Current.Dungeon.GetQueueByDungeonId(_dungeon.DungeonId);
        var huntingTimeText = huntingTime.GetComponentInChildren<SpriteText>();

        var wait = new WaitForSeconds(1);

        // Updates once a second until the model's time reaches the entry's reserve date, then
        // hides the hunting-time row. If the entry or text is missing, the row is hidden at once.
        // The first update waits a full second because SetHuntingTime has already drawn the text.
        while (queueItem != null && huntingTimeText != null && GameModel.Current.Now < queueItem.GetReserveDate())
        {
            yield return wait;
            // 1秒ずつ撮る
            UpdateHuntingTime(queueItem, huntingTimeText);
        }

        Utility.SetActiveRecursively(huntingTime, false);
	}

    /// <summary>
    /// 獲得報酬を確認するボタン
    /// </summary>
    private void OnRewardButton(ref POINTER_INFO ptr)
    {
        // タップアップの時のみ処理を行う
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }

        // Xがないので先に閉じておく
        GameModel.Current.WebViewController.Close();

        // isAreaDungeon picks the page path, and the dungeon id goes with it. Both are stored in
        // HtmlData before the DungeonRewards scene loads.
        GameModel.Current.HtmlData.DungeonRewardPhpPath = isAreaDungeon
            ? "/dungeon/floor_reward" : "/dungeon/limited_info";   // ページURL
        GameModel.Current.HtmlData.DungeonIdForReward = _dungeon.DungeonId;                 // ダンジョンID

        GameModel.Current.SceneChanger.Change("DungeonRewards");
    }

    /// <summary>
    /// 討伐完了時刻表示切替ボタンのタップ時のイベントメソッド
    /// </summary>
    private void OnSwitchDisplayingTimeTypeButton(ref POINTER_INFO ptr, IDungeonData dungeon)
    {
        // タップアップの時のみ処理を行う
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }

        // The toggled value is saved by UpdateDisplayingTimeType, which also rebuilds the card and
        // restarts the countdown if the dungeon is queued.
        var currentTimeType = this.GetDungeonDisplayingTimeType(dungeon.DungeonId);
        var newTimeType = GetToggledTimeDisplayType(currentTimeType);

        UpdateDisplayingTimeType(dungeon, newTimeType);
    }

    /// <summary>
    /// 切り替え後の時刻表示種別を得る
    /// </summary>
    private Constants.TimeDisplayType GetToggledTimeDisplayType(Constants.TimeDisplayType type)
    {
        switch (type)
        {
            case Constants.TimeDisplayType.RemainingTime:
                // 時間 -> 時点
                return Constants.TimeDisplayType.ArrivalTime;
            case Constants.TimeDisplayType.ArrivalTime:
                // 時点 -> 時間
                return Constants.TimeDisplayType.RemainingTime;
            // Any unknown value resets to RemainingTime.
            default:
                return Constants.TimeDisplayType.RemainingTime;
        }
    }

    private void SetDungeonTypeIconPosition(bool isCampaign)
    {
        var y = isCampaign ? 84.8f : 91f;

        // Places the icon just left of the centred name, at half the name's total width plus 2. A
        // name 100 wide puts the icon at x -52.
        var pos = new Vector3(-(dungeonName.TotalWidth / 2 + 2), y, -0.5f);

        dungeonTypeIcon.transform.localPosition = pos;
    }
}
