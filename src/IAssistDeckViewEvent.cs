/*
 * Assist deck view callbacks for confirming picks, refreshing thumbnails, validating cards through
 * out-parameter messages, sorting, filtering and setting or unsetting card areas.
 */
using Solleren.TSS.RPC;

public interface IAssistDeckViewEvent
{
    /// <summary>
    /// assistCardId is nullable, so a confirm with no assist card passes null.
    /// </summary>
    void OnConfirmButtonEvent(int mainCardId, int? assistCardId);
    void OnRefreshCardThumbnail(int cardId, CardThumbnailView thumb);
    void OnValidateMainCard(int cardId, out string warningMessageForOneButton, out string warningMessageForTwoButtons, out string errorMessage);
    void OnValidateAssistCard(int cardId, CardThumbnailView mainCardThumb, out string warningMessage, out string errorMessage);
    void OnPressSortButtonEvent();
    void OnPressFilterButtonEvent();
    void OnSetCardArea(int cardId);
    void OnUnsetCardArea(int cardId);
}
