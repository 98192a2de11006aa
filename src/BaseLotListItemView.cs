/*
 * Fills one lot list entry. A subclass calls SetData with a lot group id, which looks up the
 * lineup master for the title. It then loads the entry image from a category-specific asset bundle
 * in a callback and wires the detail and lineup buttons to the controller, both carrying that same
 * id.
 */
using System;
using Solleren.TSS;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using Smooth.Slinq;
using UnityEngine;
using UniRx;

public class BaseLotListItemView : NGUIBase
{
    [SerializeField]
	protected UILabel title;

	[SerializeField]
    protected UITexture image;

	[SerializeField]
    protected GameObject loadingIcon;

	[SerializeField]
	protected NGUIButton lotDetailButton;

    [SerializeField]
    protected NGUIButton lineupButton;

    protected void SetData(LotController controller, LotCategory lotCategory, int lotGroupId, string imageUrl )
    {

		var lineup = GameModel.Current.Master.GetLineupMaster( lotGroupId );

        title.text = lineup.Name;

        Utility.SetActiveSelf(loadingIcon.gameObject, true);
        GameModel.Current.AssetLoader.GetAssetBundle(
            Constants.GetLotImageAsssetNameForNGUI(lotCategory),
            (assetBundle) =>
            {
                // The bundle arrives asynchronously, and Unity's overloaded comparison makes this
                // false once the view is destroyed, so a late callback skips the widgets.
                if (this != null)
                {
                    var texture = assetBundle.LoadAsset<Texture2D>(imageUrl);

                    // When the bundle has no asset named imageUrl, only a log line is written and
                    // the loading icon stays visible.
                    if (texture == null)
                    {
                        CustomDebug.Log("テクスチャが見つかりません: " + imageUrl, "#00ff00" );
                    }
                    else
                    {
                        image.material = new Material(Shader.Find("Unlit/Transparent Colored"));
                        image.mainTexture = texture;
                        image.uvRect = new Rect(0f, 0f, 1f, 1f);
                        Utility.SetActiveSelf(loadingIcon.gameObject, false);
                    }
                }
            });

        this.lotDetailButton.Text = TermDefinition.Instance.Detail;
		// ThrottleFirst passes the first click and drops any others within one second; AddTo ends
		// the subscription when this view is destroyed.
		RxUtility.OnClickAsObservable(this.lotDetailButton).ThrottleFirst(TimeSpan.FromSeconds(1)).Subscribe( _ =>
        {
          controller.OnLotDetailOpen(lotGroupId);
        }).AddTo(this);


        RxUtility.OnClickAsObservable(this.lineupButton).ThrottleFirst(TimeSpan.FromSeconds(1)).Subscribe( _ =>
		{
				controller.OnLineupOpen(lotGroupId);
		}).AddTo(this);
    }
}
