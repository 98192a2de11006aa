/*
 * Shows the chain duel banner, loaded from a fixed asset bundle by image name, and opens the
 * reward web page when the banner is tapped.
 */
using UnityEngine;
using Solleren.TSS.RPC;
using EZGUI;

public class ChainDuelHoldingView : MonoBehaviour
{
    private const string AssetBundleName = "chainduelbanner";

    [SerializeField]
    private AssetBundleButton bannerButton;

    public void Initialize()
    {
        bannerButton.Button.SetInputDelegate(OnBannerButton);
    }

    public void SetParams(string imageName)
    {
        bannerButton.LoadImage(AssetBundleName, imageName);
    }

    void OnBannerButton(ref POINTER_INFO ptr)
    {
        if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
 	        Solleren.TSS.Models.GameModel.Current.WebView.OpenWebView("/chainduel/reward.php");
        }
   }
}
