/// <summary>
/// Playback wrap mode: play Once (0) or Loop (1).
/// </summary>
public enum AEWrapMode
{
    Once = 0,
    Loop = 1,
}
