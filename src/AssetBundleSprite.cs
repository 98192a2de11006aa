/*
 * Shows a texture taken from an asset bundle on an EZGUI sprite, with an animated loading icon
 * while the load runs. Each LoadImage overload ends in the four-argument one. That one hides the
 * sprite and creates the icon if there is none yet. It can release the previously loaded bundle,
 * then asks the shared asset loader for the bundle's textures. The loader's callback picks the
 * texture and calls SetTexture, which applies the material, texture and UVs and unhides the
 * sprite. OnEnable reapplies the icon state and texture, because the icon methods do nothing while
 * the object is inactive.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Solleren.TSS.Models;

public class AssetBundleSprite : MonoBehaviour
{
		#region fields
		[SerializeField]
		protected EZGUI.SpriteRoot imageSprite;
		[SerializeField]
		private GameObject loadingIconPrefab;
		[SerializeField]
		private Material imageMaterial;
		[SerializeField]
		private bool unloadImageAsset = true;
		[SerializeField]
		private Rect imageUVs = new Rect (0, 0, 1, 1);

		/// <summary>
		/// Cleared and refilled with each load's results; the shown texture is chosen from this
		/// list.
		/// </summary>
		private List<Texture2D> imageTextures = new List<Texture2D> ();
		private Texture2D imageTexture;
		private EZGUI.PackedSprite loadingIcon;
		private string assetBundleName = string.Empty;
		/// <summary>
		/// Name of the bundle from the last load. UnloadImage releases it only when a different
		/// bundle is requested: a previous "a" and a new "b" give UnloadReserved("a"), while "a"
		/// again releases nothing.
		/// </summary>
		private string prevLoadAssetBundleName = string.Empty;
		#endregion

		#region properties
		public int ImageTextureCount {
				get { return (imageTextures == null) ? 0 : imageTextures.Count; }
		}

		public Material ImageMaterial {
				set { imageMaterial = value; }
		}

		public bool UnloadImageAsset {
				get { return unloadImageAsset; }
				set { unloadImageAsset = value; }
		}

		public bool IsLoading {
				private set;
				get;
		}
		#endregion

		#region methods
		void Awake ()
		{
				IsLoading = false;
				assetBundleName = string.Empty;
		}

		void OnEnable ()
		{
				StartCoroutine (OnFixedEnable ());
		}

		/// <summary>
		/// Waits a frame, then syncs icon visibility and animation with IsLoading and reapplies any
		/// texture that was skipped while the object was disabled.
		/// </summary>
		IEnumerator OnFixedEnable ()
		{
				yield return new WaitForEndOfFrame ();

				if (loadingIcon != null) {
						Utility.SetActive (loadingIcon.gameObject, IsLoading);
						if (IsLoading)
								StartLoadIcon ();
						else
								StopLoadIcon ();
				}

				SetTexture ();
		}

		/// <summary>
		/// イメージを読み込む（読み込み完了の通知なし）
		/// </summary>
		public void LoadImage (string assetBundleName, string textureName)
		{
				LoadImage(assetBundleName, textureName, null);
		}

		/// <summary>
		/// イメージを読み込む
		/// </summary>
		public void LoadImage (string assetBundleName, string textureName, System.Action onLoadFinish)
		{
				LoadImage(assetBundleName, textureName, imageUVs, onLoadFinish);
		}

		/// <summary>
		/// イメージを読み込む
		/// </summary>
		public void LoadImage (string assetBundleName, string textureName, Rect uvs, System.Action onLoadFinish)
		{
				this.assetBundleName = assetBundleName;

				imageUVs = uvs;

				// 画像表示を隠す
				imageSprite.Hide (true);

				if (loadingIcon == null)
						loadingIcon = InstantiateLoadIcon (imageSprite.gameObject);

				// 読み込み済み画像をunload
				if (unloadImageAsset)
						UnloadImage ();

				// 読み込みを開始
				IsLoading = true;

				prevLoadAssetBundleName = assetBundleName;

				StartLoadIcon ();

				// Unity's overloaded equality makes "this" compare equal to null once the
				// component is destroyed. In that case the textures are not applied and the
				// bundle's reservation is released.
				GameModel.Current.AssetLoader.GetTextures (assetBundleName, (textures) => {
						if (this != null) {
								IsLoading = false;
							
								StopLoadIcon ();

								imageTextures.Clear ();
								foreach (Texture2D tex in textures)
										imageTextures.Add (tex);
							
								if (imageMaterial == null)
										imageMaterial = new Material (Shader.Find ("Unlit/Transparent"));

								// The requested name is trimmed before matching, so " bg " finds a
								// texture named "bg"; if nothing matches, the first texture is
								// used.
								imageTexture = imageTextures.Find (x => {
										return x.name == textureName.Trim ();
								});
								if (imageTexture == null)
										imageTexture = imageTextures [0];
							
								SetTexture ();

								if (onLoadFinish != null)
										onLoadFinish.Invoke ();
						} else {
								GameModel.Current.AssetLoader.UnloadReserved (assetBundleName);
						}
				});
		}

		/// <summary>
		/// 読み込んだ画像を解放
		/// </summary>
		void UnloadImage ()
		{
				if (this.assetBundleName.CompareTo (prevLoadAssetBundleName) != 0) {
						GameModel.Current.AssetLoader.UnloadReserved (prevLoadAssetBundleName);
						prevLoadAssetBundleName = string.Empty;
				}
		}

		/// <summary>
		/// イメージを直接セット
		/// </summary>
		/// <param name="texture"></param>
		public void SetTexture (Texture2D texture)
		{
				imageTexture = texture;
				// The sprite is sized to half the texture's pixel size, e.g. 256x128 becomes
				// 128x64.
				imageSprite.SetSize (texture.width / 2, texture.height / 2);
				SetTexture ();
		}

		/// <summary>
		/// イメージを直接セット。横幅を統一する
		/// </summary>
		/// <param name="texture"></param>
		public void SetTextureWithConstantWidth (Texture2D texture, float width)
		{
				if (texture == null)
						return;

				if (texture.width <= 0 || width <= 0)
						return;

				imageTexture = texture;

				// The height scales by the same ratio: width 200 and a 400x300 texture give a rate
				// of 0.5 and a size of 200x150.
				float sizeRate = width / texture.width;

				imageSprite.SetSize (width, texture.height * sizeRate);

				SetTexture ();
		}


		/// <summary>
		/// EZGUI SpriteRootにマテリアール、テクスチャをセットする
		/// </summary>
		void SetTexture ()
		{
				// Nothing is applied while a load is pending, so an old texture cannot be shown
				// over a load that is still running; the loader callback clears IsLoading before
				// calling this.
				if (!IsLoading && imageMaterial != null && imageTexture != null) {
						imageSprite.SetMaterial (imageMaterial);
						imageSprite.SetTexture (imageTexture);
						imageSprite.SetUVs (imageUVs);

						imageSprite.Hide (false);
				}
		}
		#endregion
		#region load spinner

		void StartLoadIcon ()
		{
				// Coroutines cannot start on an inactive object, so the icon is left alone until
				// OnFixedEnable syncs it.
				if (loadingIcon != null && Utility.IsActiveInHierarchy (gameObject)) {
						Utility.SetActive (loadingIcon.gameObject, true);
						StartCoroutine (SetLoadAnim (true));
				}
		}

		void StopLoadIcon ()
		{
				if (loadingIcon != null && Utility.IsActiveInHierarchy (gameObject)) {
						Utility.SetActive (loadingIcon.gameObject, false);
						StartCoroutine (SetLoadAnim (false));
				}
		}

		IEnumerator SetLoadAnim (bool play)
		{
				if (loadingIcon == null)
						yield break;

				yield return new WaitForEndOfFrame (); //アクティブを状態にしてアニメーションスタート

				if (play)
						loadingIcon.PlayAnim (0);
				else
						loadingIcon.StopAnim ();
		}

		EZGUI.PackedSprite InstantiateLoadIcon (GameObject parent)
		{
				// The icon is parented under the sprite's object so it moves with it.
				GameObject icon = (GameObject)Instantiate (loadingIconPrefab);
				icon.transform.parent = parent.transform;
				icon.transform.localPosition = new Vector3 (0, 0, -5);
				return icon.GetComponent<EZGUI.PackedSprite> ();
		}
		#endregion
}
