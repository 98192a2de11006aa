/*
 * Configures one dialog button from a DialogView.ButtonStruct by storing its click action and
 * setting the main text. When a cost number is present, it shows a cost label and a CostSpriteView
 * at fixed offsets; otherwise it shows the main label alone at the center. It then applies the
 * state sprite names when the spriteType lookup returns a list, and OnClick runs the stored
 * action.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.RPC;

/// <summary>
/// ダイアログで表示するボタンビュー
/// </summary>
public class DialogButtonView : NGUIBase
{
    [SerializeField] UIButton button;
    [SerializeField] CostSpriteView costSpriteView;
    [SerializeField] UILabel mainLabel;
    [SerializeField] UILabel costLabel;

    Action onClick;

    public UIButton Button
    {
        get { return button; }
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public void InitializeUI(DialogView.ButtonStruct buttonStruct, LotPriceType lotPriceType, TicketLotType? ticektLotType = null)
    {
        // Replaced on every initialization; OnClick does nothing while it is null.
        onClick = buttonStruct.onClick;
        mainLabel.text = buttonStruct.mainText;

        List<Vector3> layoutLocalPosList;

        // コストありの場合のレイアウト
        if (buttonStruct.costNumber.HasValue)
        {
            // Indices are fixed as 0 for the main label, 1 for the cost sprite and 2 for the cost
            // label, and GetLayoutsWithCostImage must keep this order.
            layoutLocalPosList = GetLayoutsWithCostImage();

            Utility.SetActiveRecursively(mainLabel.gameObject, true);
            Utility.SetActiveRecursively(costLabel.gameObject, true);
            Utility.SetActiveRecursively(costSpriteView.gameObject, true);

            // The cost number is inserted into the TermDefinition LotPrice format string.
            costLabel.text = string.Format( TermDefinition.Instance.LotPrice, buttonStruct.costNumber );
			costSpriteView.InitializeUI(lotPriceType, ticektLotType);

            // レイアウト設定
            mainLabel.gameObject.transform.localPosition = layoutLocalPosList[0];
            costSpriteView.gameObject.transform.localPosition = layoutLocalPosList[1];
            costLabel.gameObject.transform.localPosition = layoutLocalPosList[2];
        }
        else
        {
            layoutLocalPosList = GetLayoutMainLabelOnly();

            Utility.SetActiveRecursively(mainLabel.gameObject, true);
            Utility.SetActiveRecursively(costLabel.gameObject, false);
            Utility.SetActiveRecursively(costSpriteView.gameObject, false);

            // main Label only
            mainLabel.gameObject.transform.localPosition = layoutLocalPosList[0];
        }

		// テクスチャネーム
		var textureNameList = Solleren.TSS.Constant.Constants.GetButtonSpriteNameForNGUI(buttonStruct.spriteType);

		// ボタンのテクスチャをセット
		if (textureNameList != null)
		{

			// The list must hold at least four names in the order normal, hover, pressed,
			// disabled.
			button.normalSprite = textureNameList[0];
			button.hoverSprite = textureNameList[1];
			button.pressedSprite = textureNameList[2];
			button.disabledSprite = textureNameList[3];

		}
    }

    /// <summary>
    /// ボタンのレイアウトのローカル座標データを取得
    /// </summary>
    /// <returns>ボタンのコストなしのレイアウトのローカル座標データリスト</returns>
    public static List<Vector3> GetLayoutMainLabelOnly()
    {
        var layoutLocalPos = new List<Vector3>();

        layoutLocalPos.Add(new Vector3(0f, 0f, 0f));

        return layoutLocalPos;
    }

    /// <summary>
    /// ボタンのレイアウトのローカル座標データを取得
    /// </summary>
    /// <returns>ボタンのコストありのレイアウトのローカル座標データリスト</returns>
    public static List<Vector3> GetLayoutsWithCostImage()
    {
        var layoutLocalPos = new List<Vector3>();

        // The main label sits 16 above center; the cost icon and its number share a row 10 below,
        // with the icon at -32 and the number at 20.
        layoutLocalPos.Add(new Vector3(0f, 16f, 0f));

        layoutLocalPos.Add(new Vector3(-32f, -10f, 0f));
        layoutLocalPos.Add(new Vector3(20f, -10f, 0f));

        return layoutLocalPos;
    }

    /// <summary>
    /// ボタンクリックイベント
    /// </summary>
    public void OnClick()
    {
        if (onClick != null)
        {
            onClick();
        }
    }
}
