/*
 * Backs the clipboard text property by handing the text to the Android activity's "CopyClipboard"
 * method, then showing a confirmation dialog with a close button.
 */
using Solleren.TSS.Models;
using UnityEngine;

internal class AndroidClipBoardController : AndroidControllerBase, IClipBoardController
{

    #region PublicMethods

    public string Text
    {
        set
        {
            // The copy message goes to the plugin along with the text. Because pluginCallMethod
            // discards any exception, the dialog below still appears if the native call fails.
            this.pluginCallMethod("CopyClipboard", TermDefinition.Instance.ClipBoardCopyMessage, value);
            GameModel.Current.ShowDialog(TermDefinition.Instance.ClipBoardCopyMessage + "\n" + value,
                    new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close,
                        _ =>
                        {
                            GameModel.Current.CloseDialog();
                        }));
        }
    }

    #endregion

}
