/// <summary>
/// Immutable per-scene master data set once by the constructor. SceneChanger looks it up by scene
/// name to choose background music.
/// </summary>
public class SceneMaster
{
    public SceneMaster(string sceneId, string sceneName, bool isNgui, float zOffset)
    {
        this.SceneID = sceneId;
        this.SceneName = sceneName;
        this.IsNGUI = isNgui;
        this.ZOffset = zOffset;
    }

    public string SceneID { get; private set; }
    public string SceneName { get; private set; }
    public bool IsNGUI { get; private set; }
    public float ZOffset { get; private set; }
}
