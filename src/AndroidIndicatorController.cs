/*
 * Shows and hides the native busy indicator, blocking Unity input with a modal for as long as it
 * is visible.
 */
using Solleren.TSS.Models;

internal class AndroidIndicatorController : AndroidControllerBase, IIndicatorController
{

    #region PublicMethods

    public void BeginIndicator()
    {
        // The modal is enabled before the native indicator appears, and EndIndicator reverses both
        // steps.
        Assets.Scripts.Common.UnityModalManager.EnableModal();
        this.pluginCallMethod("ShowIndicator");
    }

    public void EndIndicator()
    {
        Assets.Scripts.Common.UnityModalManager.DisableModal();
        this.pluginCallMethod("CloseIndicator");
    }

    #endregion

}
