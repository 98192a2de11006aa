/// <summary>
/// Guide kinds: play and update guides, each for war and for strife.
/// </summary>
public enum WarGuideType
{
    WarPlayGuide = 0,
    WarUpdateGuide = 1,
    StrifePlayGuide = 2,
    StrifeUpdateGuide = 3,
}
