/*
 * Moves a card thumbnail so it follows the first touch or the mouse, with a pop-up scale effect,
 * using a small state machine. CardDragStart picks the object to move (a reused copy or the card
 * itself), hides its button, switches to DRAGGING and positions it at once. After that, Update
 * drives UpdateCardDrag every frame. When InputProxy reports no touch, the state becomes DRAG_END
 * and stays there until the caller calls CardDragEnd, CardDragDestroy or CardDragEndForAssistDeck,
 * which are the only methods that return it to IDLE. UpdateCardMove is a separate easing helper
 * that moves any CardMoveStruct toward its target.
 */
using UnityEngine;
using EZGUI;
using Solleren.TSS.Constant;
using Solleren.TSS.Controllers;
using System;

public class CardDragView : MonoBehaviour
{
	/// <summary>
	/// カードドラッグ状態
	/// </summary>
	public enum CardDragState
	{
		IDLE,
		DRAG_START,
		DRAGGING,
		DRAG_END,
		/// <summary>
		/// NONE has the same value as IDLE, so a check against either one matches both.
		/// </summary>
		NONE = IDLE,	// ドラッグしていない（IDLE の別名）
	}
	
	/// <summary>
	/// delta is the 0 to 1 progress that UpdateCardMove eases from startPos to targetPos.
	/// </summary>
	public class CardMoveStruct
	{
		public GameObject gameObject; //他カードのドラッグも行うのでGameObject型で持つ
		public Vector3 startPos;
		public Vector3 targetPos;
		public float delta;
	}

	///ドラッグ状態
	CardDragState cardDragState;
	/// <summary>
	/// Shared by every drag method; its gameObject is whichever object is currently being moved.
	/// </summary>
	CardMoveStruct cardMoveStruct = new CardMoveStruct();

	/// <summary>
	/// Added to delta on each UpdateCardMove call; with 0.4 the steps are 0.4, 0.8, then 1.0 after
	/// clamping, so a move finishes on the third call.
	/// </summary>
	[SerializeField]
	float fitSpeed = 0.4f;

	/// <summary>
	/// The copy is created once and shown or hidden rather than re-created; CardDragStart
	/// instantiates it again only after it has been destroyed.
	/// </summary>
	GameObject dragCardGameObject;

	/// <summary>
	/// Progress of the pop-up scale animation, from 0 to 1.
	/// </summary>
	float dir;

	Vector2 cardSize;

	[SerializeField]
	GameObject cardThumbnailPrefab;

	/// <summary>
	/// isDragを取得する。
	/// </summary>
	public bool isDrag{ get; private set; }

	/// <summary>
	/// このクラスが有効化された時に呼び出されます。
	/// </summary>
	void Awake()
	{
		// The copy starts hidden until a drag with isCreate shows it.
		dragCardGameObject = Instantiate(cardThumbnailPrefab) as GameObject;
		Utility.SetActive(dragCardGameObject, false);

		isDrag = false;
		cardDragState = CardDragState.IDLE;
	}
	
	void Update()
	{
		UpdateCardDrag();
	}

	/// <summary>
	/// カードドラッグ状態を取得する。
	/// </summary>
	/// <returns>状態.</returns>
	public CardDragState GetCardDragState()
	{
		return cardDragState;
	}
	
	/// <summary>
	/// カードドラッグ開始.
	/// </summary>
	/// <param name="card">対象カードオブジェクト</param>
	/// <param name="isCreate">複製を作成するならtrue</param>
	public GameObject CardDragStart(
		GameObject card,
		bool isCreate,
		bool isOverlay,
		bool isLock,
		bool checkMoveStatus) {
		// A second start during a drag is refused and returns null, so callers must handle a null
		// result.
		if (cardDragState != CardDragState.IDLE) {
			CustomDebug.Log("Warning: cardDragState is not IDLE:" + cardDragState);
			return null;
		}

		cardMoveStruct.delta = 0;
		isDrag = true;
		cardDragState = CardDragState.DRAG_START;

		// With isCreate, the copy takes the card's view model and is moved, and the original card
		// stays where it is.
		if (isCreate) {
			//複製を作成
			if (dragCardGameObject == null) {
				dragCardGameObject = Instantiate(cardThumbnailPrefab) as GameObject;
			}
			
			cardMoveStruct.gameObject = dragCardGameObject;

			var dragView = cardMoveStruct.gameObject.GetComponent<CardThumbnailView>();
			var cardView = card.GetComponent<CardThumbnailView>();
			Utility.SetActive(dragCardGameObject, true);

			dragView.SetData(cardView.ViewModel, true, isOverlay, isLock, checkMoveStatus);
		} else {
			//カード本体で移動
			cardMoveStruct.gameObject = card;
		}

		Transform buttonTransform = cardMoveStruct.gameObject.transform;
	
		//ボタンを非表示
		UIButton button = buttonTransform.FindChild("Button").GetComponent<UIButton>();
		button.Hide(true);

		//カードサイズ取得
		SimpleSprite cardSprite = buttonTransform.FindChild("Illust").GetComponent<SimpleSprite>();
		cardSize.x = cardSprite.width;
		cardSize.y = cardSprite.height;

		// Resetting dir restarts the scale animation for this drag.
		dir = 0;
		cardDragState = CardDragState.DRAGGING;
		// Running one update now puts the object under the pointer in the same frame instead of
		// waiting for the next Update.
		UpdateCardDrag();
		return cardMoveStruct.gameObject;
	}

	/// <summary>
	/// カードドラッグ終了.
	/// </summary>
	public void CardDragDestroy()
	{
		// Only hides the copy; cardMoveStruct keeps its reference.
		Utility.SetActive(dragCardGameObject.gameObject, false);

		isDrag = false;
		cardDragState = CardDragState.IDLE;
	}


	/// <summary>
	/// カードドラッグ終了.
	/// </summary>
	public void CardDragEnd()
	{

		// Only drops the reference; the object itself is neither hidden nor destroyed.
		if (cardMoveStruct.gameObject) {
			cardMoveStruct.gameObject = null;
		}

		isDrag = false;
		cardDragState = CardDragState.IDLE;
	}

	// 援軍戦力未達成カードをドラッグした時は、ドラッグ後にカードリストから意図せず変身しないように、
	// 外部から呼び出して自分の中でだけリファレンスをクリアするメッソド
	public void CardDragEndForAssistDeck(CardInput cardInput) {
		// Destroys the moved object. If that object was the copy, the null check in CardDragStart
		// creates a new one on the next drag.
		cardInput.Clear();
		
		var task = cardMoveStruct.gameObject;
		cardMoveStruct.gameObject = null;
		UnityEngine.Object.Destroy(task);
		
		isDrag = false;
		cardDragState = CardDragState.IDLE;
	}

	/// <summary>
	/// Updates the card drag.
	/// </summary>
	public void UpdateCardDrag()
	{
		// CardDragStart sets DRAGGING before it calls this method, so DRAG_START is never
		// processed here.
		if (cardDragState == CardDragState.IDLE || cardDragState == CardDragState.DRAG_START) {
			return;
		}

		if (cardDragState == CardDragState.DRAGGING) {
			InputProxy proxy = InputProxy.GetInstance();
			// While a touch or press is held the object follows the pointer; on release the state
			// moves to DRAG_END and the scale is reset below.
			if (proxy.GetState(0) != Solleren.TSS.Input.TouchState.Nil) {
				Vector3? pos = GetPosition();
				if (pos != null) {
					Vector3 vpos =(Vector3)pos;
					//WorndBase座標に変換
					vpos = Camera.main.ScreenToWorldPoint(vpos);
					// The depth from the conversion is replaced by a fixed z of -50.
					vpos.z = -50;
					cardMoveStruct.gameObject.transform.position = vpos;
				}
			} else {
				isDrag = false;
				cardDragState = CardDragState.DRAG_END;
			}
		}

		if (cardDragState == CardDragState.DRAGGING) {

			// dir rises by 0.2 per frame and is capped at 1. The scale is 1 + sin(π·dir)·0.2,
			// because the 180/180 factors cancel: dir 0.2 gives 1.118, 0.4 gives 1.190, 0.6 gives
			// 1.190, 0.8 gives 1.118 and 1.0 gives 1.0. The card swells and settles back to its
			// normal size after five frames.
			dir += 0.2f;
			if (dir > 1f) {
				dir = 1f;
			}
			float size = 1 + (float)Math.Sin(Math.PI * dir * 180.0d / 180.0d) * 0.2f;
			cardMoveStruct.gameObject.transform.localScale = new Vector3(size, size, 1.0f);

		} else {
			cardMoveStruct.gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		}
	}

	/// <summary>
	/// Updates the card move.
	/// </summary>
	/// <param name="moveStruct">Move struct.</param>
	public void UpdateCardMove(CardMoveStruct moveStruct)
	{
		// Eases out: position = start + diff·sin(delta·π/2). With fitSpeed 0.4, the first call
		// covers 58.8% of the x and y distance and the second covers 95.1%. z is not scaled, so it
		// takes the target's z on the first call.
		Vector3 diffPos = moveStruct.targetPos - moveStruct.startPos;
		moveStruct.delta += fitSpeed;
		moveStruct.delta = Mathf.Clamp01(moveStruct.delta);

		if(Utility.NearlyEquals(moveStruct.delta, 1f) || (1f < moveStruct.delta)){
			// Snapping to the target and pinning delta at 1 makes any later calls hold the object
			// there.
			moveStruct.gameObject.transform.position = moveStruct.targetPos;
			moveStruct.delta = 1.0f;
		}else{

			diffPos.x = diffPos.x* (float)Math.Sin(Math.PI * moveStruct.delta * 90.0d / 180.0d);
			diffPos.y = diffPos.y* (float)Math.Sin(Math.PI * moveStruct.delta * 90.0d / 180.0d);
			moveStruct.gameObject.transform.position = moveStruct.startPos + diffPos;
		}
	}

	/// <summary>
	/// Touches the get.
	/// </summary>
	/// <returns>The get.</returns>
	Vector3? GetPosition()
	{
		// On iPhone and Android the first touch is used, and null is returned when there are no
		// touches, so the card stays where it was. Every other platform uses the mouse position.
		switch (Application.platform) {
		case RuntimePlatform.IPhonePlayer:
		case RuntimePlatform.Android:
			if (Input.touchCount > 0) {
				return Input.GetTouch(0).position;
			} else {
				return null;
			}
		default:
			return Input.mousePosition;
		}
	}

	/// <summary>
	/// カードIDを取得する。
	/// </summary>
	/// <returns>カードID.</returns>
	public int GetCardId()
	{
		// Valid only while cardMoveStruct.gameObject is set; CardDragEnd and
		// CardDragEndForAssistDeck clear it. Also requires CardId to have a value.
		return cardMoveStruct.gameObject.GetComponent<CardThumbnailView>().CardId.Value;
	}

	/// <summary>
	/// カード位置を取得する。
	/// </summary>
	/// <returns>カード位置.</returns>
	public Vector3 GetCardPosition()
	{
		return cardMoveStruct.gameObject.transform.position;
	}
}
