/*
 * One tower entry in the tower list, showing a banner, clear progress, an optional limited-time
 * note and a selection frame. RefreshView stores the tower and sets Initialized. TowerListView
 * clears that flag before each refresh and afterwards destroys the entries that were not
 * refreshed. The banner texture loads asynchronously, using a key built from the tower id.
 */
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using Solleren.TSS.Contents;
using UnityEngine;


/// <summary>
/// タワー一覧のアイテムビュー
/// </summary>
public class TowerListItemView : NGUIBase
{
    /// <summary>
    /// TowerListView clears this before a refresh, and RefreshView sets it again for entries that
    /// are still in use.
    /// </summary>
    public bool Initialized { get; set; }

    public TowerMaster Data { get; private set; }

    [SerializeField]
    UIButton button;
    [SerializeField]
    UITexture bannerTexture;
    [SerializeField]
    GameObject bannerLoadingIcon;
    [SerializeField]
    UISprite bannerFrameSprite;
    [SerializeField]
    UISprite selectedSprite;
    [SerializeField]
    UISprite completeSprite;
    [SerializeField]
    UILabel progressLabel;
    [SerializeField]
    UILabel limitedTextLabel;
    [SerializeField]
    UISprite limitedBackgroundSprite;

    bool selected = false;

    public UIButton Button
    {
        get
        {
            return button;
        }
    }

    /// <summary>
    /// 選択状態設定
    /// </summary>
    public bool Selected
    {
        // The setter also toggles the selection frame, so the stored state and the display stay in
        // step.
        set
        {
            selected = value;
            selectedSprite.gameObject.SetActive(selected);
        }
        get
        {
            return selected;
        }
    }

    public void RefreshView(TowerMaster data, int clearNum, int max, string limitedText)
    {
        Data = data;
        Initialized = true;

        // The complete mark shows only when the cleared count equals the floor count, so 10/10
        // shows it and 9/10 does not.
        progressLabel.text = clearNum.ToString() + "/" + max.ToString();

        // 長期間イベントの時の補足メッセージ
        var hasLimitText = !string.IsNullOrEmpty(limitedText);
        limitedTextLabel.gameObject.SetActive(hasLimitText);
        limitedBackgroundSprite.gameObject.SetActive(hasLimitText);
        if (hasLimitText)
        {
            limitedTextLabel.text = limitedText;
        }

        // クリア状況
        completeSprite.gameObject.SetActive(max == clearNum);

        // d4 pads the id to four digits, so tower 7 uses the key towerbutton_0007.
        var key = "towerbutton_" + data.TowerId.ToString("d4");

        GameModel.Current.AssetLoader.GetTexture(key,
            tex =>
            {
                // すでに破棄されている場合処理を抜ける
                if (this == null)
                    return;

                // The callback exits earlier if this item was destroyed before the texture
                // arrived.
                bannerLoadingIcon.gameObject.SetActive(false);

                // テクスチャセット
                bannerTexture.material = new Material(Shader.Find("Unlit/Transparent Colored"));
                bannerTexture.mainTexture = tex;
                // The banner is drawn at a fixed 464 by 104, whatever the texture's size.
                bannerTexture.width = 464;
                bannerTexture.height = 104;
                bannerTexture.uvRect = new Rect(0, 0, 1, 1);

            });
    }
}
