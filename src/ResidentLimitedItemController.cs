/*
 * Controls the resident limited-item list screen and is passed to its view as the
 * IResidentLimitedItemViewEvent. Start creates the view and opens it with this controller. The
 * view's OnViewInitialize callback triggers the fetch, whose result either builds the list or
 * shows a caution message. Tapping a row leads to either the purchase dialog or an "ended" dialog.
 * Closing either one refetches the list. Closing the purchase dialog returns to the previous scene
 * instead when every listed item has run out.
 */
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.IteratorTasks;
using UnityEngine;
using UniRx;

/// <summary>
/// 常設アイテムリスト画面Controller.
/// </summary>
public class ResidentLimitedItemController : MonoBehaviour ,IResidentLimitedItemViewEvent
{
    /// <summary>
    /// 常設リストPrefab.
    /// </summary>
    [SerializeField]
    private Prefab limitedItemListPrefab;
    /// <summary>
    /// 常設リストダイアログPrefab.
    /// </summary>
    [SerializeField]
    private ResidentLimitedItemSetDialogController dialogController;

    /// <summary>
    /// 常設リストView.
    /// </summary>
    private ResidentLimitedItemView limitedItemListView;

    /// <summary>
    /// 開始処理.
    /// </summary>
    private void Start()
    {
        // The screen is adjusted and the view opened before the scene changer is told the scene is
        // ready.
        GameModel.Current.SceneChanger.AdjustScreen();
		
        Initialize();
        
        GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
    }
    

    /// <summary>
    /// 初期化.
    /// </summary>
    private void Initialize()
    {
        // The view is created only once; later calls reuse it. A missing prefab logs an error and
        // pauses the editor through Debug.Break.
        if (limitedItemListView == null)
        {
            if (limitedItemListPrefab != null)
            {
                limitedItemListView = NGUIRoot.InstantiateGetComponent<ResidentLimitedItemView>(limitedItemListPrefab.gameObject);
            }
            else
            {
                Debug.LogError("limitedItemListPrefab is null");
                Debug.Break();
            }
        }
        // Open gets this controller as its event target and is expected to call OnViewInitialize,
        // which starts the first fetch.
        limitedItemListView.Open(this);
    }

    
    /// <summary>
    /// 破棄時処理.
    /// </summary>
    private void OnDestroy()
    {
        if(limitedItemListView != null)
        {
            Destroy(limitedItemListView);
            limitedItemListView = null;
        }
    }
    
    
    /// <summary>
    /// 常設リスト取得通信.
    /// </summary>
    private void RequestGetResidentLimitedItem()
    {
        // Every fetch shows the loading indicator until the response arrives.
        GameModel.Current.IndicatorController.BeginIndicator();
        GameModel.Current.ResidentItem.RequestGetResidentLimitedItem()
            .OnComplete((res) =>{
                GameModel.Current.IndicatorController.EndIndicator();
                
                // Old rows are removed before new ones are built, so a refresh does not duplicate
                // entries.
                if(limitedItemListView.HasItemList())
                {
                    limitedItemListView.ClearItemList();
                }
                
                GetResidentLimitedItemResponse response = res.Result;
                // The list is built from GameModel.Current.User.ResidentLimitedItemList, not from
                // the response. The response is used only to check that it exists and holds at
                // least one item.
                if(response !=null && response.ResidentLimitedItemList.Count > 0)
                {
                    limitedItemListView.GenerateLimitedItemList(GameModel.Current.User.ResidentLimitedItemList);
                }
                else
                {
                    limitedItemListView.ShowCautionMessage();
                }
            });
    }
    
    /// <summary>
    ///　決済後のセットダイアログを閉じた時にコールされる
    /// </summary>
    private void OnCloseDialog()
    {
        // Refetches while at least one item is still on sale; otherwise it leaves the screen.
        if(!limitedItemListView.CheckAllListIsTimeOver())
        {
            RequestGetResidentLimitedItem();
        }else{
            GameModel.Current.SceneChanger.Back();
        }
    }

    #region CallBack
        
    public void OnViewInitialize()
    {
        RequestGetResidentLimitedItem();
    }

    public void OnViewClosed()
    {
        GameModel.Current.SceneChanger.Back();
    }

    #endregion


    #region OpenDialog
    /// <summary>
    /// 常設アイテムリストダイアログを開く.
    /// </summary>
    /// <param name="master">常設アイテムリストマスター.</param>
    /// <param name="endSaleDate">期限.</param>
    public void OpenLimitedListItemDialog(LimitedItemSetMaster master, string endSaleDate)
    {
        // Without a dialog controller assigned, tapping a row does nothing.
        if(dialogController != null)
        {
            dialogController.Open(master ,endSaleDate , OnCloseDialog);
        }
    }
    
    /// <summary>
    /// 常設アイテムリスト終了ダイアログを開く.
    /// </summary>
    public void OpenLimitedListItemFinishedDialog(string finishDate)
    {
        // The message is formatted with the end date. The single Close button closes the dialog
        // and refetches so that the expired item's row is updated.
        GameModel.Current.ShowDialog(
            string.Format(TermDefinition.Instance.ResidentLimitedItemFinishedMessage, finishDate),
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, (f)=>{
                GameModel.Current.CloseDialog();
                RequestGetResidentLimitedItem();
            }, null),
            null
            , CommonDialogWindow.DialogSize.AutoWide);
    }
    #endregion
}
