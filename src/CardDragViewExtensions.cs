using UnityEngine;

/// <summary>
/// CardDragView の呼び出しを、VillageDeckController が渡す引数名で受ける
/// </summary>
public static class CardDragViewExtensions
{
	/// <summary>
	/// カードドラッグ開始. 三つのフラグは順に CardDragStart の isOverlay, isLock, checkMoveStatus.
	/// </summary>
	public static GameObject CardDragStart(this CardDragView view, GameObject card, bool cloneAndDrag,
		bool isWeakenedForcedOverlayDragDataVillageDeck, bool isWeakenedForcedOverlayDragPlayAnimation, bool releaseEndClose)
	{
		return view.CardDragStart(card, cloneAndDrag, isWeakenedForcedOverlayDragDataVillageDeck, isWeakenedForcedOverlayDragPlayAnimation, releaseEndClose);
	}
}
