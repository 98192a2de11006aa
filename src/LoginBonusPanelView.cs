/*
 * One login bonus panel. SetParams lays out item cells across tabs, either as a multi-tab 7×4 grid
 * or, when a banner id is set, as a single limited grid under a banner. It picks the starting tab
 * and queues an ordered list of observables: an opening delay, a tab switch and received effect
 * for each newly received item, then an ending step that opens the dialog. Open shows the panel
 * and plays that list in order. Until it ends, tabs are locked and close and card-detail clicks
 * are ignored. Closing raises OnClose, opens NextPanelView if set, and destroys this panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UniRx;
using UnityEngine;

/// <summary>
/// ログインボーナスのパネル表示View
/// </summary>
public class LoginBonusPanelView : NGUIBase
{
    /// <summary>
    /// Caps the starting tab index, which stays at most 3.
    /// </summary>
    private const int MaxTabNumber = 4;
    private const int MaxItemRow = 4;
    /// <summary>
    /// A default tab holds 7 columns × 4 rows = 28 cells.
    /// </summary>
    private const int MaxItemColumn = 7;
    private const int LimitedMaxItemColumn = 7;
    private const int LimitedMaxTabNumber = 1;

    [SerializeField]
    private NGUIButton closeButton;
    [SerializeField]
    private UILabel titleLabel;
    [SerializeField]
    private UILabel worldTitleLabel;
    [SerializeField]
    private UILabel worldValueLabel;
    [SerializeField]
    private UILabel loggedInTitleLabel;
    [SerializeField]
    private UILabel loggedInValueLabel;
    [SerializeField]
    private UILabel termTitleLabel;
    [SerializeField]
    private UILabel termValueLabel;
    [SerializeField]
    private GameObject loginBonusItemPrefab;
    [SerializeField]
	private LoginBonusPanelDialogView dialogView;
	[SerializeField]
    private GameObject cardDetailInfoPrefab;
    [SerializeField]
    private UISprite frameSprite;
    [SerializeField]
    private UILabel noticeLabel;
    [SerializeField]
    private UIWidget headerContainer;


    private LoginBonus loginBonus;
    private LoginBonusItem nextItem;
    private List<LoginBonusItem> newItems;
    /// <summary>
    /// Steps played one after another by Open; the first and last are added in SetParams around the
    /// per-item steps.
    /// </summary>
    private List<IObservable<int>> animations;

    private CardDetailInfoForNGUI cardDetailInfo;

    /// <summary>
    /// Starts true and is cleared only at the end of the ending step, so clicks are blocked until
    /// the sequence finishes.
    /// </summary>
    private bool playingAnimation = true;
    private bool isLimited;
    /// <summary>
    /// Set by Open and read by the opening step when the sequence runs, which is after Open.
    /// </summary>
    private bool isFirstPanel;

    // Default
    [SerializeField]
    private UIWidget defaultItemContainer;
    [SerializeField] 
	private LoginBonusTabView tabView;
    [SerializeField]
    private LoginBonusTabContentView[] defaultTabContentList;
    

    // Limited
    [SerializeField]
    private UIWidget limitedItemContainer;
    [SerializeField]
    private UIWidget limitedItemBackground;
    [SerializeField]
    private UITexture limitedLoginBonusBannerTexture;
    [SerializeField]
    private GameObject limitedLoginBonusBannerLoadingIcon;
    [SerializeField]
    private LoginBonusTabContentView[] LimitedTabContentList;
    //------------------------------------------------
    // 公開変数
    //------------------------------------------------

    /// <summary>
    /// このパネルの後に表示するパネルの参照
    /// </summary>
    public LoginBonusPanelView NextPanelView { get; set; }

    /// <summary>
    /// パネルを閉じた時のイベント
    /// </summary>
    public event Action OnClose = () => { };

    //------------------------------------------------
    // 公開メソッド
    //------------------------------------------------

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="loginBonus">初期化するパラメータ</param>
    public void SetParams(LoginBonus loginBonus, string updateDt)
    {
        this.loginBonus = loginBonus;

        // ログインボーナスのアイテムリストを設定する
        List<LoginBonusItem> items = loginBonus.Items;

        titleLabel.text = loginBonus.Title;
        newItems = new List<LoginBonusItem>();

        // ログイン画面の演出制御
        animations = new List<IObservable<int>>();
        animations.Add(this.OpeningAnimationAsObservable());

        LoginBonusTabContentView[] targetTabContentList = null;

        worldTitleLabel.text = TermDefinition.Instance.World;
        worldValueLabel.text = GameModel.Current.World.WorldName;
        loggedInTitleLabel.text = TermDefinition.Instance.LoginBonusDaysTitle;
        loggedInValueLabel.text = string.Format(TermDefinition.Instance.LoginBonusDaysValue, loginBonus.LoggedInDays);

        // A non-empty banner id selects the limited layout.
        isLimited = !string.IsNullOrEmpty(loginBonus.BannerImageId);

        var tabNumber = 0;
        var maxItemNum = 0;

        this.tabView.Initialize();

        // Tabの必要数
        if (!isLimited)
        {
            targetTabContentList = this.defaultTabContentList;

            maxItemNum = MaxItemColumn * MaxItemRow;

            // Tab count is the item count divided by 28, rounded up: 30 items give 1 plus 1 = 2
            // tabs, and 0 items give 0.
            var totalNum = items.Count / maxItemNum;
            if (items.Count % maxItemNum != 0)
            {
                totalNum++;
            }
            tabNumber = totalNum;

            this.tabView.SetTabNumber(tabNumber);

            // Tabの選択位置
            var firstNewItemIndex = -1;
            var lastItemIndex = -1;
            // Finds the first NewReceived item and the last Received item.
            for (var i = 0; i < items.Count; i++)
            {
                if (items[i].ItemState == LoginBonusItemState.NewReceived)
                {
                    if (firstNewItemIndex == -1)
                    {
                        firstNewItemIndex = i;
                    }
                }
                else if (items[i].ItemState == LoginBonusItemState.Received)
                {
                    lastItemIndex = i;
                }
            }

            // With no new items the panel opens on the tab of the last received item. When that
            // item fills the final cell of its tab, the next tab opens if one is under the cap.
            // E.g. index 27 gives tab 0, and (27+1) % 28 == 0 moves it to tab 1. With nothing
            // received, -1 / 28 is 0, and the -1 check stops the move.
            if (firstNewItemIndex == -1)
            {
                var index = lastItemIndex / maxItemNum;
                if (index >= MaxTabNumber)
                {
                    index = MaxTabNumber - 1;
                }
                else if (lastItemIndex != -1 && index < MaxTabNumber - 1 && ((lastItemIndex + 1) % maxItemNum) == 0)
                {
                    index++;
                }
                this.tabView.TabIndex.Value = index;
            }
            else
            {
                // With new items the panel opens on the tab of the first one, capped at the last
                // allowed tab.
                var index = firstNewItemIndex / maxItemNum;
                if (index >= MaxTabNumber)
                {
                    index = MaxTabNumber - 1;
                }
                this.tabView.TabIndex.Value = index;
            }


            // Item非表示化
            Utility.SetActive(this.limitedLoginBonusBannerTexture.gameObject, false);
            Utility.SetActive(this.defaultItemContainer.gameObject, true);
            Utility.SetActive(this.limitedItemContainer.gameObject, false);
        }
        else
        {
            targetTabContentList = this.LimitedTabContentList;

            tabNumber = LimitedMaxTabNumber;
            // More than 7 items use two rows of 7 (14 cells) with a taller background and frame;
            // otherwise one row of 7.
            var maxItem7 = items.Count > LimitedMaxItemColumn ? true : false;
            if (maxItem7)
            {
                maxItemNum = LimitedMaxItemColumn * 2;
                limitedItemBackground.height = 344;
                this.frameSprite.height = 610;
                var pos7 = this.frameSprite.transform.localPosition;
                pos7.y = 304;
                this.frameSprite.transform.localPosition = pos7;
            }
            else
            {
                maxItemNum = LimitedMaxItemColumn;
                limitedItemBackground.height = 230;
                this.frameSprite.height = 494;
                var pos7 = this.frameSprite.transform.localPosition;
                pos7.y = 260;
                this.frameSprite.transform.localPosition = pos7;
            }

            // 背景設定
            this.termTitleLabel.text = TermDefinition.Instance.LoginBonusTermTitle;
            this.termValueLabel.text = loginBonus.Term ?? string.Empty;

			// The banner loads asynchronously. When the texture is missing, a warning is logged
			// and the loading icon stays visible.
			GameModel.Current.AssetLoader.GetAssetBundle("loginbonusbanner", assetBundle =>
            {
                var texture = assetBundle.LoadAsset<Texture2D>(loginBonus.BannerImageId);
                // テクスチャがnullの時はエラーログを吐いて処理を止める
                if (texture == null)
                {
                    Debug.LogWarning("テクスチャが見つかりません: " + loginBonus.BannerImageId);
                    return;
                }

                // The banner gets a fresh material, fixed 818×120 size and full UV rect before the
                // loading icon is hidden.
                limitedLoginBonusBannerTexture.material = new Material(Shader.Find("Unlit/Transparent Colored"));
                limitedLoginBonusBannerTexture.mainTexture = texture;
                limitedLoginBonusBannerTexture.width =818;
                limitedLoginBonusBannerTexture.height = 120;
                limitedLoginBonusBannerTexture.uvRect = new Rect(0, 0, 1, 1);
                Utility.SetActive(limitedLoginBonusBannerLoadingIcon.gameObject, false);
            });

            // Item表示
            Utility.SetActive(this.defaultItemContainer.gameObject, false);
            Utility.SetActive(this.limitedItemContainer.gameObject, true);


            // The limited layout shows no tabs.
            this.tabView.SetTabNumber(0);

            var headerPosition = headerContainer.transform.localPosition;
            headerPosition.y = -165;
            headerContainer.transform.localPosition = headerPosition;
        }

        var itemIndex = 0;
        var itemViews = new List<LoginBonusItemView>();

        // Fills each tab content with up to maxItemNum cells in item order. When the items run
        // out, the current tab's last row is padded with empty cells to 7. E.g. 30 items leave 30
        // % 7 = 2, so 5 placeholders are added. itemIndex then moves past the count so padding
        // happens once.
        for (var i = 0; i < targetTabContentList.Length; i++)
        {
            for (var j = 0; j < maxItemNum; j++)
            {
                if (itemIndex < items.Count)
                {
                    var itemView = NGUIUtility.InstantiateGetComponent<LoginBonusItemView>(targetTabContentList[i].Grid.gameObject, loginBonusItemPrefab);
                    itemView.SetParam(items[itemIndex], OpenCardDetailInfo, i);
                    itemViews.Add(itemView);

                    itemIndex++;
                }
                else if (itemIndex == items.Count)
                {
                    var remainders = items.Count % MaxItemColumn;
                    if (remainders != 0)
                    {
                        // 穴埋め生成
                        for (var k = 0; k < (MaxItemColumn - remainders); k++)
                        {
                            var itemView = NGUIUtility.InstantiateGetComponent<LoginBonusItemView>(targetTabContentList[i].Grid.gameObject, loginBonusItemPrefab);
                            itemView.SetParam(null, null, i);
                        }
                    }
                    itemIndex++;
                }
            }
        }

		// 演出用のアイテム走査
        var prevIndex = -1;
        // itemViews holds only real cells in item order, so itemViews[i] matches items[i] only
        // when every item got a cell.
        for (var i = 0; i < items.Count; i++)
        {
            var item = items[i];
            var itemView = itemViews[i];

            // 未演出の受け取り済み表示
            if (item.ItemState == LoginBonusItemState.NewReceived)
            {
                newItems.Add(item);
                // A tab switch is queued only when a new item sits on a different tab from the
                // previous new item, so each switch has differing tabs.
                if (prevIndex != -1 && itemView.TabIndex != prevIndex)
                {
                    this.animations.Add(this.TabChangeAnimationAsObservable(prevIndex, itemView.TabIndex));
                }
                animations.Add(itemView.StartAnimationAsObservable());
                prevIndex = itemView.TabIndex;
            }

            // 次に貰えるアイテム
            if (loginBonus.LoggedInDays < item.GoalDays && nextItem == null)
            {
                nextItem = item;
            }
        }

        // Each tab index change shows only the matching content and hides the rest.
        this.tabView.TabIndex.Subscribe(index =>
        {
            for (var i = 0; i < targetTabContentList.Length; i++)
            {
				targetTabContentList[i].gameObject.SetActive(index == i);
            }
        }).AddTo(this);

        // Order on close: notify listeners, open the next panel, then destroy this one.
        closeButton.SetOnClickDelegate(button =>
        {
            if (playingAnimation)
            {
                return;
            }

            OnClose();

            if (NextPanelView != null)
            {
                // 次のパネル表示
                NextPanelView.Open();
            }

            // 自身を削除
            UnityEngine.Object.Destroy(gameObject);
        });

        this.noticeLabel.text = string.Format(TermDefinition.Instance.LoginBonusUpdateDateText, updateDt);

        // The panel stays hidden until Open, and the dialog until the ending step.
        this.gameObject.SetActive(false);
		this.dialogView.gameObject.SetActive(false);

        // ログイン画面の演出制御
        animations.Add(this.EndingAnimationAsObservable());
    }

    /// <summary>
    /// 開く
    /// </summary>
    public void Open(bool isFirstPanel = false)
    {
        this.isFirstPanel = isFirstPanel;

        gameObject.SetActive(true);
		tabView.Locked = true;

        // ログイン画面の演出制御
        Observable.Concat(this.animations).Subscribe(_ =>
        {
        }).AddTo(this);
    }

    /// <summary>
    /// タブの切替演出のObserverbleを返す
    /// </summary>
    /// <param name="from">開始タブのインデックス</param>
    /// <param name="to">終了タブのインデックス</param>
    /// <returns>Observerable</returns>
    private IObservable<int> TabChangeAnimationAsObservable(int from, int to)
    {
        return Observable.FromCoroutine<int>((observer, cancellationToken) =>
            this.TabChangeAnimationEnumerator(@from, to, observer, cancellationToken));
    }
    private IEnumerator TabChangeAnimationEnumerator(int from, int to, IObserver<int> observer, CancellationToken ct)
    {
        if (from == to)
        {
            Debug.LogWarning("Invalid tab index: " + from + ", " + to);
            yield break;
        }
        // Switches the tab, then waits 0.2 seconds for it to show before the next step.
        tabView.TabIndex.Value = to;
        // タブ変更まで待つ
        yield return new WaitForSeconds(0.2f);

        observer.OnCompleted();
    }

    /// <summary>
    /// 開始演出のObserverbleを返す
    /// </summary>
    /// <returns>Observerable</returns>
    private IObservable<int> OpeningAnimationAsObservable()
    {
        return Observable.FromCoroutine<int>((observer, cancellationToken) =>
            this.OpeningAnimationEnumerator(observer, cancellationToken));
    }
    private IEnumerator OpeningAnimationEnumerator(IObserver<int> observer, CancellationToken ct)
    {
        // The first panel waits 2 seconds before its effects; later panels wait 1 second.
        if (isFirstPanel)
        {
            // 最初のパネルだけ少し開始演出入れる
            yield return new WaitForSeconds(2.0f);
        }
        else
        {
            yield return new WaitForSeconds(1.0f);
        }

        observer.OnCompleted();
    }

    /// <summary>
    /// 終了演出のObserverbleを返す
    /// </summary>
    /// <returns>Observerable</returns>
    private IObservable<int> EndingAnimationAsObservable()
    {
        return Observable.FromCoroutine<int>((observer, cancellationToken) =>
            this.EndingAnimationEnumerator(observer, cancellationToken));
    }
    private IEnumerator EndingAnimationEnumerator(IObserver<int> observer, CancellationToken ct)
    {
        // With new items it waits 0.6 seconds and shows the acquired dialog; otherwise it waits
        // 0.1 seconds and shows the progress dialog. Only then are clicks and tabs unlocked.
        if (newItems.Count > 0)
        {
            // アイテム入手ダイアログを開く
            yield return new WaitForSeconds(0.6f);
            this.ShowNewItemDialog();
        }
        else
        {
            // 次のアイテムダイアログを開く
            yield return new WaitForSeconds(0.1f);
            this.ShowNextItemDialog();
        }

        observer.OnCompleted();

        playingAnimation = false;
        tabView.Locked = false;
    }

    /// <summary>
    /// カード詳細情報の表示を行う
    /// </summary>
    /// <param name="characterNumber">キャラクター番号</param>
    private void OpenCardDetailInfo(int characterNumber, List<Skill> skills)
    {
        // The card detail view is ignored while the sequence plays; it is created once and reused
        // for later clicks.
        if (playingAnimation)
        {
            return;
        }

        if (cardDetailInfo == null)
        {
            // カードを開く
            cardDetailInfo = NGUIRoot.InstantiateGetComponent<CardDetailInfoForNGUI>(cardDetailInfoPrefab);
            cardDetailInfo.Initialize();
			cardDetailInfo.ShowModalScreen(true);
        }

        // The skill level comes from the first skill when present; otherwise it is passed as null.
        int? skillLevel = null;
        if (skills != null && skills.Count > 0 && skills[0] != null)
        {
            skillLevel = skills[0].SkillLevel;
        }
		cardDetailInfo.SetParams(characterNumber, false, skillLevel, skills, null);
        cardDetailInfo.Open();
    }

    /// <summary>
    /// 受け取ったアイテムを表示するダイアログを表示
    /// </summary>
    private void ShowNewItemDialog()
    {
        this.dialogView.gameObject.SetActive(true);
        // The last new item is shown, and the count of new items lets the dialog report the
        // others, e.g. 3 new items show 1 plus "2 other".
        this.dialogView.SetAcquiredParams(newItems.Last(), nextItem, loginBonus.LoggedInDays, newItems.Count);
    }

    /// <summary>
    /// 次にもらえるアイテムを表示するダイアログを表示
    /// </summary>
    private void ShowNextItemDialog()
    {
        this.dialogView.gameObject.SetActive(true);
        this.dialogView.SetProgressParams(nextItem, loginBonus.LoggedInDays);
    }
}
