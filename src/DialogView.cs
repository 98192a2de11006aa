/*
 * Shows a modal dialog with a title, a message, an optional close button and a row of buttons
 * built from ButtonStruct descriptions, and destroys the whole dialog as soon as any button is
 * clicked. ShowDialog opens and centers the view, wires the close button, and creates one
 * DialogButtonView per description under buttonRoot in list order. AdjustUI then places those
 * views by count and sizes the background. ButtonPositionLayout holds the fixed positions, and
 * CreateButtonStruct builds the descriptions. Close destroys the view's own GameObject, so each
 * dialog instance is shown only once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Constant;
using Solleren.TSS.RPC;
using UniRx;
using UnityEngine;

public class DialogView : NGUIBase
{
    /// <summary>
    /// Background width used only for three buttons in a row whose middle entry is Center. Every
    /// other case uses DialogWidth, and the height is always DialogHeight.
    /// </summary>
    private const int DialogWideWidth = 640;
    private const int DialogWidth = 540;
    private const int DialogHeight = 400;

    [SerializeField]
    private UISprite dialogBackGround;

    [SerializeField]
    private UIButton closeButton;

    [SerializeField]
    private UILabel titleLabel;

    [SerializeField]
    private UILabel messageLabel;

    [SerializeField]
    private Prefab buttonPrefab;

    [SerializeField]
    private GameObject buttonRoot;

    /// <summary>
    /// Holds the views from the latest ShowDialog in the same order as its buttonStructures, and
    /// AdjustUI indexes them by that order.
    /// </summary>
    private List<DialogButtonView> dialogButtons;

    /// <summary>
    /// Holds fixed local positions relative to buttonRoot for each arrangement. Each method returns
    /// a new list read by index, so entry 0 goes to the first button. Row buttons sit at y -130,
    /// 200 apart for two or three buttons and 120 apart in the Top and Bottom variants.
    /// </summary>
    public static class ButtonPositionLayout
    {
        /// <summary>
        /// AdjustUI reads this value only from the middle entry of a three-button list. For one or
        /// two buttons it is ignored.
        /// </summary>
        public enum LayoutPosition
        {
            Left,
            Right,
            Center,
            TopCenter,
            BottomCenter,
        }

        public static List<Vector3> GetLayoutCenter()
        {
            var positionList = new List<Vector3>();
            positionList.Add(new Vector3(0, -130, 0));
            return positionList;
        }

        public static List<Vector3> GetLayoutLeftRight()
        {
            var positionList = new List<Vector3>();
            positionList.Add(new Vector3(-100, -130, 0));
            positionList.Add(new Vector3(100, -130, 0));
            return positionList;
        }

        public static List<Vector3> GetLayoutLeftCenterRight()
        {
            var positionList = new List<Vector3>();
            positionList.Add(new Vector3(-200, -130, 0));
            positionList.Add(new Vector3(0, -130, 0));
            positionList.Add(new Vector3(200, -130, 0));
            return positionList;
        }

        /// <summary>
        /// The middle button sits at y 0, 130 above the two side buttons.
        /// </summary>
        public static List<Vector3> GetLayoutLeftTopCenterRight()
        {
            var positionList = new List<Vector3>();
            positionList.Add(new Vector3(-120, -130, 0));
            positionList.Add(new Vector3(0, 0, 0));
            positionList.Add(new Vector3(120, -130, 0));
            return positionList;
        }

        /// <summary>
        /// The side buttons are raised to y -50 and the middle button drops to -140, below them.
        /// </summary>
        public static List<Vector3> GetLayoutLeftBottomCenterRight()
        {
            var positionList = new List<Vector3>();
            positionList.Add(new Vector3(-120, -50, 0));
            positionList.Add(new Vector3(0, -140, 0));
            positionList.Add(new Vector3(120, -50, 0));
            return positionList;
        }
    }

    public interface IDialogButton
    {
        ButtonPositionLayout.LayoutPosition layoutPosition { get; set; }
        string mainText { get; set; }
        int? costNumber { get; set; }
        Action onClick { get; set; }
    }

    /// <summary>
    /// Carries the data for one button. spriteType is not part of IDialogButton, so it reaches the
    /// button view only through the ButtonStruct passed to InitializeUI.
    /// </summary>
    public class ButtonStruct : IDialogButton
    {
        public ButtonStruct(
            ButtonPositionLayout.LayoutPosition layoutPosition,
            Constants.ButtonSpriteType spriteType,
            string mainText,
            int? costNumber,
            Action onClick = null)
        {
            this.layoutPosition = layoutPosition;
            this.spriteType = spriteType;
            this.mainText = mainText;
            this.costNumber = costNumber;
            this.onClick = onClick;
        }

        public ButtonPositionLayout.LayoutPosition layoutPosition { get; set; }
        public Constants.ButtonSpriteType spriteType { get; set; }
        public string mainText { get; set; }
        public int? costNumber { get; set; }
        public Action onClick { get; set; }
    }

    /// <summary>
    /// ボタンに価格の種類を付けないダイアログ (LotPriceType.FreeFirst)
    /// </summary>
    public void ShowDialog(
        List<ButtonStruct> buttonStructures,
        string title,
        string message,
        bool isCloseButton)
    {
        // Defaults to LotPriceType.FreeFirst with no ticket lot type.
        ShowDialog(buttonStructures, title, message, isCloseButton, LotPriceType.FreeFirst);
    }

    public void ShowDialog(
        List<ButtonStruct> buttonStructures,
        string title,
        string message,
        bool isCloseButton,
        LotPriceType lotPriceType,
        TicketLotType? ticketLotType = null)
    {
        // Open activates the object and forces full-screen handling first. The view then takes the
        // NGUI root's x and y and keeps its own z.
        Open();
        transform.position = new Vector3(NGUIUtility.Root.transform.position.x, NGUIUtility.Root.transform.position.y, transform.position.z);

        // 閉じるボタン
        if (isCloseButton)
        {
            // ThrottleFirst passes the first click and drops any click within the next second, so
            // a double tap cannot call Close twice. AddTo(this) disposes the subscription when
            // Close destroys this object.
            closeButton.OnClickAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(1))
                .Subscribe(_ =>
                {
                    Close();
                })
                .AddTo(this);
            closeButton.isEnabled = true;
            Utility.SetActiveRecursively(closeButton.gameObject, true);
        }
        else
        {
            // The close button is hidden rather than destroyed, so it stays in the hierarchy.
            Utility.SetActiveRecursively(closeButton.gameObject, false);
        }

        // ボタンの表示
        dialogButtons = new List<DialogButtonView>();
        // Buttons are created in list order, and AdjustUI relies on that order to match positions
        // to views.
        foreach (var buttonStructure in buttonStructures)
        {
            var dialogButton = NGUIUtility.InstantiateGetComponent<DialogButtonView>(buttonRoot, buttonPrefab.gameObject);
            dialogButton.InitializeUI(buttonStructure, lotPriceType, ticketLotType);
            // This subscription only closes the dialog, throttled to one click per second. It does
            // not itself invoke the ButtonStruct's onClick.
            new Action<DialogButtonView>((v) =>
            {
                v.Button.OnClickAsObservable()
                    .ThrottleFirst(TimeSpan.FromSeconds(1))
                    .Subscribe(_ =>
                    {
                        Close();
                    })
                    .AddTo(this);
            }).Invoke(dialogButton);
            dialogButton.Button.isEnabled = true;
            dialogButtons.Add(dialogButton);
        }

        // UI反映
        titleLabel.text = title ?? string.Empty;
        // A null title becomes an empty string, but the message is assigned as given.
        messageLabel.text = message;
        // Must run after the loop, because AdjustUI indexes dialogButtons.
        AdjustUI(buttonStructures);
    }

    /// <summary>
    /// Places buttons by count: one button goes to the center, and two go left then right in list
    /// order. Three buttons follow the middle entry's layoutPosition; for example, Center puts them
    /// at x -200, 0, 200 and widens the background to 640. With zero or more than three buttons, or
    /// a middle entry of Left or Right, no position is set, so the prefab's position stays and the
    /// width is 540.
    /// </summary>
    private void AdjustUI(List<ButtonStruct> buttonStructures)
    {
        var layoutPositions = buttonStructures.Select(structure => structure.layoutPosition);
        var width = DialogView.DialogWidth;
        if (layoutPositions.Count() == 1)
        {
            var positionList = ButtonPositionLayout.GetLayoutCenter();
            dialogButtons[0].transform.localPosition = positionList[0];
        }
        else if (layoutPositions.Count() == 2)
        {
            var positionList = ButtonPositionLayout.GetLayoutLeftRight();
            dialogButtons[0].transform.localPosition = positionList[0];
            dialogButtons[1].transform.localPosition = positionList[1];
        }
        else if (layoutPositions.Count() == 3)
        {
            switch (buttonStructures[1].layoutPosition)
            {
                case ButtonPositionLayout.LayoutPosition.Center:
                    var centerPositionList = ButtonPositionLayout.GetLayoutLeftCenterRight();
                    dialogButtons[0].transform.localPosition = centerPositionList[0];
                    dialogButtons[1].transform.localPosition = centerPositionList[1];
                    dialogButtons[2].transform.localPosition = centerPositionList[2];
                    width = DialogView.DialogWideWidth;
                    break;
                case ButtonPositionLayout.LayoutPosition.TopCenter:
                    var topCenterPositionList = ButtonPositionLayout.GetLayoutLeftTopCenterRight();
                    dialogButtons[0].transform.localPosition = topCenterPositionList[0];
                    dialogButtons[1].transform.localPosition = topCenterPositionList[1];
                    dialogButtons[2].transform.localPosition = topCenterPositionList[2];
                    break;
                case ButtonPositionLayout.LayoutPosition.BottomCenter:
                    var bottomCenterPositionList = ButtonPositionLayout.GetLayoutLeftBottomCenterRight();
                    dialogButtons[0].transform.localPosition = bottomCenterPositionList[0];
                    dialogButtons[1].transform.localPosition = bottomCenterPositionList[1];
                    dialogButtons[2].transform.localPosition = bottomCenterPositionList[2];
                    break;
                default:
                    break;
            }
        }
        // Always applied, so the background is DialogHeight tall and either 540 or 640 wide.
        dialogBackGround.width = width;
        dialogBackGround.height = DialogHeight;
    }

    public void Open()
    {
        Utility.SetActiveRecursively(this.gameObject, true);
        this.GetComponent<NGUIRootHandler>().SetForceFullScreen(true);
    }

    /// <summary>
    /// 随意表示のため、Resouces経由ではなくボタンの要素は削除はする
    /// </summary>
    public void Close()
    {
        // Full-screen forcing is released before destruction. The instantiated buttons go first,
        // then every remaining direct child, then the view's own GameObject.
        Utility.SetActiveRecursively(this.gameObject, false);
        this.GetComponent<NGUIRootHandler>().SetForceFullScreen(false);
        foreach (Transform child in buttonRoot.gameObject.transform)
        {
            DestroyImmediate(child.gameObject);
        }
        foreach (Transform child in this.gameObject.transform)
        {
            DestroyImmediate(child.gameObject);
        }
        DestroyImmediate(this.gameObject);
    }

    /// <summary>
    /// Shorthand for a button with no cost number and no click action.
    /// </summary>
    public static ButtonStruct CreateButtonStruct(
        ButtonPositionLayout.LayoutPosition layoutPosition,
        Constants.ButtonSpriteType spriteType,
        string mainText)
    {
        return CreateButtonStruct(layoutPosition, spriteType, mainText, null);
    }

    public static ButtonStruct CreateButtonStruct(
        ButtonPositionLayout.LayoutPosition layoutPosition,
        Constants.ButtonSpriteType spriteType,
        string mainText,
        int? costNumber,
        Action onClick = null)
    {

        return new ButtonStruct(layoutPosition, spriteType, mainText, costNumber, onClick);
    }
}
