/*
 * Balloon that shows a special lot's draw limits in two labels.
 */
using UnityEngine;
using Solleren.TSS.RPC;

public class SpecialLotBalloon : MonoBehaviour
{
    static Vector2 minBalloonSize = new Vector2(107.5f, 38.0f);
    static float balloonHorizontalMargin = 16.0f;

    [SerializeField]
    UILabel saleFormText;
    [SerializeField]
    UILabel drawLimitText;
    [SerializeField]
    UISprite balloonBackground;

    public void Open()
    {
        Utility.SetActiveRecursively(gameObject, true);
    }

    public void Close()
    {
        Utility.SetActiveRecursively(gameObject, false);
    }

    public void SetParams(SpecialLotInfo info)
    {
        // When both counts are null, the labels keep their previous text.
        if (info.DrawableLimitCount != null || info.DrawableMaxCount != null)
        {
            string saleText = string.Empty;
            string drawLimit = string.Empty;

            saleText = string.Format(TermDefinition.Instance.SpecialLotPrivateNumberRestrictions, info.DrawableMaxCount);
            drawLimit = string.Format(TermDefinition.Instance.BuyLimitCount, info.DrawableLimitCount);

            saleFormText.text = saleText;
            drawLimitText.text = drawLimit;
        }
    }

    void FitBalloonWidth(string saleLimit, string drawLimit)
    {
    }
}
