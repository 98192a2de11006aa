using Assets.Scripts.Common;
using Solleren.TSS.Models;

/// <summary>
/// <see cref="UnityEditor"/>向けのインジケーターコントローラー。
/// </summary>
public class EditorIndicatorController : IIndicatorController
{
    /// <summary>
    /// インジケーター開始
    /// </summary>
    public void BeginIndicator()
    {
        // Blocks input with a modal; EndIndicator lifts it again with DisableModal.
        UnityModalManager.EnableModal();
    }

    /// <summary>
    /// インジケーター終了
    /// </summary>
    public void EndIndicator()
    {
        UnityModalManager.DisableModal();
    }
}
