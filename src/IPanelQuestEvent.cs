using Solleren.TSS.Models;

/// <summary>
/// パネルクエスト関連のイベント
/// </summary>
public interface IPanelQuestEvent
{
    /// <summary>
    /// Gives the current panel quest model.
    /// </summary>
    PanelQuestModel GetPanelQuestModel();
}
