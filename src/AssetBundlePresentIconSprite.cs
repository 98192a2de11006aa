/*
 * Shows one icon image, either a cell from a shared present-item texture sheet or a card character
 * thumbnail, and toggles an optional loading indicator while it loads. Each Load method sets
 * IsLoading, shows the indicator and asks GameModel.Current.AssetLoader for a texture. The
 * callback clears IsLoading, hides the indicator, creates a material if none exists, stores the
 * texture and calls the matching Set method. That Set method draws only when loading has finished
 * and both the material and the texture are present. OnEnable re-syncs the indicator because the
 * Start/Stop helpers do nothing while the object is inactive.
 */
using UnityEngine;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;

/// <summary>
/// プレゼント明細にて表示するAssetBundlePから取得した画像を表示する
/// </summary>
public class AssetBundlePresentIconSprite : MonoBehaviour
{
    [SerializeField] protected UITexture imageSprite = null; // 表示する画像
    [SerializeField] GameObject loadingIcon = null;
    [SerializeField] Material imageMaterial = null;
    Texture imageTexture = null;
    [SerializeField] bool unloadImageAsset = true; // 画像表示後にAssetBundleをアンロードするかどうか

    bool isLoading = false;    
    public bool IsLoading{ 
        get { return this.isLoading; } 
        private set { this.isLoading = value; }
    }

    /// <summary>
    /// Cell index within the present sheet; it is written by LoadPresentIconImage, read by
    /// SetTextureForItem, and stays -1 until a present image is requested.
    /// </summary>
    int imageRectIndex =-1;

    void Awake () {
		isLoading = false;
	}

    /// <summary>
    /// オブジェクトを表示した際に呼ばれるコールバック
    /// </summary>
    void OnEnable()
    {
		StartCoroutine(OnFixedEnable());
    }

	/// <summary>
	/// 1フレーム後に画像のロード状況の確認と更新処理を行う
	/// </summary>
	System.Collections.IEnumerator OnFixedEnable()
	{
		// 1Frame余分に待たないとisLoading変数の更新が効かないため
		yield return new WaitForEndOfFrame();

		if (this.loadingIcon != null)
		{
			// A Load call made while the object was inactive left the indicator untouched, so the
			// indicator is set from isLoading here once the object is active again.
			Utility.SetActive(this.loadingIcon.gameObject, isLoading);

			if (isLoading)
			{
				StartLoadIcon();
			}
			else
			{
				StopLoadIcon();
			}
		}
	}

    public void LoadPresentIconImage(int imageID, int width) {        
		this.IsLoading = true;

		StartLoadIcon();

        int index = imageID;
        
        // Each sheet holds 30 cells: the quotient picks the sheet and the remainder picks the
        // cell, so imageID 47 gives sheet 1, cell 17.
        int imageNumber = (int)( index / 30 );                
        imageRectIndex = index % 30;

        GameModel.Current.AssetLoader.GetPresentItemTexture(imageNumber, tex => {

			// Unity reports a destroyed component as null, so a callback that arrives after this
			// object is gone does nothing.
			if (this != null)
			{
				this.IsLoading = false;
				StopLoadIcon();

				// The material is created once and reused by later loads.
				if (this.imageMaterial == null )
				{
					this.imageMaterial = new Material(Shader.Find("Unlit/Transparent Colored"));
				}

				this.imageTexture = tex;       
				SetTextureForItem(width);
			}
            });
    }

    /// <summary>
    /// キャラクターのサムネイル画像を表示する
    /// </summary>
    public void LoadCharacterThumbnail(int cardNumber)
    {
		this.IsLoading = true;
		StartLoadIcon();

		var _character = GameModel.Current.Master.GetCardMaster(cardNumber);
		// When no card master exists for cardNumber, no load starts and IsLoading stays true, so
		// the loading indicator remains visible.
		if (_character != null)
		{
			var index = new CardThumbnailIndex(_character.CharacterId);
			GameModel.Current.AssetLoader.GetCardThumbnail(index.Number, tex =>
				{
					if (this != null)
					{
						this.IsLoading = false;
						StopLoadIcon();

						// The card paths require a material but never assign it to imageSprite;
						// only SetTextureForItem does that.
						if (this.imageMaterial == null)
						{
							this.imageMaterial = new Material(Shader.Find("Unlit/Transparent Colored"));
						}
						this.imageTexture = tex;   
						SetTextureForCardCharacter(index);
					}
				});
		}
    }

    /// <summary>
    /// キャラクター画像を上から80%で表示する
    /// </summary>
    public void LoadSquareCharacterThumbnail(int cardNumber, int size)
    {
        this.IsLoading = true;
        StartLoadIcon ();

        var _character = GameModel.Current.Master.GetCardMaster(cardNumber);
        if (_character != null )
        {
            var index = new CardThumbnailIndex(_character.CharacterId);
            GameModel.Current.AssetLoader.GetCardThumbnail(index.Number, tex => {
				if ( this != null ) {
                    this.IsLoading = false;
                    StopLoadIcon();

                    if ( this.imageMaterial == null ) {
                        this.imageMaterial = new Material( Shader.Find("Unlit/Transparent Colored") );
                    }
                    this.imageTexture = tex;    
                    SetSquareTextureForCardCharacter(index, size);
                }
            });
        }
    }

    /// <summary>
    /// プレゼント画像の表示
    /// </summary>
    void SetTextureForItem(int width)
    {
        //③ 画像セット
        var loaded = this.imageTexture != null;
        if (!IsLoading && this.imageMaterial != null && loaded)
        {
            int itemW = width;
            // Height is 80% of width, truncated to an int: width 63 gives height 50.
            float itemH = width * 0.8f; // アスペクト比を保ったまま小さくする
            imageSprite.width = itemW;
            imageSprite.height = (int)itemH;
            imageSprite.material = this.imageMaterial;
            imageSprite.mainTexture = this.imageTexture;
            imageSprite.uvRect = GetImageRect(imageRectIndex);
            Utility.SetActiveSelf(imageSprite.gameObject, true);
        }
    }

    /// <summary>
    /// キャラクターの画像を表示する
    /// </summary>
    void SetSquareTextureForCardCharacter(CardThumbnailIndex id, int size)
    {
        //③ 画像セット
        var loaded = this.imageTexture != null;
        if (!IsLoading && this.imageMaterial != null && loaded)
        {
            imageSprite.width = size;
            imageSprite.height = size;     

            imageSprite.mainTexture = this.imageTexture;

            // The crop is a Width-sized square shifted up by Height minus Width, which keeps the
            // upper part of the cell: U 0.1, V 0.2, Width 0.1, Height 0.125 gives Rect(0.1, 0.225,
            // 0.1, 0.1).
            var yDiff = id.Height - id.Width;
            imageSprite.uvRect = new Rect(id.U, id.V + yDiff, id.Width, id.Width);
            Utility.SetActiveSelf(imageSprite.gameObject, true);
        }
    }

    /// <summary>
    /// 表示するキャラクター画像を取得する関数
    /// </summary>
    Rect GetImageRect(int imageId)
    {
        // Cells run five per row, each uvX wide and uvY tall; index 17 is column 2, row 3, which
        // gives Rect(0.390625, 0.46875, 0.1953125, 0.15625).
        int widthImgCount    = 5;
        int widthRemainder  = ((int)( imageId % widthImgCount )); 
        int heightRemainder = ((int)( imageId / widthImgCount )); 

        // 横5列で並んだ全画像をもとに座標計算する
        float uvX = 0.1953125f;
        float uvY = 0.15625f;
        return new Rect(uvX * widthRemainder, uvY * heightRemainder, uvX, uvY);
    }

    /// <summary>
    /// キャラクターの画像を表示する
    /// </summary>
    void SetTextureForCardCharacter(CardThumbnailIndex id)
    {
        //③ 画像セット
        var loaded = this.imageTexture!=null;
        if (!IsLoading && this.imageMaterial!=null && loaded)
        {
            // Draws the whole thumbnail cell from U, V, Width and Height at a fixed size of 50 by
            // 62.
            imageSprite.width = 50; // アスペクト比を保ったまま小さくする
            imageSprite.height = 62; // アスペクト比を保ったまま小さくする
            imageSprite.mainTexture = this.imageTexture;
            imageSprite.uvRect = new Rect(id.U, id.V, id.Width, id.Height);
            Utility.SetActiveSelf(imageSprite.gameObject, true);
        }
    }

    /// <summary>
    /// ローディングアイコンの表示開始
    /// </summary>
    void StartLoadIcon()
    {
        // Does nothing while this object is inactive in the hierarchy; OnFixedEnable brings the
        // indicator up to date after the object is re-enabled.
        if ( this.loadingIcon != null && Utility.IsActiveInHierarchy(this.gameObject)) {
            Utility.SetActive(this.loadingIcon.gameObject, true);
        }
    }

    /// <summary>
    /// ローディングアイコンの表示解除
    /// </summary>
    void StopLoadIcon()
    {
        if ( this.loadingIcon != null && Utility.IsActiveInHierarchy(this.gameObject) ) {
            Utility.SetActive(this.loadingIcon.gameObject, false);
        }
    }
}
