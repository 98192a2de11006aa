using UnityEngine;

/// <summary>
/// Interface for NGUI Sliced Sprite used in the city.
/// </summary>
public interface ISlicedSprite
{
    // getter
    /// <summary>
    /// UV of the part to be displayed of the texture before unity's processing.
    /// </summary>
    Rect UnclippedUVRect { get; }
    /// <summary>
    /// Length per pixel. Used to convert pixels to length.
    /// </summary>
    float SizePerPixel { get; }


    // setter/getter
    /// <summary>
    /// Flag to enable / disable stretching in the vertical direction.
    /// </summary>
    bool StretchVertically { get; set; }
    /// <summary>
    /// Flag to enable/disable stretching in the horizontal direction.
    /// </summary>
    bool StretchHorizontally { get; set; }
    /// <summary>
    /// UV value of the upper left line of stretching correction
    /// </summary>
    Vector2 TopLeftBorder { get; set; }
    /// <summary>
    /// UV value of lower right line of stretching correction
    /// </summary>
    Vector2 BottomRightBorder { get; set; }
    /// <summary>
    /// Filled portion of the tiled texture.
    /// </summary>
    Vector2 TilingOffset { get; set; }
    /// <summary>
    /// Flag to confirm / change how to make the inside of correction
    /// </summary>
    bool HasCenter { get; set; }
    /// <summary>
    ///  Set the number of texels per pixel on screen. Used to correct the texture to display in pixel units.
    /// </summary>
    Vector2 SizePerTexel { get; set; }
    /// <summary>
    /// Flag to enable / disable correction to display in pixel units.
    /// </summary>
    bool PixelPerTexel { get; set; }
}
