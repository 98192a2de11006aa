using Solleren.TSS.Models;

/// <summary>
/// <see cref="UnityEditor"/>向けのクリップボードコントローラー
/// </summary>
internal class EditorClipBoardController : IClipBoardController
{
    /// <summary>コピーするときに使う値</summary>
    public string Text
    {
        // Write-only setter with no getter, so the value cannot be read back; each assignment
        // opens another dialog.
        set
        {
            // コピーメッセージとコピーする値を表示して、
            // コピーしていないときはここでどのような状態なのか確認できるようにする
            GameModel.Current.ShowDialog(TermDefinition.Instance.ClipBoardCopyMessage + "\n" + value,
                                          new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close,
                                                                               ((str) => { GameModel.Current.CloseDialog(); }), null),
                                          null);
        }
    }
}
