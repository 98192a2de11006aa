/*
 * Displays one assist ability row: a header, the ability name with level, and a button that runs
 * an action supplied by the caller. Initialize must run before the button does anything, since it
 * stores the action and registers the handler. Open and Close only switch the object's own active
 * state.
 */
using UnityEngine;


using EZGUI;

using Solleren.Tappsy;

/// <summary>
/// アシストアビリティのカラムViewクラス
/// </summary>
public class AssistAbilityColumn : MonoBehaviour {
    [SerializeField]
    private SpriteText abilityHeader;
    [SerializeField]
    private SpriteText abilityNameWithLevel;

    [SerializeField]
    private UIButton showAssistDetailButton;

    private System.Action showAbilityDetailAction;

    /// <summary>
    /// 初期化を行う
    /// </summary>
    /// <param name="showAbilityDetailAction">ボタンを押した際のアクション</param>
    public void Initialize(System.Action showAbilityDetailAction)
    {
        this.showAbilityDetailAction = showAbilityDetailAction;
        showAssistDetailButton.SetInputDelegate(OnShowAssistDetailButton);
    }

    /// <summary>
    /// ヘッダーと名前を設定
    /// </summary>
    /// <param name="headerStr">ヘッダーデータ</param>
    /// <param name="abilityNameWithLevel">名前データ</param>
    public void SetData(string headerStr, string abilityNameWithLevel)
    {
        this.abilityHeader.Text = headerStr;
        this.abilityNameWithLevel.Text = abilityNameWithLevel;
    }

    public void Open()
    {
        Utility.SetActiveSelf(gameObject, true);
    }

    public void Close()
    {
        Utility.SetActiveSelf(gameObject, false);
    }

    /// <summary>
    /// Acts only on release, and does nothing when no action was supplied.
    /// </summary>
    private void OnShowAssistDetailButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.RELEASE) {
            return;
        }

        if (showAbilityDetailAction != null) {
            showAbilityDetailAction();
        }
    }
}
