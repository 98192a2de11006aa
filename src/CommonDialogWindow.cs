/*
 * Builds and lays out a reusable message dialog made of a sized panel background, a scroll list
 * for extra items, message text and up to three buttons. Awake finds a camera, creates the
 * background from a prefab and sizes the panel to Middle. SetDialogSize turns a DialogSize into a
 * width and a height, taking the height from the message line count for the Auto kinds, and then
 * places the scroll area, the button row and the text to fit. SetDialogData gathers the non-null
 * buttons, swaps the scroll list items, sets the modal collider and lays out the buttons by count.
 * Modal reads the panelSize stored by the last sizing, and AddItems copies the layer set during
 * sizing, so a dialog should be sized before its data is set.
 */
using Solleren.TSS.Models;
using EZGUI;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// 共通ダイアログ
/// </summary>
public class CommonDialogWindow : MonoBehaviour
{
    #region SerializeField
    /// <summary>
    /// Instantiated once in Awake and parented under this object; the CommonPanelBackground found
    /// under it becomes `background`.
    /// </summary>
    [SerializeField]
    private GameObject backgroundPrefab;

    /// <summary>
    /// Its viewable area is recomputed on every sizing, and AddItems and RemoveItems fill and empty
    /// it.
    /// </summary>
    [SerializeField]
    private CommonUIScrollList scrollList;

    /// <summary>
    /// Used when there is one button or three; with two buttons it is hidden.
    /// </summary>
    [SerializeField]
    private UIButton centerButton;

    /// <summary>
    /// The IsButtonEnable setter checks it for null before use, but the one- and two-argument
    /// button layouts also reach it.
    /// </summary>
    [SerializeField]
    private UIButton leftButton;

    [SerializeField]
    private UIButton rightButton;

    /// <summary>
    /// Receives the message; its text width is capped at the panel width minus textPadding.
    /// </summary>
    [SerializeField]
    private UIListItemContainer dialogText;
    #endregion

    private CommonPanelBackground background;

    /// <summary>
    /// SetDialogData passes this as the modal flag on every call, so callers cannot choose modality
    /// per dialog.
    /// </summary>
    [SerializeField]
    private bool defaultModal = true;

    /// <summary>
    /// プロジェクトごとに異なるダイアログの大きさを指定可能にする
    /// </summary>
    public DialogSize dialogWindowSize { get; set; }

    /// <summary>
    /// With two buttons they sit at x = +48 and -48; with three, the side buttons sit at +88 and
    /// -88 and the center button at 0.
    /// </summary>
    const float twoButtonOffsetX = 48;

    const float threeButtonOffsetX = 88;

    const float viewAreaOffsetX = 40;

    /// <summary>
    /// The scroll area is the panel minus these offsets, e.g. Middle 272x220 gives a 232x116
    /// viewable area.
    /// </summary>
    const float viewAreaOffsetY = 104;

    /// <summary>
    /// Sets the button row at y = -(height - 80) / 2, e.g. a panel height of 220 puts it at -70.
    /// </summary>
    const float buttonOffsetY = 80;

    const float textPadding = 50;

    /// <summary>
    /// After SetDialogData this holds the caller's own list by reference, so a later RemoveItems
    /// empties that same list.
    /// </summary>
    private List<IUIListObject> uiObjectList = new List<IUIListObject>();

    /// <summary>
    /// Written by each successful sizing; when the dialog is not modal, Modal uses its x and y as
    /// the collider size.
    /// </summary>
    private Vector3 panelSize;

    /// <summary>DialogSize.MiddleWideのときの幅</summary>
    private int dialogSizeWideX = 300;

    /// <summary>DialogSize.MiddleWideのときの高さ</summary>
    private int dialogSizeMiddleY = 218;

    /// <summary>幅、高さ固定サイズ表示の際の各ダイアログサイズ</summary>
    private Vector2[] dialogSizeFormat = new[] { 
        new Vector2(272f, 160f), 
        new Vector2(300f, 160f), 
        new Vector2(272f, 220f), 
        new Vector2(272f, 280f), 
        new Vector2(360f, 280f), 
        new Vector2(360f, 328f) };
    /// <summary>メッセージが何行まで大きさSmallにおさまるか、を定義</summary>
    private DialogLine2Size[] dialogLine2Size = new[]
    {
        new DialogLine2Size(DialogSize.Small, 3),
        new DialogLine2Size(DialogSize.SmallWide, 3),
        new DialogLine2Size(DialogSize.Middle, 7),
        new DialogLine2Size(DialogSize.Large, 11),
        new DialogLine2Size(DialogSize.XLarge, 15),
    };

    /// <summary>行数とダイアログサイズの対応</summary>
    private struct DialogLine2Size
    {
        /// <summary>ダイアログサイズ</summary>
        public DialogSize dialogSize;
        /// <summary>おさまる最大行数</summary>
        public int lineCount;
        public DialogLine2Size(DialogSize dialogSize, int lineCount)
        {
            this.dialogSize = dialogSize;
            this.lineCount = lineCount;
        }
    }

    /// <summary>ダイアログを描画するカメラ</summary>
    private Camera commonDialogCamera;

    /// <summary>ボタンを押せるか</summary>
    private bool _isButtonEnable = true;

    /// <summary>ボタンを押せるか</summary>
    public bool IsButtonEnable
    {
        get
        {
            return this._isButtonEnable;
        }
        // Besides storing the flag, it toggles controlIsEnabled on the right and left buttons;
        // OnButton also checks the flag, so taps on every button, center included, are ignored
        // while it is false.
        set
        {
            this._isButtonEnable = value;
            ChangeButtonColor(rightButton, value);
            if (leftButton != null)
            {
                ChangeButtonColor(leftButton, value);
            }
        }
    }

    /// <summary>レイヤーを設定</summary>
    public void Setlayer(int layernum, GameObject obj)
    {
        // 子オブジェクトも含め、レイヤーを変更
        foreach (MonoBehaviour child in obj.GetComponentsInChildren<MonoBehaviour>())
        {
            // Only objects carrying an active MonoBehaviour are reached; objects with several such
            // components are simply set several times.
            if (child != null)
            {
                child.gameObject.layer = layernum;
            }
        }
    }

    /// <summary>ダイアログを表示するカメラに合わせて位置とレイヤーを調整する</summary>
    public bool AdjustScreen(bool isError)
    {
        // ＊ただしNGUIが開いていた場合はこれの必要はない
        if (NGUIRoot.Instance.IsNGUIViewOpen)
        {
            // ＊Defaultレイヤを表示するカメラである必要があるため、カメラまわりは特に触らない
            this.transform.position = EZGUIOverlayCamera.Instance.CommonDialogPosition;

            // With an NGUI view open, only the position changes; layer and commonDialogCamera keep
            // their earlier values.
            return true;
        }

        // guiCameraがある場合はguiCameraに合わせる
        GameObject go = null;
        // The GUI camera and GUI layer are preferred; the MainCamera and Default layer below are
        // only a fallback.
        go = GameObject.Find("GUICamera");
        int layer = -1;
        layer = LayerMask.NameToLayer("GUI");

        // GUIがなければ、メインカメラを検索
        if (go == null)
        {
            go = GameObject.Find("MainCamera");
            layer = LayerMask.NameToLayer("Default");
        }
        // 検索できていなければ、終了
        if (go == null)
        {
            // Returning false makes SetDialogSize log and skip all layout, leaving panelSize
            // unchanged.
            return false;
        }

        // Must run before items are added, because AddItems copies this object's layer to each
        // item.
        Setlayer(layer, this.gameObject);

        commonDialogCamera = go.GetComponent<Camera>();
        Vector3 panelPosition = go.transform.position;
        const int distance = 10;
        // The dialog is placed 10 units further along world z than the camera, with the same x and
        // y.
        this.transform.position = new Vector3(panelPosition.x, panelPosition.y, panelPosition.z + distance);

        return true;
    }

    /// <summary>
    /// カメラを探し、背景を生成してダイアログを初期化する
    /// </summary>
    private void Awake()
    {
        GameObject go = GameObject.Find("GUICamera");
        if (go == null)
        {
            go = GameObject.Find("MainCamera");    
        }
        commonDialogCamera = go.GetComponent<Camera>();
        GameObject backgroundGo = Instantiate(backgroundPrefab, Vector3.zero, Quaternion.identity) as GameObject;
        backgroundGo.transform.parent = transform;

        // The first CommonPanelBackground found in this hierarchy is taken, which is expected to
        // be the instance created just above.
        background = GetComponentInChildren<CommonPanelBackground>();

        // バックグラウンドのクローズボタンは使わないため非表示にしておく
        background.CloseButton.Hide(true);
        // 最初は大きさMiddleで初期化
        SetDialogSize(DialogSize.Middle, null, AlignmentType.Center, false);
    }

    /// <summary>
    /// ダイアログのサイズ設定
    /// </summary>
    public void SetDialogSize(DialogSize size, string message, AlignmentType alignmentType, bool isError)
    {
        // For Auto, AutoMiddle and AutoWide, message must be non-null, because GetDialogHeight
        // splits it; the Middle call in Awake passes null safely.
        SetDialogSize(GetDialogWidth(size), GetDialogHeight(size, message), alignmentType, isError);
    }

    /// <summary>
    /// ダイアログのサイズ設定
    /// </summary>
    private void SetDialogSize(float dialogWidth, float dialogHeight, AlignmentType alignmentType, bool isError)
    {
        if ( !AdjustScreen(isError) )
        {
            Debug.Log("CommonDialogWindow.AdjustScreen Error");
            return;
        }
        
        // Layout below uses the values read back from background rather than the arguments.
        background.Width = dialogWidth;
        background.Height = dialogHeight;

        float width = background.Width;
        float height = background.Height;

        // パネルサイズを記録しておく
        panelSize = new Vector3(width, height, 0.01f);
        scrollList.viewableArea = new Vector2(width - viewAreaOffsetX, height - viewAreaOffsetY);
        // The area is given both in world units and as pixel dimensions through the dialog camera.
        scrollList.SetViewableAreaPixelDimensions(commonDialogCamera, (int)(width - viewAreaOffsetX), (int)(height - viewAreaOffsetY));

        // Requires a direct child named "Buttons"; the row is centered at x = 0 and pushed
        // slightly forward at z = -0.1.
        var buttonsGameObject = this.transform.FindChild("Buttons");
        buttonsGameObject.transform.localPosition = new Vector3(0f, -((float)height - buttonOffsetY) / 2, -0.1f);

        // 最大描画幅も決めておく
        this.dialogText.spriteText.maxWidth = width - textPadding;
        dialogText.spriteText.SetAlignment(alignmentType);

        // 文字の場所を調整
        if (alignmentType == AlignmentType.Left)
        {
            // Left alignment moves the text anchor to the left edge of the viewable area, e.g.
            // width 272 gives x = -(272 - 40) / 2 = -116.
            this.dialogText.spriteText.transform.localPosition = new Vector3(-((background.Width - viewAreaOffsetX) / 2), 0f, 0f);
            this.dialogText.spriteText.SetAnchor(SpriteText.Anchor_Pos.Upper_Left);
        }
        else
        {
            // Center and Right both end up here, with an Upper_Center anchor at the origin.
            this.dialogText.spriteText.transform.localPosition = new Vector3(0f, 0f, 0f);
            this.dialogText.spriteText.SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
        }
    }

    /// <summary>ダイアログの横幅</summary>
    private float GetDialogWidth(DialogSize dialogSize)
    {
        // Any value not matched below keeps the Small width of 272.
        var width = dialogSizeFormat[(int)DialogSize.Small].x;
        switch (dialogSize)
        {
            case DialogSize.Small:
            case DialogSize.SmallWide:
            case DialogSize.Middle:
            case DialogSize.Large:
            case DialogSize.Wide:
            case DialogSize.XLarge:
                width = dialogSizeFormat[(int)dialogSize].x;
                break;

            case DialogSize.MiddleWide:
                // MiddleWide is the only preset whose width comes from a field rather than the
                // table.
                width = this.dialogSizeWideX;
                break;

            // The Auto kinds take a fixed width from a preset: Auto uses 272 from Small,
            // AutoMiddle uses 272 from Middle and AutoWide uses 360 from Wide.
            case DialogSize.Auto:
                width = dialogSizeFormat[(int)DialogSize.Small].x;
                break;
            case DialogSize.AutoMiddle:
                width = dialogSizeFormat[(int)DialogSize.Middle].x;
                break;

            case DialogSize.AutoWide:
                width = dialogSizeFormat[(int)DialogSize.Wide].x;
                break;
            default:
                break;
        }

        return width;
    }

    /// <summary>ダイアログの縦幅</summary>
    private float GetDialogHeight(DialogSize dialogSize, string message)
    {
        // SmallWide is not listed below, so it keeps this Small height of 160, which matches its
        // table height.
        var height = dialogSizeFormat[(int)DialogSize.Small].y;

        switch (dialogSize)
        {
            case DialogSize.Small:
            case DialogSize.Middle:
            case DialogSize.Large:
            case DialogSize.Wide:
            case DialogSize.XLarge:
                height = dialogSizeFormat[(int)dialogSize].y;
                break;
            case DialogSize.MiddleWide:
                height = this.dialogSizeMiddleY;
                break;

            case DialogSize.Auto:
            case DialogSize.AutoMiddle:
            case DialogSize.AutoWide:
                // The line count is the number of '\n'-separated parts, e.g. "a\nb" gives 2 and a
                // trailing newline adds one more.
                var messageLines = message.Split('\n');
                // All three Auto kinds share this height rule; they differ only in width.
                height = GetAutoSizingDialogHeight(messageLines.Length);
                break;
        }

        return height;
    }

    /// <summary>行数から、Autoサイズの高さを決定</summary>
    private float GetAutoSizingDialogHeight(int messageRows)
    {
        // The last entry, XLarge with 15 lines, is passed as the default value.
        var heigth2Size = dialogLine2Size[dialogLine2Size.Length - 1];
        // The predicate matches entries whose lineCount is at least messageRows, e.g. 5 rows match
        // Middle, Large and XLarge but not Small or SmallWide.
        var dialogSize = dialogLine2Size.FirstOrDefaultValue((ls) => messageRows <= ls.lineCount, heigth2Size).dialogSize;
        return this.dialogSizeFormat[(int)dialogSize].y;
    }

    /// <summary>無効化時にスクロールリストの項目を解除する</summary>
    private void OnDisable()
    {
        // Disabling the dialog drops its scroll items, so a reopened dialog needs its list passed
        // again through SetDialogData.
        RemoveItems();
    }

    #region DialogData

    /// <summary>
    /// ダイアログの表示内容を記録する
    /// </summary>
    public void SetDialogData(string message, List<IUIListObject> list, ICommonDialogButton button1, ICommonDialogButton button2, ICommonDialogButton button3)
    {
        // Null buttons are skipped and the rest are compacted, e.g. passing button1 and button3
        // only gives a two-button layout with button1 on the right.
        var buttonList = new List<ICommonDialogButton>();
        if (button1 != null)
        {
            buttonList.Add(button1);
        }
        if (button2 != null)
        {
            buttonList.Add(button2);
        }
        if (button3 != null)
        {
            buttonList.Add(button3);
        }

        SetDialogDataInternal(message, list, buttonList, this.defaultModal);
    }

    #endregion

    /// <summary>
    /// ダイアログの表示内容を記録する
    /// </summary>
    private void SetDialogDataInternal(string message, List<IUIListObject> list, List<ICommonDialogButton> buttonData, bool modal)
    {
        // Old items are always removed first; a null list leaves the scroll list empty.
        RemoveItems();
        if (list != null)
        {
            this.uiObjectList = list;
            AddItems(this.uiObjectList);
        }

        _SetDialogData(message, buttonData, modal);
    }

    private void _SetDialogData(string message, List<ICommonDialogButton> buttonData, bool modal)
    {
        // The recursive activation also re-enables buttons hidden earlier, which is why the
        // layouts below hide the unused buttons again afterwards.
        var panel = GetComponent<UIBistateInteractivePanel>();
        Utility.SetActiveRecursively(panel.gameObject, true);

        // Uses panelSize from the last sizing, so a non-modal collider matches the most recent
        // panel.
        Modal(modal);
        // A count outside 1 to 3, such as zero, matches no case and leaves every button as the
        // activation above left it.
        switch (buttonData.Count)
        {
            case 1:
                SetButtonPosition(centerButton, 0);
                HideButton(rightButton);
                HideButton(leftButton);
                SetupCenterButton(buttonData[0]);
                break;

            case 2:
                HideButton(centerButton);
                SetButtonPosition(rightButton, twoButtonOffsetX);
                SetButtonPosition(leftButton, -twoButtonOffsetX);
                // The first button goes on the right and the second on the left; with three, the
                // third takes the center.
                SetupRightButton(buttonData[0]);
                SetupLeftButton(buttonData[1]);
                break;

            case 3:
                SetButtonPosition(centerButton, 0);
                SetButtonPosition(rightButton, threeButtonOffsetX);
                SetButtonPosition(leftButton, -threeButtonOffsetX);
                SetupRightButton(buttonData[0]);
                SetupLeftButton(buttonData[1]);
                SetupCenterButton(buttonData[2]);
                break;
        }

        SetDialogMessage(message);
    }

    /// <summary>中央ボタンの設定</summary>
    private void SetupCenterButton(ICommonDialogButton d)
    {
        // Empty or null text falls back to the Accept term; the left button falls back to Decline
        // instead.
        centerButton.Text = !string.IsNullOrEmpty(d.Text) ? d.Text : TermDefinition.Instance.Accept;
        centerButton.Data = d;
        centerButton.SetInputDelegate(OnButton);
    }

    /// <summary>左ボタンの設定</summary>
    private void SetupLeftButton(ICommonDialogButton d)
    {
        leftButton.Text = !string.IsNullOrEmpty(d.Text) ? d.Text : TermDefinition.Instance.Decline;
        leftButton.Data = d;
        leftButton.SetInputDelegate(OnButton);
    }

    /// <summary>右ボタンの設定</summary>
    private void SetupRightButton(ICommonDialogButton d)
    {
        rightButton.Text = !string.IsNullOrEmpty(d.Text) ? d.Text : TermDefinition.Instance.Accept;
        rightButton.Data = d;
        rightButton.SetInputDelegate(OnButton);
    }

    /// <summary>ボタンが押されたときの処理</summary>
    private void OnButton(ref POINTER_INFO ptr)
    {
        // Only taps count, and only while IsButtonEnable is true; the button's Data must be the
        // ICommonDialogButton stored by the setup methods.
        if (IsButtonEnable && ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            var button = ptr.targetObj.Data as ICommonDialogButton;
            if (button != null && button.Func != null)
            {
                // Func receives the button's own Data string, which is null for the two-argument
                // ButtonStruct constructor.
                button.Func(button.Data);
            }
        }
    }

    /// <summary>スクロールリストに項目を追加する</summary>
    private void AddItems(List<IUIListObject> list)
    {
        foreach (IUIListObject item in list)
        {
            // 子オブジェクトも含め、ダイアログと同じレイヤーにする
            foreach (Transform child in item.gameObject.GetComponentsInChildren<Transform>(true))
            {
                // Passing true includes inactive children, so hidden parts of an item also get the
                // dialog's layer.
                child.gameObject.layer = this.gameObject.layer;
            }
            scrollList.AddItem(item);
        }
    }

    /// <summary>スクロールリストから項目を削除する</summary>
    private void RemoveItems()
    {
        // With nothing recorded, the scroll list is left untouched.
        if (uiObjectList.Count <= 0)
        {
            return;
        }

        foreach (IUIListObject item in uiObjectList)
        {
            scrollList.RemoveItem(item, true);
        }
        uiObjectList.Clear();
    }

    /// <summary>
    /// メッセージを設定する（色指定がなければ既定の文字色を付ける）
    /// </summary>
    public void SetDialogMessage(string message)
    {
        if (string.IsNullOrEmpty(message))
        {
            dialogText.Text = string.Empty;
        }
        else if (Regex.IsMatch(message, @"^\[#[0-9a-fA-F]{6}\]"))
        {
            // A message that already starts with a [#RRGGBB] color tag keeps its own color.
            dialogText.Text = message;
        }
        else
        {
            // Other messages get the default color tag prepended, e.g. "Hello" becomes
            // "[#24162A]Hello".
            dialogText.Text = "[#24162A]" + message;
        }
    }

    /// <summary>左右ボタンの使用可否を設定</summary>
    public void EnableButton(bool isEnableRightButton, bool isEnableLeftButton)
    {
        // This sets controlIsEnabled directly and leaves _isButtonEnable unchanged; the
        // one-argument overload below touches only the right button.
        leftButton.GetComponent<UIButton>().controlIsEnabled = isEnableLeftButton;
        rightButton.GetComponent<UIButton>().controlIsEnabled = isEnableRightButton;
    }

    /// <summary>右ボタンの使用可否を設定</summary>
    public void EnableButton(bool isEnableRightButton)
    {
        rightButton.GetComponent<UIButton>().controlIsEnabled = isEnableRightButton;
    }

    /// <summary>ボタンの横位置を設定して表示する</summary>
    private void SetButtonPosition(UIButton button, float x)
    {
        Vector3 position = button.transform.localPosition;
        position.x = x;
        // Resetting z to 0 puts every shown button on the same depth inside the button row.
        position.z = 0f;
        button.transform.localPosition = position;
        button.Hide(false);
    }

    /// <summary>ボタンを非表示にする</summary>
    private void HideButton(UIButton button)
    {
        // The button is both deactivated and hidden; SetButtonPosition only reverses the hiding,
        // and the next SetDialogData reactivates it.
        Utility.SetActiveRecursively(button.gameObject, false);
        button.Hide(true);
    }

    /// <summary>モーダル表示の切り替え</summary>
    private void Modal(bool sw)
    {
        BoxCollider boxCollider = GetComponent<BoxCollider>();
        Vector3 size = boxCollider.size;
        // When modal, the collider on this object grows to 4800x3200 instead of covering only the
        // panel; a BoxCollider must be present.
        size.x = sw ? 4800f : panelSize.x;
        size.y = sw ? 3200f : panelSize.y;
        boxCollider.size = size;
        background.Modal = sw;
    }

    #region Button

    /// <summary>
    /// Func receives the Data string when the button is tapped.
    /// </summary>
    public class ButtonStruct : ICommonDialogButton
    {
        /// <summary>
        /// データ無しのボタン
        /// </summary>
        public ButtonStruct(string text, Action<string> onClick)
            : this(text, onClick, null)
        {
        }

        public ButtonStruct(string text, Action<string> func, string data)
        {
            this.Text = text;
            this.Func = func;
            this.Data = data;
        }

        public string Text
        {
            get;
            set;
        }

        public string Data
        {
            get;
            set;
        }

        public Action<string> Func
        {
            get;
            set;
        }
    }

    public class ButtonBlockSendMessage : ICommonDialogButton
    {
        public string sendMessage;

        private GameObject controller;

        public ButtonBlockSendMessage(string text, string sendMessage, string data, GameObject controller)
        {
            this.Text = text;
            this.sendMessage = sendMessage;
            this.Data = data;
            // The lambda ignores its argument and reads this.Data at call time, so changing Data
            // later changes what is sent; it targets the controller passed to the constructor.
            this.Func = (x) =>
            {
                controller.SendMessage(sendMessage, this.Data);
            };
        }

        public string Text
        {
            get;
            set;
        }

        public string Data
        {
            get;
            set;
        }

        public Action<string> Func
        {
            get;
            set;
        }
    }

    /// <summary>
    /// In SetDialogSize only Left gets its own placement; Center and Right are laid out the same
    /// way.
    /// </summary>
    public enum AlignmentType
    {
        Left,
        Center,
        Right,
    }

    public interface ICommonDialogButton
    {
        string Text { get; set; }
        string Data { get; set; }
        Action<string> Func { get; set; }
    }

    /// <summary>
    /// The first six values double as indexes into dialogSizeFormat and dialogLine2Size lookups, so
    /// their order must not change.
    /// </summary>
    public enum DialogSize
    {
        /// <summary>272, 160</summary>
        Small,
        /// <summary>300, 160</summary>
        SmallWide,
        /// <summary>272, 220</summary>
        Middle,

        /// <summary>272, 280</summary>
        Large,

        /// <summary>360, 280</summary>
        Wide,

        /// <summary>360, 328</summary>
        XLarge,

        /// <summary>dialogSizeWideX, dialogSizeMiddleY</summary>
        MiddleWide,

        /// <summary>Auto</summary>
        Auto,

        /// <summary>Auto Middle</summary>
        AutoMiddle,

        /// <summary>Auto Wide</summary>
        AutoWide
    }

    /// <summary>
    /// CommonDialogWindowのボタン背景色を変更
    /// </summary>
    /// <param name="buttton">対象ボタン</param>
    /// <param name="isEnable">使用可否</param>
    private static void ChangeButtonColor(UIButton buttton, bool isEnable)
    {
        // Only controlIsEnabled is changed here.
        buttton.controlIsEnabled = isEnable;
    }
    #endregion
}
