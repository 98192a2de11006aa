/// <summary>
/// Footage source kind: a solid source (0) or a file source (1).
/// </summary>
public enum AEFootageType
{
    SolidSource = 0,
    FileSource = 1,
}
