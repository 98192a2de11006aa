#pragma warning disable 0067

using Solleren.IteratorTasks;
using Solleren.TSS.Models.Tasks;
using System.Collections.Generic;
using System;
using EZGUI;

namespace Solleren.TSS.Models
{
	/// <summary>
	/// GameModelで作ったDialogを表示させるためのインターフェース
	/// </summary>
    public interface IDialogManager
	{
		/// <summary>
		/// ダイアログの表示
		/// </summary>
		/// <param name="confirmText">確認Text</param>
		/// <param name="right">右ダイアログ</param>
		/// <param name="left">左ダイアログ</param>
		/// <param name="center">中央ダイアログ</param>
		/// <param name="size">ダイアログサイズ</param>
		/// <param name="title">ダイアログのタイトル</param>
        /// <param name="showCloseButton">closeボタンの表示・非表示</param>
        /// <param name="alignmentType">コンフィグウィンドウのアライメントタイプ</param>
        /// <param name="dialogShowed"> 初期化終了後のビューを返すコールバック </param>
        void ShowDialog(string confirmText, CommonDialogWindow.ICommonDialogButton right, CommonDialogWindow.ICommonDialogButton left, CommonDialogWindow.ICommonDialogButton center,
            List<EZGUI.IUIListObject> list, CommonDialogWindow.DialogSize size,CommonDialogWindow.AlignmentType alignmentType, string title, Action showCloseButton, Action<CommonDialogWindow> dialogShowed);
		
		/// <summary>
		/// Closes the dialog shown by ShowDialog.
		/// </summary>
		void CloseDialog();



        /// <summary>
        /// エラーダイアログの表示
        /// </summary>
        /// <param name="errorMessage">表示を行う文字列</param>
        /// <param name="errorTask">エラーなったときにTaskを切断する際に使う</param>
        /// <param name="onClose">ダイアログを閉じたときにやりたい挙動を入れる</param>
        /// <param name="list">追加したいUIListObject</param>
        void ShowErrorDialog(string errorMessage, Task errorTask, System.Action onClose);
        /// <summary>
        /// Overload that also takes extra list objects for the error dialog.
        /// </summary>
        void ShowErrorDialog(string errorMessage, Task errorTask, System.Action onClose, List<EZGUI.IUIListObject> list);

        /// <summary>
        /// Shows the log for an RPC error.
        /// </summary>
        void ShowErrorLog(RpcoderException error);

        /// <summary>
        /// True when no dialog is busy, so a new one can be shown.
        /// </summary>
        bool IsIdle { get; }
	}
}
