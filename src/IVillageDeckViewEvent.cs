/*
 * Village deck view callbacks: confirming or toggling a nullable village card, refreshing
 * thumbnails, validating a card through three out messages, sorting, and setting or unsetting card
 * areas.
 */
using System;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;

public interface IVillageDeckViewEvent
{
    void OnConfirmButtonEvent(int? villageCardId);
    void OnVillageButtonEvent(int? villageCardId, System.Action onEnabled);
    void OnRefreshCardThumbnail(int cardId, CardThumbnailView thumb);
    void OnValidateVillageCard(int cardId, out string warningMessageForOneButton, out string warningMessageForTwoButtons, out string errorMessage);
    void OnPressSortButtonEvent();
    void OnSetCardArea(int cardId);
    void OnUnsetCardArea(int cardId);
}
