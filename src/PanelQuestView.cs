/*
 * Runs the panel quest screen. It builds a grid of quest items from the master data of the current
 * panel set, marks completed panels, and plays clear effects for panels the model reports as newly
 * cleared. Open rebuilds the grid and starts ClearEffectSequenceEnumerator. Each pass of that
 * coroutine handles one newly cleared panel, claims its reward and opens RewardDialogPanelView,
 * whose close callback starts the next pass. When no pending ids remain, the last pass releases
 * the modal and sets IsClearEffectFinished. Tapping an item opens the detail panel, and both
 * dialogs send card taps to a card detail view that is created on first use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.IteratorTasks;

using UnityEngine;

public class PanelQuestView : NGUIBase
{
    [SerializeField]
    UILabel titleLabel;

    [SerializeField]
    NGUIButton closeButton;

	[SerializeField]
	NGUIButton presentButton;

    [SerializeField]
    GameObject panelObject;

    [SerializeField]
    GameObject panelQuestItemPrefab;

    [SerializeField]
    GameObject modal;

    [SerializeField]
    UILabel goddessMessageLabel;

    [SerializeField]
    UILabel panelNumberLabel;

    [SerializeField]
    UISprite goddessSmileSprite;

    [SerializeField]
    PanelQuestDetailPanelView panelQuestDetailPanelView;

    [SerializeField]
    Animation clearAnim;

    [SerializeField]
    Animation guideBlinkAnim;

    [SerializeField]
    GameObject cardDetailInfoPrefab;

    [SerializeField]
    RewardDialogPanelView rewardDialogPanelView;

    /// <summary>
    /// Items in grid order; panel number N is stored at index N - 1. SetupPanel destroys and
    /// refills this list on every Open.
    /// </summary>
    List<PanelQuestItemView> questItemList;

    /// <summary>
    /// Source of the PanelQuestModel; every method fetches the model from it again instead of
    /// caching it.
    /// </summary>
    PanelQuestEventController eventController;

    /// <summary>
    /// Created on the first card detail request and reused afterwards.
    /// </summary>
    CardDetailInfoForNGUI cardDetailInfo;

    /// <summary>
    /// パネルクエストのクリア演出が終了したかどうか
    /// </summary>
    public bool IsClearEffectFinished { get; private set; }

    /// <summary>
    /// Must run before Open, because Open and its helpers use the controller and item list set
    /// here.
    /// </summary>
    public void Initialize(PanelQuestEventController eventController)
    {
        this.eventController = eventController;
        this.questItemList = new List<PanelQuestItemView>();
        this.titleLabel.text = TermDefinition.Instance.Title_PanelQuest;
        this.closeButton.Text = TermDefinition.Instance.Close;
        this.closeButton.SetOnClickDelegate(button =>
            {
                GameModel.Current.SceneChanger.Back();
            });
        this.presentButton.Text = TermDefinition.Instance.ToPresent;
        this.presentButton.SetOnClickDelegate(button =>
            {
                GameModel.Current.SceneChanger.Change("PresentBox");
            });
    }

    /// <summary>
    /// 詳細画面を閉じる
    /// </summary>
    public void CloseDetailPanel()
    {
        this.panelQuestDetailPanelView.Close();
    }

    /// <summary>
    /// ビューを初期状態で開く
    /// </summary>
    public void Open()
    {
        NGUIRoot.Instance.RefreshEZGUIColliders(false);
        this.SetupPanel();
        // Reset before the coroutine starts, so callers polling the flag see false until the final
        // pass sets it.
        this.IsClearEffectFinished = false;
        StartCoroutine(this.ClearEffectSequenceEnumerator());
    }

    void SetupPanel()
    {
        // 表示中のアイテムを削除
        foreach (var shownItem in this.questItemList)
        {
            Destroy(shownItem.gameObject);
        }
        this.questItemList.Clear();

        PanelQuestModel model = eventController.GetPanelQuestModel();
        var masterList = GameModel.Current.Master.GetPanelQuestMaster(model.PanelSetId);

        this.panelNumberLabel.text = "No." + model.PanelSetId;

        int index;
        PanelQuestItemView item;
        // Creates one item per master entry except the PanelNumber 0 entry, which holds the
        // goddess text; ten entries give nine items.
        for (index = 0; index < masterList.Count - 1; index++)
        {
            item = NGUIUtility.InstantiateGetComponent<PanelQuestItemView>(this.panelObject, this.panelQuestItemPrefab);
            // Lays items out in rows of three, 188 apart horizontally and 134 apart vertically:
            // index 0 lands at (-188, 126) and index 4 at (0, -8).
            item.gameObject.transform.localPosition = new Vector3(-188 + (index % 3) * 188,126 - (index / 3) * 134,0);
            this.questItemList.Add(item);
        }

        // First throws if no entry has PanelNumber 0, so every panel set needs one.
        this.goddessMessageLabel.text = masterList.First(x => x.PanelNumber == 0).Description;

        foreach (var question in masterList)
        {
            if (question.PanelNumber > 0)
            {
                // Assumes panel numbers run from 1 to the item count; a larger number would index
                // past the list.
                item = this.questItemList[question.PanelNumber - 1];
                item.Initialize(question, this.OnPressedItem);
            }
        }

        foreach (var panelId in model.CompletedPanelIdList)
        {
            if (panelId != null)
            {
                int panelNumber = masterList.First(x => x.Id == panelId && panelId != null).PanelNumber;
                // Completed ids whose entry has PanelNumber 0 stand for the whole set and mark no
                // single item.
                if (panelNumber > 0)
                {
                    this.questItemList[panelNumber - 1].SetClear(true);
                }
            }
        }
    }

    /// <summary>
    /// 終了したパネルクエストがあったらクリア演出をする
    /// </summary>
    IEnumerator ClearEffectSequenceEnumerator()
    {
        this.panelQuestDetailPanelView.Close();

        PanelQuestModel model = eventController.GetPanelQuestModel();
        // Pending newly cleared ids; each pass removes the first one, so the list shrinks by one
        // per pass.
        var urlList = model.ClearedPanelIdList;

        var masterList = GameModel.Current.Master.GetPanelQuestMaster(model.PanelSetId);

        if (urlList.Count > 0)
        {
            // The modal and the collider refresh block other input while the effects and the
            // reward dialog run.
            this.modal.SetActive(true);
            NGUIRoot.Instance.RefreshEZGUIColliders(true);
            yield return new WaitForSeconds(1.5f);

            // 最初のエリアだけクリアを実行、クリア済みに変更する
            var panelId = urlList[0];
            // The id moves to the completed list before the animation plays, so IsAllCleared and
            // later passes already count it.
            model.CompletedPanelIdList.Add(panelId);
            urlList.RemoveAt(0);
            this.goddessSmileSprite.gameObject.SetActive(true);
            this.goddessMessageLabel.text = TermDefinition.Instance.PanelQuestClearGoddessMessage;

            if (panelId != null)
            {
                int panelNumber = masterList.First(x => x.Id == panelId && panelId != null).PanelNumber;
                // A cleared id whose entry has PanelNumber 0 is the whole-set completion. It plays
                // the complete sprite instead of an item animation and makes the dialog use the
                // all-clear texts.
                bool isAllClear = panelNumber == 0;
                PanelQuestMaster data = masterList.First(x => x.PanelNumber == panelNumber);
                if (panelNumber > 0)
                {
                    PanelQuestItemView item = this.questItemList[panelNumber - 1];
                    this.clearAnim.gameObject.SetActive(true);
                    // Stopping before Play restarts the animation from the beginning if it is
                    // still running from an earlier pass.
                    this.clearAnim.Stop();
                    this.clearAnim.Play();
                    item.PlayClearAnimation();
                    yield return StartCoroutine(item.WaitForClearAnimation());
                    item.SetClear(true);
                }
                else
                {
                    UISprite sprite = this.clearAnim.gameObject.GetComponent<UISprite>();
                    sprite.spriteName = "complete";
                    this.clearAnim.gameObject.SetActive(true);
                    this.clearAnim.Stop();
                    this.clearAnim.Play();
                    yield return StartCoroutine(this.WaitForClearAnimation());
                }
                yield return new WaitForSeconds(0.5f);

                // The reward is claimed only after the effect. On success the dialog opens, and
                // its close callback starts this coroutine again to process the next pending id.
                model.ReceivePanelQuestReward(data.Id)
                    .OnComplete(t =>
                    {
                        if (t.Error == null)
                        {
                            this.rewardDialogPanelView.Open(data, isAllClear, 
                                () => StartCoroutine(this.ClearEffectSequenceEnumerator()),
                                this.OnCardDetailInfo);
                        }
                    });
            }
        }
        else
        {
            // Reached when no pending ids remain: input is released, the finished flag is set and
            // the user's clear-dialog flags are reset.
            this.modal.SetActive(false);
            NGUIRoot.Instance.RefreshEZGUIColliders(false);

            this.IsClearEffectFinished = true;

            GameModel.Current.User.IsPanelQuestClearDialogShowed = false;
            GameModel.Current.User.IsPanelQuestClearDialogReserved = false;

            // The final look depends on the completed count: when everything is cleared, the
            // complete sprite and the smiling goddess stay visible; otherwise the default
            // description returns.
            if (!this.IsAllCleared())
            {
                this.clearAnim.gameObject.SetActive(false);
                this.goddessSmileSprite.gameObject.SetActive(false);
                this.goddessMessageLabel.text = masterList.First(x => x.PanelNumber == 0).Description;
            }
            else
            {
                UISprite sprite = this.clearAnim.gameObject.GetComponent<UISprite>();
                sprite.spriteName = "complete";
                this.clearAnim.gameObject.SetActive(true);
                this.goddessSmileSprite.gameObject.SetActive(true);
                this.goddessMessageLabel.text = TermDefinition.Instance.PanelQuestClearGoddessMessage;
            }
        }

        yield return null;
    }

    bool IsAllCleared()
    {
        PanelQuestModel model = eventController.GetPanelQuestModel();
        // True once more than nine panel ids are completed, for example ten.
        return model.CompletedPanelIdList.Count > 9;
    }

    /// <summary>
    /// クリアアニメーションが完了するまで待つ
    /// </summary>
    IEnumerator WaitForClearAnimation()
    {
        // Yields at least one frame before checking isPlaying, then keeps waiting while the clear
        // animation plays.
        do
        {
            yield return null;
        } while (this.clearAnim.isPlaying);
    }

    void OnPressedItem(int number)
    {
        PanelQuestModel model = eventController.GetPanelQuestModel();
        var masterList = GameModel.Current.Master.GetPanelQuestMaster(model.PanelSetId);
        PanelQuestMaster master = masterList.First(x => x.PanelNumber == number);

        // Tapping the panel already shown in the detail view does nothing. Any other panel moves
        // the blink guide onto its item and reinitializes the detail view.
        if (this.panelQuestDetailPanelView.PanelNumber != master.PanelNumber)
        {
            PanelQuestItemView item = this.questItemList[master.PanelNumber - 1];
            this.guideBlinkAnim.gameObject.transform.localPosition = item.gameObject.transform.localPosition;
            this.guideBlinkAnim.gameObject.SetActive(true);
            this.guideBlinkAnim.Stop();
            this.guideBlinkAnim.Play();

            bool isClear = model.CompletedPanelIdList.Contains(master.Id);

            this.panelQuestDetailPanelView.Initialize(
                master, isClear,
                () => 
                { 
                    // The detail view receives this as its close callback, so the guide blink
                    // stops and hides together with the detail view.
                    this.guideBlinkAnim.Stop(); 
                    this.guideBlinkAnim.gameObject.SetActive(false); 
                },
                this.OnCardDetailInfo);
            this.panelQuestDetailPanelView.BringIn();
        }
    }

    void OnCardDetailInfo(int cardNumber, bool isResetFullscreen)
    {        
        // The detail view is instantiated once, then reinitialized on each request.
        if (this.cardDetailInfo == null)
        {
            this.cardDetailInfo = NGUIRoot.InstantiateGetComponent<CardDetailInfoForNGUI>(this.cardDetailInfoPrefab);
        }

        this.cardDetailInfo.Initialize(false, isResetFullscreen);
        this.cardDetailInfo.ShowModalScreen(true);

        this.cardDetailInfo.SetParams(cardNumber, false);
        this.cardDetailInfo.Open();
    }

}
