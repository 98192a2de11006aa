/// <summary>
/// Layer blending, either normal or additive.
/// </summary>
public enum AELayerBlendingType
{
    NORMAL = 0,
    ADD = 1,
}
