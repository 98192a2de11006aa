/// <summary>
/// Layer blending: normal, additive, or the footage's default.
/// </summary>
public enum AELayerBlendingType
{
    NORMAL = 0,
    ADD = 1,
    DEFAULT = 2,
}
