/*
 * Displays one tip: its name, a notice text and an image loaded from an asset bundle into a scroll
 * view. Init must run once before Open, as TipsController does, and it wires both buttons to
 * OnCloseButton, which hands the current tip to the controller. Open clears the previous image's
 * material, shows a loading icon and fills the texture when the bundle arrives.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class TipsView : NGUIBase
{
    [SerializeField]
    private NGUIButton closeButton;

    [SerializeField]
    private NGUIButton declineButton;

    [SerializeField]
    private UILabel title;

    [SerializeField]
    private UILabel tipsNameLabel;

    [SerializeField]
    private UIScrollView scrollView;

    [SerializeField]
    private UILabel noticeLabel;

    [SerializeField]
    private UITexture tipsUITexture;

    [SerializeField]
    private GameObject loadingIcon;

    private TipsController tipsController;

    private TipsMaster tipsMaster;

    public void Init(TipsController tipsController)
    {
        this.tipsController = tipsController;
        this.title.text = TermDefinition.Instance.TipsTitleLabel;
        this.closeButton.SetOnClickDelegate(OnCloseButton);
        this.declineButton.SetOnClickDelegate(OnCloseButton);
        this.declineButton.Text = TermDefinition.Instance.Close;
    }

    public void Open(TipsMaster master, string noticeText)
    {
        this.tipsMaster = master;
        this.tipsNameLabel.text = master.Name;
        noticeLabel.text = noticeText;

        Material lastMaterial;
        // The material made for the previous tip is destroyed so that repeated openings don't pile
        // up materials, and a fresh one is made in the load callback.
        if (this.tipsUITexture.material != null)
        {
            lastMaterial = tipsUITexture.material;
            GameObject.Destroy(lastMaterial);
            this.tipsUITexture.material = null;
        }

        if (this.tipsUITexture.mainTexture != null)
        {
            Utility.SetActive(this.tipsUITexture.gameObject, false);
        }

        Utility.SetActive(this.loadingIcon.gameObject, true);
        // The bundle name comes from the tip ID, so TipsId 7 gives "tips_7".
        string bundleName = string.Format("tips_{0}", master.TipsId);
        GameModel.Current.AssetLoader.GetAssetBundle(
            bundleName,
            assetBundle =>
        {
            Texture2D[] textures = assetBundle.LoadAllAssets<Texture2D>();
            // If the bundle holds several textures, each one overwrites the last and the final one
            // is shown. If it holds none, the loading icon stays visible.
            foreach (Texture2D texture in textures)
            {
                if (this.tipsUITexture.material == null)
                {
                    this.tipsUITexture.material = new Material(Shader.Find("Unlit/Transparent Colored"));
                }

                // The image is scaled to the scroll panel's width while keeping its aspect ratio.
                // A panel width of 600 and a 300x800 texture give a factor of 2 and a 600x1600
                // widget.
                float propcorz = (float)this.scrollView.GetComponent<UIPanel>().width / texture.width;
                this.tipsUITexture.width = (int)(texture.width * propcorz);
                this.tipsUITexture.height = (int)(texture.height * propcorz);
                this.tipsUITexture.mainTexture = texture;
                this.tipsUITexture.uvRect = new Rect(0, 0, 1, 1);
                Utility.SetActive(this.tipsUITexture.gameObject, true);
                scrollView.ResetPosition();
                Utility.SetActive(this.loadingIcon.gameObject, false);
            }
        });
    }

///<summary>     
///closeボタン押下時       
///</summary>     
///<param name="button">閉じるボタン</param>
    public void OnCloseButton(NGUIButton button)
    {
        tipsController.OnCloseButtonEvent(tipsMaster);
    }
}
