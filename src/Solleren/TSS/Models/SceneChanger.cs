namespace Solleren.TSS.Models
{
	/// <summary>
	/// The scene changer (global SceneChanger) under the name the members of ISceneChanger give
	/// its screen types: TSS.Models.SceneChanger.SceneChangeScreenType.
	/// </summary>
	public class SceneChanger : global::SceneChanger
	{
	}
}
