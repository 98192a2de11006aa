/// <summary>
/// Sign over a tile bookmarked by the alliance; it looks and behaves as the personal destination
/// sign, from its own prefab.
/// </summary>
public class AllianceDestinationSignView : PersonalDestinationSignView
{
}
