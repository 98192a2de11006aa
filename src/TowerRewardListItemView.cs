/*
 * Builds one reward row: Initialize writes the reward name and passes the item to the texture view
 * with cardTapDelegate as its card callback, and that delegate opens a card detail window for the
 * tapped card.
 */
using UnityEngine;
using Solleren.TSS.RPC;
using Solleren.TSS.Constant;

public class TowerRewardListItemView : NGUIBase {

    [SerializeField]
    private TowerRewardItemTextureView rewardItemTextureView;

    [SerializeField]
    private UILabel nameLabel;

    [SerializeField]
    private GameObject detailInfo;

    private CardDetailInfoForNGUI cardDetailInfo = null;

    public void Initialize(RewardItem item) {
        nameLabel.text = item.Name;
        rewardItemTextureView.SetData(item, false, cardTapDelegate);
    }

    public void cardTapDelegate(int cardNumber, bool isFullScreen) {
        // The detail window is created from the detailInfo prefab on the first tap and reused on
        // later taps.
        if(cardDetailInfo == null) {
            cardDetailInfo = NGUIRoot.InstantiateGetComponent<CardDetailInfoForNGUI>(detailInfo);
        }

        cardDetailInfo.Initialize(false, isFullScreen);
        cardDetailInfo.ShowModalScreen(true);
        cardDetailInfo.SetParams(cardNumber);
        cardDetailInfo.Open(null, false);

        // 大画面レンジで表示してしまうと透過させたレンジが重なってしまう。そのための対応です。同様の処理がCardDetailInfo の　Startで行われていますので同じ事をしています。
        UIPanel panel = cardDetailInfo.GetComponentInChildren<UIPanel>();
        if(panel != null) {
            panel.depth = 200;
            panel.gameObject.tag = Constants.NGUIConstantDepthTag;
        }
    }
}
