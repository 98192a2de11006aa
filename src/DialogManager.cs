/*
 * Calls to ShowDialog and ShowErrorDialog are turned into Request records and kept in a first-in,
 * first-out queue. At most one CommonDialogWindow is on screen at a time, and it is held in
 * _current. UpdateDialog creates the window from the common prefab and copies the request's text,
 * buttons, list, size and alignment onto it. CloseDialog destroys that window, which lets the next
 * request be shown. The shared instance is created on first use, and ClearInstance throws it away
 * together with any waiting requests.
 */
using System;
using System.Collections.Generic;
using EZGUI;
using Solleren.IteratorTasks;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Tasks;
using UnityEngine;

/// <summary>
/// 共通ダイアログの表示順を管理する.
/// ShowDialog は要求を待ち行列に積むだけで, 表示は毎フレームの UpdateDialog で行う.
/// 表示中のダイアログが CloseDialog で閉じられると, 次の UpdateDialog で待ち行列の先頭が表示される.
/// </summary>
public class DialogManager : IDialogManager
{
    /// <summary>
    /// 表示待ちのダイアログ
    /// </summary>
    private class Request
    {
        /// <summary>
        /// Holds one call's arguments until UpdateDialog can show them. A Title, when set, is
        /// joined to Message on its own line rather than shown apart.
        /// </summary>
        public string Message;
        public string Title;
        public CommonDialogWindow.ICommonDialogButton Right;
        public CommonDialogWindow.ICommonDialogButton Left;
        public CommonDialogWindow.ICommonDialogButton Center;
        public List<IUIListObject> List;
        public CommonDialogWindow.DialogSize Size;
        public CommonDialogWindow.AlignmentType Alignment;
        /// <summary>
        /// Only ShowErrorDialog sets this. UpdateDialog passes it on to AdjustScreen and
        /// SetDialogSize.
        /// </summary>
        public bool IsError;
        /// <summary>
        /// Called with the new window once its data is set, so a caller can work with the live
        /// window.
        /// </summary>
        public Action<CommonDialogWindow> Showed;
    }

    private static DialogManager _instance;

    private readonly System.Collections.Generic.Queue<Request> _requests = new System.Collections.Generic.Queue<Request>();

    /// <summary>
    /// Non-null while a window is shown. UpdateDialog will not take the next request until this is
    /// null again.
    /// </summary>
    private CommonDialogWindow _current;

    /// <summary>
    /// 唯一のインスタンス（ClearInstance の後は作り直す）
    /// </summary>
    public static DialogManager Instance
    {
        get
        {
            if (_instance == null)
            {
                // Created on first access, which includes the first access after ClearInstance has
                // reset the field.
                _instance = new DialogManager();
            }
            return _instance;
        }
    }

    /// <summary>
    /// 表示中のダイアログを閉じ, 待ち行列を捨ててインスタンスを破棄する（シーン切り替え時）
    /// </summary>
    public static void ClearInstance()
    {
        if (_instance != null)
        {
            _instance._requests.Clear();
            _instance.CloseDialog();
        }
        _instance = null;
    }

    /// <summary>
    /// ダイアログが表示されているか
    /// </summary>
    public bool IsDialogShown
    {
        get { return _current != null; }
    }

    /// <summary>
    /// 表示中のダイアログも表示待ちのダイアログも無いか
    /// </summary>
    public bool IsIdle
    {
        get { return _current == null && _requests.Count == 0; }
    }

    /// <summary>
    /// 表示待ちの数
    /// </summary>
    public int PendingCount
    {
        get { return _requests.Count; }
    }

    /// <summary>
    /// Nothing appears here; the request waits until an UpdateDialog call finds no window open and
    /// this request at the head of the queue.
    /// </summary>
    public void ShowDialog(string confirmText, CommonDialogWindow.ICommonDialogButton right, CommonDialogWindow.ICommonDialogButton left, CommonDialogWindow.ICommonDialogButton center,
        List<IUIListObject> list, CommonDialogWindow.DialogSize size, CommonDialogWindow.AlignmentType alignmentType, string title, Action showCloseButton, Action<CommonDialogWindow> dialogShowed)
    {
        _requests.Enqueue(new Request
        {
            Message = confirmText,
            Title = title,
            Right = right,
            Left = left,
            Center = center,
            List = list,
            Size = size,
            Alignment = alignmentType,
            Showed = dialogShowed,
        });
    }

    /// <summary>
    /// 表示中のダイアログを閉じる. 表示中でなければ何もしない.
    /// </summary>
    public void CloseDialog()
    {
        if (_current == null)
        {
            return;
        }
        var window = _current;
        // Cleared before Destroy, so IsDialogShown is false at once. Unity only removes the object
        // at the end of the frame.
        _current = null;
        if (window != null && window.gameObject != null)
        {
            UnityEngine.Object.Destroy(window.gameObject);
        }
    }

    public void ShowErrorDialog(string errorMessage, Task errorTask, Action onClose)
    {
        ShowErrorDialog(errorMessage, errorTask, onClose, null);
    }

    /// <summary>
    /// エラー表示. ボタンを押すと onClose を呼び, まだ同じダイアログが出ていれば閉じる.
    /// </summary>
    public void ShowErrorDialog(string errorMessage, Task errorTask, Action onClose, List<IUIListObject> list)
    {
        Request request = null;
        // Remembers the window that was current when Ok was pressed. If onClose itself calls
        // CloseDialog, _current is null afterwards, so the window is not closed a second time.
        var button = new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Ok, (string data) =>
        {
            var shown = _current;
            if (onClose != null)
            {
                onClose();
            }
            if (shown != null && shown == _current)
            {
                CloseDialog();
            }
        }, null);
        request = new Request
        {
            Message = errorMessage,
            Center = button,
            List = list,
            Size = CommonDialogWindow.DialogSize.Auto,
            Alignment = CommonDialogWindow.AlignmentType.Center,
            IsError = true,
        };
        _requests.Enqueue(request);
    }

    public void ShowErrorLog(RpcoderException error)
    {
        // Writes to the Unity console only; no dialog is queued.
        Debug.LogError(string.Format("[{0}] {1}", error.ErrorType, error.Message));
    }

    /// <summary>
    /// 毎フレーム呼ばれる. 何も表示していなければ待ち行列の先頭を表示する.
    /// </summary>
    public void UpdateDialog()
    {
        // With a window open or an empty queue the call returns at once, which keeps the per-frame
        // call cheap.
        if (_current != null || _requests.Count == 0)
        {
            return;
        }
        var request = _requests.Dequeue();
        var window = Utility.InstantiateGetComponent<CommonDialogWindow>(null, Constants.CommonDialogPrefabPath);
        // When the prefab can't be created, the request that was already dequeued is lost and not
        // tried again.
        if (window == null)
        {
            return;
        }
        _current = window;
        // Example: Title "Error" and Message "Retry?" give "Error\nRetry?". A null or empty Title
        // leaves the message as it is.
        var message = string.IsNullOrEmpty(request.Title) ? request.Message : request.Title + "\n" + request.Message;
        window.AdjustScreen(request.IsError);
        window.SetDialogSize(request.Size, message, request.Alignment, request.IsError);
        window.SetDialogData(message, request.List, request.Right, request.Left, request.Center);
        if (request.Showed != null)
        {
            request.Showed(window);
        }
    }
}
