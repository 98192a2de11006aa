/*
 * Extension methods on AssetLoader that answer texture, sound and bundle requests by reading from
 * Resources under a folder prefix for each kind of asset. The getters hand the result to the
 * caller's callback before they return. Preload instead starts a task on GameModel.Current, so its
 * success and completed callbacks run on a later update. IsLoading reports false for every name,
 * and the two unload methods do nothing.
 */
using System;
using System.Collections;
using UnityEngine;
using Solleren.IteratorTasks;
using Solleren.TSS.Models.Tasks;

namespace Solleren.TSS.Models
{
	/// <summary>
	/// AssetLoader から画像・音・アセットバンドルを取り出す拡張メソッド.
	/// この実行環境にはアセットバンドルの配信がないので Resources から読み, 無いものは空の代わりを渡す（コールバックはその場で呼ぶ）
	/// </summary>
	public static class AssetManagerExtensions
	{
		/// <summary>
		/// Shared by the single-asset getters. Resources.Load yields null when nothing is at the
		/// path, and that null goes straight to the callback.
		/// </summary>
		static T Load<T>(string path) where T : UnityEngine.Object
		{
			return Resources.Load<T>(path);
		}

		public static void GetAssetBundle(this AssetLoader loader, string assetBundleName, Action<AssetBundle> callback)
		{
			var bundle = AssetBundle.LoadFromMemory(new byte[0]);
			bundle.name = assetBundleName;
			callback(bundle);
		}

		public static void GetTexture(this AssetLoader loader, string assetName, Action<Texture> callback)
		{
			callback(Load<Texture2D>("Textures/" + assetName));
		}

		public static void GetTextures(this AssetLoader loader, string assetBundleName, Action<Texture[]> callback)
		{
			// 絵の無いバンドル(素材なし)は空の仮テクスチャ1枚
			Texture[] textures = Resources.LoadAll<Texture2D>("Textures/" + assetBundleName);
			// When no texture is found under the folder, this falls back to a one-element array
			// holding a single Load of the same path, so callers always get at least one entry.
			// That entry is null when neither lookup finds anything.
			callback(textures.Length > 0 ? textures : new Texture[] { Load<Texture2D>("Textures/" + assetBundleName) });
		}

		public static void GetCardThumbnail(this AssetLoader loader, int cardNumber, Action<Texture> callback)
		{
			callback(Load<Texture2D>("CardThumbnail/" + cardNumber));
		}

		public static void GetCardIllust(this AssetLoader loader, int cardNumber, string assetName, Action<Texture> callback)
		{
			// The path joins assetName and cardNumber with no separator: assetName "a" with card
			// 12 reads CardIllust/a12.
			callback(Load<Texture2D>("CardIllust/" + assetName + cardNumber));
		}

		/// <summary>読み込んだカード絵を捨てる予約. Resources の読み込みは捨てるものを持たない</summary>
		public static void UnloadCardIllustReserved(this AssetLoader loader, int cardNumber, string assetName)
		{
		}

		public static void GetPresentItemTexture(this AssetLoader loader, int imageNumber, Action<Texture> callback)
		{
			callback(Load<Texture2D>("PresentItem/" + imageNumber));
		}

		public static void GetLimitedTimeDuelTexture(this AssetLoader loader, Action<Texture> callback)
		{
			callback(Load<Texture2D>("Textures/limitedtimeduel"));
		}

		public static void GetQuestNavigateShow(this AssetLoader loader, string assetName, Action<Texture[]> callback)
		{
			callback(Resources.LoadAll<Texture2D>("QuestNavigate/" + assetName));
		}

		public static void GetSoundSe(this AssetLoader loader, string name, Action<AudioClip> callback)
		{
			callback(Load<AudioClip>("Sound/" + name));
		}

		public static void GetSoundBgm(this AssetLoader loader, string name, string audioClipName, Action<AudioClip, string> callback)
		{
			// audioClipName plays no part in loading. It is passed back unchanged so the caller
			// can tell which request this clip answers.
			callback(Load<AudioClip>("Sound/" + name), audioClipName);
		}

		/// <summary>アセットバンドルの解放予約. Resources の読み込みは捨てるものを持たない</summary>
		public static void UnloadReserved(this AssetLoader loader, string assetBundleName)
		{
		}

		/// <summary>端末に保存したキャッシュを消す</summary>
		public static void Reset(this AssetLoader loader)
		{
			loader.ClearCacheFile();
		}

		/// <summary>
		/// 先読みを受け付ける. 呼び出し元が読み込み状態を「要求中」にしてから結果を渡すよう, 次の更新で成功と完了を呼ぶ
		/// </summary>
		public static bool Preload(this AssetLoader loader, string fileName, LoadContentsMaster information, Action<AssetBundle> success, Action<LoadContentsMaster, bool> completed)
		{
			// Always returns true because the request is only queued here; the work runs inside
			// the started task.
			GameModel.Current.StartTask(new Task(PreloadRoutine(loader, fileName, information, success, completed)));
			return true;
		}

		static IEnumerator PreloadRoutine(AssetLoader loader, string fileName, LoadContentsMaster information, Action<AssetBundle> success, Action<LoadContentsMaster, bool> completed)
		{
			// Yielding one step first lets Preload return, and the caller set its state, before
			// any callback fires.
			yield return null;
			// GetAssetBundle calls back synchronously, so success and then completed run in that
			// order within this same step, and completed always reports true.
			loader.GetAssetBundle(fileName, bundle =>
			{
				if (success != null)
					success(bundle);
				if (completed != null)
					completed(information, true);
			});
		}

		/// <summary>読み込み中か. Resources からはその場で読むので常に false</summary>
		public static bool IsLoading(this AssetLoader loader, string name)
		{
			return false;
		}
	}
}
