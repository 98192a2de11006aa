/*
 * Shows one tower's summary. Initialize wires the hunt button to the view event, and RefreshView
 * clears the labels, starts an asynchronous texture load, and fills the name, progress text and
 * gauge. Initialize has to run first, and the hunt button sends the TowerMaster from the latest
 * RefreshView.
 */
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Constant;

public class TowerStatusView : NGUIBase {

    [SerializeField]
    private UILabel nameLabel;

    [SerializeField]
    private UILabel statusLabel;

    [SerializeField]
    private TowerProgressGaugeView progressView;

    [SerializeField]
    private UITexture imageTexture;

    [SerializeField]
    private GameObject imageLoadingIcon;

    [SerializeField]
    private NGUIButton huntButton;

    [SerializeField]
    private UILabel towerText;

    [SerializeField]
    private UISprite textBackGroundSprite;

    private ITowerViewEvent viewEvent;

    private TowerMaster data;

    public void Initialize(ITowerViewEvent viewEvent) {
        this.viewEvent = viewEvent;

        huntButton.SetOnClickDelegate(OnHuntButton);
        huntButton.Text = TermDefinition.Instance.Hunt;
    }

    public void RefreshView(TowerMaster data, int level, int floorCount) {
        this.data = data;
        nameLabel.text = string.Empty;
        statusLabel.text = string.Empty;
        towerText.text = string.Empty;
        textBackGroundSprite.gameObject.SetActive(false);

        imageLoadingIcon.gameObject.SetActive(true);

        // The asset name pads the tower id to four digits, so tower 7 loads towerimage_0007.
        var name = "towerimage_" + data.TowerId.ToString("d4");
        GameModel.Current.AssetLoader.GetTexture(name, tex => {
            // Unity compares a destroyed component equal to null, so a load that finishes after
            // this view is gone changes nothing.
            if (this != null) {
                imageLoadingIcon.gameObject.SetActive(false);
                imageTexture.material = new Material(Shader.Find("Unlit/Transparent Colored"));
                imageTexture.mainTexture = tex;
                imageTexture.uvRect = new Rect(0.0f, 0.0f, 1.0f, 1.0f);
            }
        });

        textBackGroundSprite.gameObject.SetActive(true);

        // Level 3 of 10 floors shows as 3/10.
        statusLabel.text = level.ToString() + "/" + floorCount.ToString();
        nameLabel.text = data.TowerName;
        towerText.text = data.Description;
        progressView.RefreshView(level, floorCount);
    }

    private void OnHuntButton(NGUIButton button) {
        viewEvent.OnShowTowerFloorListView(this.data);
    }
}
