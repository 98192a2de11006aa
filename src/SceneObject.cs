/// <summary>
/// Groups a scene's footer index, level name, scene name and related action.
/// </summary>
internal struct SceneObject
{
    public int SceneFooterIndex;
    public string ApplicationLevelName;
    public string SceneName;
    public System.Action SceneRelatedFunction;
}
