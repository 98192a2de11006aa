/// <summary>
/// Listener pair told when an AreaDungeonView opens or closes, each given that view.
/// </summary>
public interface AreaDungeonViewEventInterface
{
    void OnOpened(AreaDungeonView view);
    void OnClosed(AreaDungeonView view);
}
