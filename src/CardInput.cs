/*
 * Shared singleton that sorts EZGUI pointer events on card thumbnails into gesture steps. The
 * first event after Clear reports START and remembers the touched card. Later events report
 * RELEASE, DRAG or TAP until Clear is called again.
 */
using UnityEngine;

public class CardInput
{
    /// <summary>
    /// Pointer movement in pixels, on either axis, beyond which a DRAG event counts as a real drag.
    /// </summary>
    const float dragThreshold = 10f;
    /// <summary>
    /// Null means no gesture is in progress; otherwise this holds the id of the card touched at
    /// START.
    /// </summary>
    private int? dragCardId = null;
    static CardInput instance;

    public enum CARD_INPUT
    {
        START           = 0,
        NO_CHANGE       = 1,
        RELEASE         = 2,
        TAP             = 3,
        DRAG            = 4,
    }

    CardInput (int dragThreshold)
    {
        Clear();
    }

    /// <summary>
    /// The first call creates the shared instance; later calls return it unchanged whatever
    /// argument they pass.
    /// </summary>
    public static CardInput Instance(int dragThreshold)
    {
        if (instance == null) {
            instance = new CardInput (dragThreshold);
        }
        return instance;
    }

    public CardInput.CARD_INPUT OnCardInput(ref EZGUI.POINTER_INFO ptr)
    {
        // Any event that matches none of the cases below is reported as NO_CHANGE.
        CardInput.CARD_INPUT result = CardInput.CARD_INPUT.NO_CHANGE;

        bool isDrag = false;
        Vector3 diff = ptr.origPos - ptr.devicePos;
        // Exceeding the threshold on one axis is enough: (12,3) counts as a drag and (8,8) does
        // not.
        if (Mathf.Abs(diff.x) > dragThreshold || Mathf.Abs(diff.y) > dragThreshold)
        {
            isDrag = true;
        }

        // The first event of a gesture is always START, whatever its type.
        if (dragCardId == null)
        {
            result = CARD_INPUT.START;

            // タッチ開始処理
            GameObject card = ptr.targetObj.gameObject.transform.parent.gameObject;
            // The touched object's parent must have a CardThumbnailView, or this lookup fails.
            CardThumbnailView cardThumbnailView = card.GetComponent<CardThumbnailView>();
            dragCardId = cardThumbnailView.CardId;
        }
        else
        {
            // リリース(Drop)
            if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.MOVE_OFF)
            {
                result = CARD_INPUT.RELEASE;
            }

            // ドラッグ中
            if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.DRAG)
            {
                // A DRAG event within the threshold keeps NO_CHANGE, so small jitter is not
                // treated as a drag.
                if (isDrag)
                {
                    result = CARD_INPUT.DRAG;
                }
            }

            // タップ
            if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
            {
                // The checks are not exclusive, so if several match, the later one wins; a TAP
                // overrides anything set above it.
                result = CARD_INPUT.TAP;
            }
        }

        return result;
    }

    /// <summary>
    /// Must be called when a gesture ends. Until then, every event is treated as part of the same
    /// gesture and no new START is reported.
    /// </summary>
    public void Clear()
    {
        dragCardId = null;
    }
}
