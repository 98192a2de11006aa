/*
 * Extension methods on IDialogManager that turn a message plus optional callbacks into a common
 * dialog window. Most overloads only fill in defaults (button labels from TermDefinition.Instance,
 * no title, automatic size) and forward to the seven-argument ShowDialog that takes texts and
 * actions. That method wraps each action in a ButtonStruct whose handler runs the action and then
 * calls CloseDialog, so every button built there closes the dialog. The Async variants turn the
 * two button callbacks into a Task<Boolean> through a TaskCompletionSource.
 */
using System;
using Solleren.IteratorTasks;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;
using Solleren.TSS.Models.Master;
using Solleren.TSS.Models.Items;
using Solleren.TSS.RPC;
using Solleren.TSS.Models.Tasks;
using Solleren;
using Solleren.TSS.Models.Character;

namespace Solleren.TSS.Models {
  /// <summary>
  /// ダイアログで表示するようにした関数群
  /// </summary>
  public static class DialogExtensions {
    #region ShowOkDialog

    /// <summary>
    /// メッセージを表示するダイアログ
    /// </summary>
    /// <param name="message">表示するメッセージ</param>
    public static void ShowOkDialog(this IDialogManager manager, string message) {
      // Only an Ok button with no action, so pressing it just closes the dialog.
      manager.ShowDialog(
        message,
        TermDefinition.Instance.Ok,
        null, null, null,
        null,
        CommonDialogWindow.DialogSize.Auto);
    }

    /// <summary>
    /// メッセージを表示するダイアログ
    /// </summary>
    /// <param name="message">表示するメッセージ</param>
    /// <param name="dialogSize">ウィンドウのサイズ</param>
    public static void ShowOkDialog(this IDialogManager manager, string message, CommonDialogWindow.DialogSize dialogSize) {
      manager.ShowDialog(
        message,
        TermDefinition.Instance.Ok,
        null, null, null,
        null,
        dialogSize);
    }

    /// <summary>
    /// メッセージを表示するダイアログ
    /// </summary>
    /// <param name="message">表示するメッセージ</param>
    /// <param name="onCloseDialog">このダイアログが閉じられた時の処理</param>
    public static void ShowOkDialog(this IDialogManager manager, string message, Action onCloseDialog) {
      // onCloseDialog is attached to the Ok button, so it runs only when Ok is pressed, before the
      // dialog closes.
      manager.ShowDialog(
        message,
        TermDefinition.Instance.Ok,
        onCloseDialog, null, null,
        null,
        CommonDialogWindow.DialogSize.Auto);
    }

    /// <summary>
    /// メッセージを表示するダイアログ
    /// </summary>
    /// <param name="message">表示するメッセージ</param>
    /// <param name="title">ダイアログのタイトル</param>
    /// <param name="onCloseDialog">このダイアログが閉じられた時の処理</param>
    public static void ShowOkDialog(this IDialogManager manager, string message, string title, Action onCloseDialog) {
      manager.ShowDialog(
        message,
        TermDefinition.Instance.Ok,
        onCloseDialog, null, null,
        title,
        CommonDialogWindow.DialogSize.Auto);
    }
    #endregion

    #region ShowCloseDialog
    /// <summary>
    /// メッセージを表示するダイアログ
    /// "閉じる"ボタンがついている（閉じた時の処理なし）
    /// </summary>
    public static void ShowCloseDialog(this IDialogManager manager, string title, string message) {
      // Forwards a null callback, so the Close button only closes the dialog.
      manager.ShowCloseDialog(title, message, null);
    }

    /// <summary>
    /// メッセージを表示するダイアログ
    /// "閉じる"ボタンがついている
    /// </summary>
    /// <param name="message">表示するメッセージ</param>
    /// <param name="onCloseDialog">このダイアログが閉じられた時の処理</param>
    public static void ShowCloseDialog(this IDialogManager manager, string title, string message, Action onCloseDialog) {
      manager.ShowCloseDialog(
        title,
        message,
        onCloseDialog,
        CommonDialogWindow.DialogSize.Auto);
    }

    /// <summary>
    /// メッセージを表示するダイアログ
    /// "閉じる"ボタンがついている
    /// </summary>
    /// <param name="message">表示するメッセージ</param>
    /// <param name="onCloseDialog">このダイアログが閉じられた時の処理</param>
    /// <param name="dialogSize">ウィンドウのサイズ</param>
    public static void ShowCloseDialog(this IDialogManager manager, string title, string message, Action onCloseDialog, CommonDialogWindow.DialogSize dialogSize) {
      // Same shape as ShowOkDialog, with the Close label instead of Ok and a title.
      manager.ShowDialog(
        message,
        TermDefinition.Instance.Close,
        onCloseDialog, null, null,
        title,
        dialogSize);
    }

    #endregion

    #region ShowAcceptDeclineDialogAsync

    /// <summary>
    /// 承認ダイアログの詳細
    /// </summary>
    /// <param name="confirmText">メッセージ</param>
    public static Task<Boolean> ShowAcceptDeclineDialogAsync(this IDialogManager manager, String confirmText) {
      // The task completes only from the Accept (true) or Decline (false) button handlers. Nothing
      // here completes it otherwise, so callers awaiting it wait until one of the buttons is
      // pressed.
      var tcs = new TaskCompletionSource<Boolean>();
      manager.ShowDialog(confirmText, TermDefinition.Instance.Accept, () => {
        tcs.SetResult(true);
      }, TermDefinition.Instance.Decline, () => {
        tcs.SetResult(false);
      }, null, CommonDialogWindow.DialogSize.Auto);
      // Returned right away, before the user answers; the result arrives later through the button
      // callbacks.
      return tcs.Task;
    }

    /// <summary>
    /// 承認ダイアログの詳細
    /// </summary>
    /// <param name="confirmText">メッセージ</param>
    /// <param name="dialogSize">ウィンドウのサイズ</param>
    public static Task<Boolean> ShowAcceptDeclineDialogAsync(this IDialogManager manager, String confirmText, CommonDialogWindow.DialogSize dialogSize) {
      var tcs = new TaskCompletionSource<Boolean>();
      manager.ShowDialog(confirmText, TermDefinition.Instance.Accept, () => {
        tcs.SetResult(true);
      }, TermDefinition.Instance.Decline, () => {
        tcs.SetResult(false);
      }, null,
      dialogSize);
      return tcs.Task;
    }

    #endregion

    #region ShowAcceptDeclineDialog

    /// <summary>
    /// 承認ダイアログの詳細
    /// </summary>
    /// <param name="confirmText">承認の確認メッセージ</param>
    /// <param name="acceptAction">同意のコード</param>
    public static void ShowAcceptDeclineDialog(this IDialogManager manager, string confirmText, Action acceptAction) {
      // Keeps the untitled, automatic-size case on the same path as the overload that takes a
      // size.
      manager.ShowAcceptDeclineDialog(confirmText, acceptAction, CommonDialogWindow.DialogSize.Auto);
    }

    /// <summary>
    /// 承認ダイアログの詳細
    /// </summary>
    /// <param name="title">ダイアログのタイトル</param>
    /// <param name="confirmText">承認の確認メッセージ</param>
    /// <param name="acceptAction">同意のコード</param>
    public static void ShowAcceptDeclineDialog(this IDialogManager manager, string title, string confirmText, Action acceptAction) {
      manager.ShowAcceptDeclineDialog(title, confirmText, acceptAction, CommonDialogWindow.DialogSize.Auto);
    }

    /// <summary>
    /// 承認ダイアログの詳細
    /// </summary>
    /// <param name="confirmText">承認の確認メッセージ</param>
    /// <param name="acceptAction">同意のコード</param>
    /// <param name="dialogSize">ウィンドウのサイズ</param>
    public static void ShowAcceptDeclineDialog(this IDialogManager manager, string confirmText, Action acceptAction, CommonDialogWindow.DialogSize dialogSize) {
      // Decline gets a null action, so pressing it only closes the dialog and acceptAction never
      // runs.
      manager.ShowDialog(confirmText, TermDefinition.Instance.Accept, acceptAction, TermDefinition.Instance.Decline, null, null, dialogSize);
    }

    /// <summary>
    /// 承認ダイアログの詳細
    /// </summary>
    /// <param name="title">ダイアログのタイトル</param>
    /// <param name="confirmText">承認の確認メッセージ</param>
    /// <param name="acceptAction">同意のコード</param>
    /// <param name="dialogSize">ウィンドウのサイズ</param>
    public static void ShowAcceptDeclineDialog(this IDialogManager manager, string title, string confirmText, Action acceptAction, CommonDialogWindow.DialogSize dialogSize) {
      // Same as the overload without a title, except the title is passed through instead of null.
      manager.ShowDialog(confirmText, TermDefinition.Instance.Accept, acceptAction, TermDefinition.Instance.Decline, null, title, dialogSize);
    }
    #endregion

    /// <summary>
    /// 三つのボタンとリストのダイアログ（タイトルと閉じるボタンなし）
    /// </summary>
    public static void ShowDialog(this IDialogManager manager, string confirmText, CommonDialogWindow.ICommonDialogButton right, CommonDialogWindow.ICommonDialogButton left, CommonDialogWindow.ICommonDialogButton center,
      System.Collections.Generic.List<EZGUI.IUIListObject> list, CommonDialogWindow.DialogSize size, CommonDialogWindow.AlignmentType alignmentType) {
      // No title and the last two trailing arguments are null; the caller's buttons and list are
      // passed as given, so they are not wrapped to close the dialog.
      manager.ShowDialog(confirmText, right, left, center, list, size, alignmentType, null, null, null);
    }

    /// <summary>
    /// ボタンを押すとメッセージを閉じてactionを実行するダイアログを表示（タイトルなし、サイズ自動）
    /// </summary>
    public static void ShowDialog(this IDialogManager manager, string message, string rightText, Action rightAction, string leftText, Action leftAction) {
      // Fixes the title to null and the size to Auto.
      manager.ShowDialog(message, rightText, rightAction, leftText, leftAction, null, CommonDialogWindow.DialogSize.Auto);
    }

    /// <summary>
    /// ボタンを押すとメッセージを閉じてactionを実行するダイアログを表示
    /// </summary>
    /// <param name="message">メッセージ</param>
    /// <param name="rightText">右ボタンの文言</param>
    /// <param name="rightAction">右ボタンを押したときの処理</param>
    /// <param name="leftText">左ボタンの文言</param>
    /// <param name="leftAction">左ボタンを押したときの処理</param>
    public static void ShowDialog(this IDialogManager manager, string message, string rightText, Action rightAction, string leftText, Action leftAction,
      string title, CommonDialogWindow.DialogSize dialogSize) {
      // With no manager, nothing is shown and neither action is ever invoked.
      if (manager == null) {
        return;
      }
      // The right button is always created, even when rightText is null. Its handler ignores its
      // string argument, runs rightAction if one was given, and then closes the dialog.
      var rightButton = new CommonDialogWindow.ButtonStruct(rightText, (string f) => {
        if (rightAction != null) {
          rightAction.Invoke();
        }
        manager.CloseDialog();
      }, null);
      // A null leftText yields a one-button dialog, and leftAction is then ignored even if it is
      // not null.
      CommonDialogWindow.ButtonStruct leftButton = null;
      if (leftText != null) {
        leftButton = new CommonDialogWindow.ButtonStruct(leftText, (string f) => {
          if (leftAction != null) {
            leftAction.Invoke();
          }
          manager.CloseDialog();
        }, null);
      }
      // No center button and no list; the text is centered.
      manager.ShowDialog(message,
        rightButton, leftButton, null, null,
        dialogSize, CommonDialogWindow.AlignmentType.Center, title, null, null);
    }

    #region リロードダイアログ
    /// <summary>
    /// Shows the shared error text with a single reload button; reload runs on that press and the
    /// dialog then closes.
    /// </summary>
    public static void ShowReloadErrorDialog(this IDialogManager manager, Action reload) {
      var term = TermDefinition.Instance;
      manager.ShowDialog(
        term.ErrorText,
        term.ReloadText,
        reload, null, null,
        null,
        CommonDialogWindow.DialogSize.Auto);
    }

    #endregion
  }
}
