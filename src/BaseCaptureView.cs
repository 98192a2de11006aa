/*
 * Hosts the base-capture screen, switching between the target list and a target detail view and
 * connecting both to the world map. Initialize runs first: it closes everything, keeps the map
 * controller, sets the labels and gives the sub-views their callbacks, so a tapped list row opens
 * the detail. The base-class hooks attach and detach targetView.UpdateView on the model's
 * list-update event. The detail view's jump callback closes this screen and moves the map,
 * changing to the Map scene when needed. ShowThreadNotification shows up to three notices as a
 * chain of dialogs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using EZGUI;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Constant;

/// <summary>
/// 拠点制圧画面
/// </summary>
public class BaseCaptureView : Solleren.TSS.Infrastructure.GameEventDrivenBehavior
{
    [SerializeField] private GameObject panelBackground;
    [SerializeField] private SpriteText titleLabel;
    [SerializeField] private SpriteText subTitleLabel;
    [SerializeField] private CommonUIButton closeButton;
    [SerializeField] private BaseCaptureTargetView targetView;
    [SerializeField] private BaseCaptureDetailView detailView;
    [SerializeField] private GameObject textContainerPrefab;

    private MapControllerBase mapController;

    protected override void SubscribeModel(GameModel.ChildModels model)
    {
        GameModel.Current.Models.BaseCaptureModel.OnUpdateBaseCaptureList += targetView.UpdateView;
    }

    protected override void UnsubscribeModel(GameModel.ChildModels model)
    {
        GameModel.Current.Models.BaseCaptureModel.OnUpdateBaseCaptureList -= targetView.UpdateView;
    }

    void Start()
    {
        // Passes the current game model to the base class, which calls the subscription hooks
        // above.
        SetGame(GameModel.Current);
    }

    public void Initialize(MapControllerBase map)
    {
        // Starts hidden; the screen is shown through OpenTargetList, OpenTargetDetail or
        // OpenTargetDetailDirect.
        Close();
        this.mapController = map;

        titleLabel.Text = TermDefinition.Instance.BaseCaptureTitle;
        subTitleLabel.Text = TermDefinition.Instance.BaseCaptureSubTitle;
        this.closeButton.Text = TermDefinition.Instance.Close;
        this.closeButton.SetInputDelegate(OnCloseButton);
        this.targetView.Initialize((detailInfo) =>
        {
            // Opened from the list, the detail keeps the panel background visible (hide flag
            // false).
            OpenTargetDetail(detailInfo, false);
        });
        this.detailView.Initialize();
    }

    private void Open(bool isHidePanel)
    {
        Utility.SetActiveSelf(gameObject, true);
        // isHidePanel only hides the background panel; OpenTargetDetailDirect uses it to show the
        // detail alone.
        Utility.SetActiveSelf(panelBackground, !isHidePanel);
    }

    public void OpenTargetList(List<BaseCaptureInfo> listData)
    {
        Open(false);
        this.targetView.Open(listData);
    }

    public void OpenTargetDetail(BaseCaptureDetail detail, bool hideBaseCaptureView)
    {
        // 表示最大出撃数
        int dispatchMax = GameModel.Current.Master.SmallMasters.Data.BaseCaptureShowDispatchMax;
        Open(hideBaseCaptureView);
        // Passing JumpMapTile and RefreshTileDetailView lets the detail view return to the map
        // either by moving or by reopening the current tile's details.
        this.detailView.SetParams(detail, JumpMapTile, RefreshTileDetailView, dispatchMax);
        this.detailView.Open();
    }

    public void OpenTargetDetailDirect(Position mapPos)
    {
        GameModel.Current.BaseCaptureModel.GetBaseCaptureDetail(mapPos, (detailInfo) =>
        {
            OpenTargetDetail(detailInfo, true);
        });
    }

    public void Close()
    {
        this.targetView.Close();
        this.detailView.Close();
        Utility.SetActiveSelf(gameObject, false);
    }

    public void CloseAndSetTileDetailView()
    {
        Close();
        // マップ画面へ戻るときに、タイル詳細画面は表示した状態にする。
        GameModel.Current.WorldMap.IsTileDetail = true;
    }

    /// <summary>
    /// 指定されたマップ座標へ移動する。
    /// </summary>
    /// <param name="pos">マップ座標</param>
    private void JumpMapTile(Position pos)
    {
        var jumpPoint = new Solleren.TSS.Models.Point(pos.X, pos.Y);

        // Without a map controller, or outside the Map scene, the target is stored in the world
        // map model before the scene changes, so the map opens at that tile.
        if (mapController == null || Application.loadedLevelName != "Map")
        {
            CloseAndSetTileDetailView();
            // 移動先を設定
            GameModel.Current.WorldMap.CurrentTilePoint = jumpPoint;
            GameModel.Current.SceneChanger.Change("Map");
        }
        else
        {
            // Read before closing, so the comparison uses the tile the map showed when the jump
            // was requested.
            var currentPoint = mapController.MapModel.CurrentTilePoint;
            CloseAndSetTileDetailView();

            // Jumping to the current tile causes no movement, so its details are reopened
            // explicitly; otherwise MoveToPosition handles the jump.
            if (jumpPoint == currentPoint)
            {
                mapController.OpenTileDetailView(currentPoint);
            }
            else
            {
                mapController.MoveToPosition(jumpPoint);
            }
        }
    }

    /// <summary>
    /// タイル詳細画面を現在位置で再表示する。
    /// 移動せずに戻ると、詳細画面が開いた状態でなくなるため。
    /// </summary>
    private void RefreshTileDetailView()
    {
        // mapController stays null when Initialize received none; nothing is refreshed then.
        if (mapController != null)
        {
            mapController.RefreshTileDetailView();
        }
    }

    public void ShowThreadNotification(List<string> threadNotifications)
    {
        // The lambdas are declared in reverse so each can refer to the next. The chain runs index
        // 0 (NPC exclusion), 1 (NPC revival), then 2 (destroyed), and each dialog's close button
        // starts the next. The fixed indexes need at least three entries in the list.
        Action ShowDestroyedThreadNotification = () =>
        {
            const int index = 2;
            string title = TermDefinition.Instance.BaseCaptureNotificationDestroyed;
            NotificationDialog(title, threadNotifications[index], null);
        };
        Action ShowNpcRevivalThreadNotification = () =>
        {
            const int index = 1;
            string title = TermDefinition.Instance.BaseCaptureNotificationNpcRevival;
            NotificationDialog(title, threadNotifications[index], ShowDestroyedThreadNotification);
        };
        Action showThreadNotification = () =>
        {
            const int index = 0;
            string title = TermDefinition.Instance.BaseCaptureNotificationNpcExclusion;
            NotificationDialog(title, threadNotifications[index], ShowNpcRevivalThreadNotification);
        };
        showThreadNotification();
    }

    private void NotificationDialog(string titleText, string notificationText, Action nextNotification)
    {
        // Null or empty text skips the dialog but continues the chain, so ["", "x", null] shows
        // only the revival notice.
        if (!string.IsNullOrEmpty(notificationText))
        {
            var container = Utility.InstantiateGetComponent<UIListItemContainer>(gameObject, this.textContainerPrefab);
            container.Text = notificationText;
            container.TextObj.Color = Constants.DefaultFontColor;

            GameModel.Current.ShowDialog(titleText, new List<IUIListObject>() { container }, new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, (t) =>
            {
                // The current dialog is closed before the next one is opened.
                GameModel.Current.CloseDialog();

                if (nextNotification != null)
                {
                    nextNotification();
                }
            }, null), null, CommonDialogWindow.DialogSize.Middle);
        }
        else if (nextNotification != null)
        {
            nextNotification();
        }
    }

    private void OnCloseButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            Close();
        }
    }
}
