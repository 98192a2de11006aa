/*
 * Sizes and places the bonus balloon of a CP item. The width is the label width plus padding,
 * never below the minimum, and a wider balloon is shifted left by half its extra width.
 */
using UnityEngine;
using EZGUI;

/// <summary>
/// チャージCPボタンのバルーン部分のView
/// </summary>
public class ChargeCPItemBalloonView : MonoBehaviour
{
    // バルーンの最小幅
    private float minBalloonWidth = 53f;

   /// <summary>
   /// ボーナスポイントバルーン座標を作成して返す
   /// </summary>
   /// <param name="oldPos">元の座標</param>
   /// <param name="bonusSpriteWidth">横幅</param>
   public Vector3 GetBonusLocalPosition(Vector3 oldPos, float bonusSpriteWidth)
   {
        if (minBalloonWidth > bonusSpriteWidth)
        {
            // もとの幅の場合は、オフセットをしない座標を返す
            return oldPos;
        }

        Vector3 offsetPos = Vector3.zero;
        // For example, a width of 73 gives adjustWidth -20 and an x offset of -10, while a width
        // equal to the minimum gives no shift.
        float adjustWidth = minBalloonWidth - bonusSpriteWidth;

        // 生成して配置する座標の半分をオフセットする座標とする
        offsetPos.x = adjustWidth * 0.5f;
        return oldPos + offsetPos;
   }

   /// <summary>
   /// ボーナスポイントのバルーンサイズを返す
   /// </summary>
    public float GetBonusBalloonWidth(SpriteText bonusLabel)
    {
        float padding = 10f;
        return System.Math.Max(bonusLabel.TotalWidth + padding, minBalloonWidth);
    }
}
