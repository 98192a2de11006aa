/// <summary>
/// Settings mode with two values, Simple (0) and Advanced (1).
/// </summary>
public enum AESettingsMode
{
    Simple = 0,
    Advanced = 1,
}
