/*
 * Loads the tower guide image from an asset bundle and sizes this item to fit it. Initialize hides
 * the help button and requests the bundle. When the bundle arrives, it shows the first texture at
 * its own size, widens the collider to match, hides the loading icon, reveals the help button and
 * calls the Loaded callback so the parent can lay itself out.
 */
using UnityEngine;
using UniRx;
using Solleren.TSS.Models;

public class TowerGuideItemView : MonoBehaviour{

    [SerializeField]
    UITexture guideTexture;
    [SerializeField]
    GameObject loadingIcon;
    [SerializeField]
    NGUIButton helpButton;


    public void Initialize(System.Action Loaded){
        helpButton.gameObject.SetActive(false);
        helpButton.SetOnClickDelegate(OnHelpButton);

        string key = "towerguide";

        GameModel.Current.AssetLoader.GetAssetBundle(key,
            assetBundle =>
            {
                // すでに破棄されている場合処理を抜ける
                if (this == null)
                    return;

                // The load completes later, so the callback first exits if this object was
                // destroyed in the meantime. Only the first texture in the bundle is used, and the
                // bundle must hold at least one.
                Texture2D[] textures = assetBundle.LoadAllAssets<Texture2D>();
                Texture2D texture = textures[0];

                int width = texture.width;
                int height = texture.height;

                UIWidget widget = gameObject.GetComponent<UIWidget>();
          
                //タップ時の判定範囲を画像のサイズにあわせて広げる
                GetComponent<BoxCollider>().size = new Vector3(width, height, 0);
                loadingIcon.gameObject.SetActive(false);


                // テクスチャセット
                guideTexture.material = new Material(Shader.Find("Unlit/Transparent Colored"));
                guideTexture.mainTexture = texture;
                guideTexture.width = width;
                guideTexture.height = height;
                guideTexture.uvRect = new Rect(0, 0, 1, 1);
                widget.width = width;
                widget.height = height;
                helpButton.gameObject.SetActive(true);

                // Loaded is optional; TowerGuideView passes its Reposition here.
                if (Loaded != null)
                    Loaded();

            });

    }
    /// <summary>
    /// Builds the help page address from the base URL, the user's id and fixed query values, stores
    /// it on the game model and switches to the Help scene.
    /// </summary>
    void OnHelpButton(NGUIButton button)
    {
        GameModel.Current.TargetHelpURL = GameModel.Current.HtmlBaseURL + "/help/detail.php?TSSID=" + GameModel.Current.User.TssID + "&cid=9&page_name=other25";
        GameModel.Current.SceneChanger.Change("Help");
    }

}
