/*
 * Extends the slider so callers can resize its knob. SetPosition sizes every knob layer, hides the
 * layers when the width is zero, and sets stopKnobFromEdge to half the width.
 */
using EZGUI;
using UnityEngine;

/// <summary>
/// ScrollOptのバーの座標、サイズを調整するComponent
/// </summary>
public class CommonScrollBar : UISlider
{
	public override void Start()
	{
		base.Start();

		// Layers are recentred after the base setup has run.
		foreach (SpriteRoot knobLayer in knobLayers)
		{
			knobLayer.transform.localPosition = new Vector3(0, 0, 0);
		}
	}

	/// <summary>
	/// ScrollOptのバーの座標、サイズを調整するメソッド
	/// 調整にはScrollBarの幅、高さの両方を引数にとる。
	/// 横、縦のScrollBarの種類の判定は、幅を見て行う。
	/// 
	/// StopFromEdgeの数値はノブのサイズによって決まるため良くない実装ともった。
	/// （要は、ノブの長さが変わるとプレイヤーの中央にスクロールしないバグが発生してしまう。）
	/// </summary>
	public void SetPosition(float width, float height)
	{
		knobSize.x = width;
		knobSize.y = height;

		foreach (SpriteRoot knobLayer in knobLayers)
		{
			knobLayer.SetSize(width, height);
			knobLayer.transform.localPosition = new Vector3(0,0,0);
			knobLayer.transform.localScale = width == 0 ? Vector3.zero : Vector3.one;
		}
		// E.g. a width of 40 gives 20.
		stopKnobFromEdge = width / 2f;

		if (knob != null)
		{
			knob.transform.localPosition = CalcKnobStartPos();
		}
	}
}
