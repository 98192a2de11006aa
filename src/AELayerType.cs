/// <summary>
/// Layer content kind: a composition (0) or footage (1).
/// </summary>
public enum AELayerType
{
    COMPOSITION = 0,
    FOOTAGE = 1,
}
