/*
 * Draggable variant of the league duel member row. SetParams passes the index and drag callbacks
 * to the shared order-change setup and turns dragging on, while DisableOrderChange switches off
 * the row's collider.
 */
using UnityEngine;
using EZGUI;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;

public class LeagueDuelMemberDragItem : LeagueDuelMemberItem
{
	/// <summary>
	/// getDragState, onDragStart and onDragFinish go to SetOrderChangeParams as given; the base
	/// SetParams overload instead passes null for all three and leaves dragging off.
	/// </summary>
	public void SetParams( int index, System.Func<bool> getDragState,
        System.Action onDragStart, System.Action<int?,int?> onDragFinish )
	{
		SetOrderChangeParams( index, getDragState, onDragStart, onDragFinish );
		EnabledDrag = true;
	}

    // ドラッグを無効にする
    // 現状では、TeamMemberChange 内でのコンテナのドラッグを場所を入れ替える
    // ようにしているので、こっちのドラッグを無効にする
    public void DisableOrderChange()
    {
        // Unlike FinishedMatch in the base class, this does no null check, so the GameObject must
        // carry a BoxCollider.
        BoxCollider col = this.gameObject.GetComponent< BoxCollider >();
        col.enabled = false;
    }

	private void SetCardThumbnail (SimpleSprite card, int number)
	{
		if (this.cardThumbMaterial == null)
		{
			this.cardThumbMaterial = Resources.Load("Card/Materials/CardThumbnail") as Material;
		}
		CardCharacterMaster cardMaster = GameModel.Current.Master.GetCardMaster(number);
		CardThumbnailIndex thumbIndex = new CardThumbnailIndex(cardMaster.CharacterId);
		
		PackedSprite loadingIcon = card.GetComponentInChildren<PackedSprite>();
		loadingIcon.Hide(false);
		GameModel.Current.AssetLoader.GetCardThumbnail(thumbIndex.Number,
		                                               (tex) =>
		                                               {
		                                               	if (this != null && cardMaster.CharacterId == thumbIndex.CharecterId) {
			                                               	card.GetComponent<Renderer>().material = this.cardThumbMaterial;
			                                               	card.GetComponent<Renderer>().material.mainTexture = tex;
		                                               		card.SetUVs(new Rect(thumbIndex.U, thumbIndex.V, thumbIndex.Width, thumbIndex.Height));
		                                               		loadingIcon.Hide(true);
		                                               	}
		                                               });
	}
}
