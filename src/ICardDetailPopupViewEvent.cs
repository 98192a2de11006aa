/// <summary>
/// CardDetailPopupView用のイベント
/// </summary>
public interface ICardDetailPopupViewEvent
{
    void OnSubViewClosed(CardDetailPopupView.CardDetailSubViewClosedActionType type);
    void OnChangeSceneToAssistDeck();
    /// <summary>
    /// Returns whether the assist card may be edited from this popup.
    /// </summary>
    bool CanEditAssistCard();
}
