/*
 * Keeps itself alive across scene loads and runs a preload of a list of content entries over
 * several frames, then calls a completion callback. StartToLoad packs its arguments into a struct
 * and restarts the LoadingInternal coroutine by name. The coroutine sends load requests each frame
 * until the asset loader accepts every eligible entry, then polls each frame until no entry is in
 * REQUEST or LOADING. Load state lives on each LoadContentsMaster and is changed both here and by
 * the loader's result callback.
 */
using System.Collections.Generic;

using UnityEngine;

using Solleren.TSS.Models;

public class AssetLoadControlUpdate : MonoBehaviour
{
	void Awake()
	{
		DontDestroyOnLoad(this);
	}

	void OnDestroy()
	{
		CustomDebug.Log("Call AssetLoadControlUpdate::OnDestroy");
	}

	public void StartToLoad(GameModel gameModel, List<LoadContentsMaster> loadFileList, string changeSceneName, System.Action completedFunc)
	{
		CoroutineArg arg = new CoroutineArg();
		arg.gameModel = gameModel;
		arg.loadFileList = loadFileList;
		arg.changeSceneName = changeSceneName;
		arg.completedFunc = completedFunc;

		// Stopping by name ends a load still running from an earlier call, so only the newest list
		// is processed and the earlier callback is not called.
		this.StopCoroutine("LoadingInternal");
		this.StartCoroutine("LoadingInternal", arg);
	}

	private System.Collections.IEnumerator LoadingInternal(CoroutineArg arg)
	{
		// Each retry sends only the entries that canRequestToLoad still allows. Entries already in
		// REQUEST, LOADING or LOADED are skipped, so an accepted request is never sent twice.
		while (false == requestToLoadOfFileList(arg))
		{
			yield return null;
		}

		while (false == checkToLoadedOfFileList(arg))
		{
			yield return null;
		}

		if (arg.completedFunc != null)
		{
			arg.completedFunc();
		}
	}

	bool requestToLoadOfFileList(CoroutineArg arg)
	{
		bool result = true;

		foreach (LoadContentsMaster loadContentsMaster in arg.loadFileList)
		{
			if (true == string.IsNullOrEmpty(loadContentsMaster.FileName))
			{
				continue;
			}

			if (canRequestToLoad(loadContentsMaster))
			{
				// The return value only says whether the request was accepted; the outcome arrives
				// later in the second callback.
				bool load_result = GameModel.Current.AssetLoader.Preload(
						loadContentsMaster.FileName,
						loadContentsMaster,
						/* success */ (asset) =>
						{
						},
						(information, status) =>
						{
							// A result is written only while the entry is still in REQUEST or
							// LOADING, so a late callback cannot overwrite a state that has
							// already moved on.
							if (information.LoadStatus == LoadContentsMaster.LOAD_STATE_TYPE.REQUEST
								|| information.LoadStatus == LoadContentsMaster.LOAD_STATE_TYPE.LOADING)
							{
								LoadContentsMaster.LOAD_STATE_TYPE load_state_type = (true == status) ? LoadContentsMaster.LOAD_STATE_TYPE.LOADED : LoadContentsMaster.LOAD_STATE_TYPE.ERROR;
								information.ChangeLoadState(load_state_type);
							}
						}
					);

				if (true == load_result)
				{
					loadContentsMaster.ChangeLoadState(LoadContentsMaster.LOAD_STATE_TYPE.REQUEST);
				}
				else
				{
					result = false;
				}
			}
		}

		return result;
	}

	/// <summary>
	/// Returns true once no entry is in REQUEST or LOADING. LOADED, ERROR, NOT_FOUND and entries
	/// with a blank name all count as finished.
	/// </summary>
	bool checkToLoadedOfFileList(CoroutineArg arg)
	{
		bool result = true;

		foreach (LoadContentsMaster loadContentsMaster in arg.loadFileList)
		{
			if (LoadContentsMaster.LOAD_STATE_TYPE.REQUEST == loadContentsMaster.LoadStatus)
			{
				// On the first poll after a request, REQUEST moves to LOADING, and the coroutine
				// keeps waiting.
				loadContentsMaster.ChangeLoadState(LoadContentsMaster.LOAD_STATE_TYPE.LOADING);
				result = false;
			}
			else if (LoadContentsMaster.LOAD_STATE_TYPE.LOADING == loadContentsMaster.LoadStatus)
			{
				result = false;
			}
		}

		return result;
	}

	bool canRequestToLoad(LoadContentsMaster loadContentsMaster)
	{
		if (null == loadContentsMaster)
		{
			return false;
		}

		if (LoadContentsMaster.LOAD_STATE_TYPE.REQUEST == loadContentsMaster.LoadStatus
			|| LoadContentsMaster.LOAD_STATE_TYPE.LOADING == loadContentsMaster.LoadStatus
			|| LoadContentsMaster.LOAD_STATE_TYPE.LOADED == loadContentsMaster.LoadStatus
			)
		{
			return false;
		}

		// A NOT_FOUND entry of category ASSEMBLY_APP is not requested again. Other NOT_FOUND
		// entries and ERROR entries are requested again.
		if (LoadContentsMaster.LOAD_STATE_TYPE.NOT_FOUND == loadContentsMaster.LoadStatus
				&& LoadContentsMaster.CONTENTS_CATEGORY.ASSEMBLY_APP == loadContentsMaster.FileType)
		{
			return false;
		}

		return true;
	}

	private struct CoroutineArg {
		/// GameModel
		public GameModel gameModel;
		/// 読み込み対象リスト
		public List<LoadContentsMaster> loadFileList;
		/// 変更シーン名
		public string changeSceneName;
		/// <summary>
		/// May be null; LoadingInternal checks it before calling.
		/// </summary>
		public System.Action completedFunc;
	}
}
