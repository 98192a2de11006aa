/*
 * Loads the content listed for a scene through an AssetLoadControlUpdate instance and exposes
 * whether that load is still running. Initialize must run first, because it sets the model and
 * instantiates the component. RequestLoad sets isLoading, and the component's completion callback
 * clears it.
 */
using System.Collections.Generic;

using Solleren.TSS.Models;

public class AssetLoadManager
{
	private const string screenPrefabPath = "LoadingScreen/";
	/// アプリ本体モジュールロードコンポーネント
	private const string AssetLoadControlUpdatePrefabName = "AssetLoadControlUpdate";

	/// アプリ本体モジュールロードコンポーネント
	private AssetLoadControlUpdate updateProcess = null;

	private GameModel gameModel;
	private bool isLoading;

	public void Initialize(GameModel gameModel)
	{
		this.gameModel = gameModel;
		this.updateProcess = Utility.InstantiateGetComponent<AssetLoadControlUpdate>(null, screenPrefabPath + AssetLoadControlUpdatePrefabName);
	}

	/// <summary>
	/// シーン遷移時にロードを要請する
	/// </summary>
	/// <param name="sceneName">次のシーン名</param>
	public void RequestLoad(string sceneName)
	{
		List<LoadContentsMaster> loadFileList = null;
		// The list is set only inside the callback. If the callback has not run by the time this
		// call returns, the list stays null and no load starts.
		gameModel.Master.GetLoadContentsMaster(sceneName, masterList => loadFileList = masterList);

		// For a null or empty list, isLoading is left unchanged, so IsCompletedLoad reports true
		// unless an earlier load is still pending.
		if (loadFileList != null && 0 < loadFileList.Count)
		{
			isLoading = true;
			updateProcess.StartToLoad(gameModel, loadFileList, sceneName, OnCompletedLoad);
		}
	}

	/// <summary>
	/// ロード完了フラグを渡す
	/// </summary>
	public bool IsCompletedLoad()
	{
		return !isLoading;
	}

	private void OnCompletedLoad()
	{
		isLoading = false;
	}
}
