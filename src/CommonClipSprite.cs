/*
 * Clips a list of sprites to one rectangle of the given size, centred on this object's world
 * position plus an offset. The rectangle is computed once in Start, so moving the object later
 * does not move the clip.
 */
using System.Collections.Generic;
using EZGUI;
using UnityEngine;

/// <summary>
/// 共通で使用するクリッピング性能のあるスプライト
/// </summary>
public class CommonClipSprite: MonoBehaviour {
    
    #region Serialize field

    [SerializeField]
    private float width;
    
    [SerializeField]
    private float height;
    
    [SerializeField]
    private float offsetX;
    
    [SerializeField]
    private float offsetY;

    [SerializeField]
    private List<SimpleSprite> sprites;

    /// <summary>
    /// クリッピングを行うかどうか。
    /// </summary>
    [SerializeField]
    private bool clipping = true;

    #endregion

    #region Mono method

    /// <summary>
    /// スタート
    /// </summary>
    void Start () {
        if (clipping)
        {
            foreach (var sprite in sprites)
            {
                float xPos = this.transform.position.x + offsetX;
                float yPos = this.transform.position.y + offsetY;
                // The corners are top-left, top-right and bottom-left; e.g. position (10, 20), no
                // offset and a 100 by 50 size give (-40, 45), (60, 45) and (-40, -5).
                sprite.ClippingRect = new Rect3D(
                    new Vector3(-(width / 2) + xPos, height / 2 + yPos), 
                    new Vector3(width / 2 + xPos, height / 2 + yPos), 
                    new Vector3(-(width / 2) + xPos, -(height / 2) + yPos));
            }
        }
    }
    #endregion
}
