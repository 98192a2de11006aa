/*
 * Shows a panel that lists the stocked skills for one card, so that one of them can be chosen for
 * a skill union add. SetData stores the card pair and the confirm callback, brings the panel in
 * and writes the stock count against the master limit. It then builds one SkillStockDetailView row
 * per stock in the scroll list. BuildSkillStockList runs again whenever the skill stock model
 * raises OnUpdateSkillStock, reusing the stored card and callback. Awake caches the scroll list
 * before any build uses it.
 */
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.ViewModels;

using EZGUI;
using Extensions.Enumerator;

using System;
using System.Linq;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// カード：スキル補給View
/// </summary>
public class CardSkillUnionAddView : GameEventDrivenBehavior
{
    /// <summary>
    /// 背景
    /// </summary>
    [SerializeField] private CommonPanelBackground background;

    /// <summary>
    /// スキル詳細プレファブ
    /// </summary>
    [SerializeField] private GameObject skillDetailItemPrefab;

    /// <summary>
    /// スキル補給リストオブジェクト
    /// </summary>
    [SerializeField] private GameObject skillStocksList;

    /// <summary>
    /// 補給したいスキルの選択タイトル
    /// </summary>
    [SerializeField] private SpriteText skillListTitle;

    /// <summary>
    /// 説明テキスト
    /// </summary>    
    [SerializeField] private SpriteText explanationText;

    /// <summary>
    /// 補給ストックスキルの枚数
    /// </summary>
    [SerializeField] private SpriteText skillsInStocksText;

    /// <summary>
    /// 補給ストックスキルの文言
    /// </summary>
    [SerializeField] private SpriteText noSkillsInStocksText;

    /// <summary>
    /// スキル補給リスト
    /// </summary>
    private UIScrollList scrollList;

    /// <summary>
    /// カードのマスタデータ
    /// </summary>
    private CardMasterPair cardMasterPair;

    /// <summary>
    /// 遷移先をセットデータするデリゲート
    /// </summary>
    private Action<CardMasterPair, SkillStock> unionAddConfirmSetData;

    /// <summary>
    /// モデルにイベントを登録
    /// </summary>
    protected override void SubscribeModel(GameModel.ChildModels model)
    {
        // The handler receives a whole stock list and rebuilds every row from it, using the card
        // and callback kept by the last SetData call.
        model.SkillStock.OnUpdateSkillStock += BuildSkillStockList;
    }

    /// <summary>
    /// モデルからイベントを破棄
    /// </summary>
    protected override void UnsubscribeModel(GameModel.ChildModels model)
    {
        // Removing the same method group undoes the subscription made in SubscribeModel.
        model.SkillStock.OnUpdateSkillStock -= BuildSkillStockList;
    }

    // MonoBehaviour methods.
    void Awake()
    {
        // 初期化
        scrollList = skillStocksList.GetComponent<UIScrollList>();
    }

    /// <summary>
    /// Sets the fixed texts once; the explanation term gets a colour tag prefix so that it renders
    /// in that colour.
    /// </summary>
    void Start()
    {
        // モデルにイベントを登録
        SetGame(GameModel.Current);

        // 説明テキスト
        explanationText.Text = "[#24162A]" + TermDefinition.Instance.SkillStockExplanation;

        // リスト上のタイトル
        skillListTitle.Text = TermDefinition.Instance.SkillStockListTitle;

        // 背景のタイトル
        background.Title = TermDefinition.Instance.SkillStockTitle;

        // ×ボタン
        this.background.CloseButton.SetInputDelegate(OnCloseButton);
    }

    /// <summary>
    /// ViewをInitializeする時に渡される遷移パラメータを設定する
    /// </summary>
    /// <param name="pair">カードのマスタデータ</param>
    /// <param name="skillStocks">在庫スキルリスト</param>
    /// <param name="action">遷移先をセットデータするデリゲート</param>
    public void SetData(CardMasterPair pair, List<SkillStock> skillStocks, Action<CardMasterPair, SkillStock> action)
    {
        // Card and callback are stored before the null check, so later model-driven rebuilds still
        // have them.
        cardMasterPair = pair;
        unionAddConfirmSetData = action;

        var panel = GetComponent<UIPanel>();
        // The panel is brought in even when no stock list is given.
        panel.BringIn();

        // On a null list, the count text, the empty message and the rows keep their previous
        // state.
        if (skillStocks == null) return;

        // For example, 3 stocks against a master limit of 10 fill the term's two placeholders with
        // 3 and 10.
        this.skillsInStocksText.Text = string.Format(
            TermDefinition.Instance.SkillsInStock,
            skillStocks.Count,
            GameModel.Current.Master.SmallMasters.Data.SkillStockLimit
            );
        // The empty message hides when there is at least one stock, and the list is shown in
        // exactly that case.
        this.noSkillsInStocksText.Hide(skillStocks.Count > 0);
        Utility.SetActiveRecursively(scrollList.gameObject, skillStocks.Count > 0);
        this.BuildSkillStockList(skillStocks);
    }

    /// <summary>
    /// スキルストックリストを作成
    /// </summary>
    /// <param name="stockList">スキルストックリスト</param>
    private void BuildSkillStockList(List<SkillStock> stockList)
    {
        // Clearing first stops repeated builds, including those from model updates, from adding
        // duplicate rows.
        this.scrollList.ClearList(true);

        // Only the text of the empty message is set here; its visibility and the list's are set in
        // SetData alone.
        if (stockList.Count > 0)
        {
            foreach (var stock in stockList)
            {
                var view = Utility.InstantiateGetComponent<SkillStockDetailView>(
                    null,
                    this.skillDetailItemPrefab
                    );
                
                // Every row gets the same card and confirm callback, paired with its own stock.
                view.SetData(
                    this.cardMasterPair,
                    stock,
                    this.unionAddConfirmSetData
                    );
                
                this.scrollList.AddItem(view.gameObject);
            }
        }
        else
        {
            this.noSkillsInStocksText.Text = TermDefinition.Instance.NoSkillsInStock;
        }
    }

    /// <summary>
    /// ×ボタン
    /// </summary>
    private void OnCloseButton(ref POINTER_INFO ptr)
    {
        // Only taps close the panel; other pointer events are ignored.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GetComponent<UIPanel>().Dismiss();
        }
    }
}
