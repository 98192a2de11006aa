/*
 * Balloon that shows the draw limits of a lucky bag lot in two labels.
 */
using UnityEngine;
using Solleren.TSS.Constant;
using Solleren.TSS.RPC;

public class LuckeyBagLotBalloon : MonoBehaviour {

	static Vector2 minBalloonSize = new Vector2(107.5f, 38.0f);
	static float balloonHorizontalMargin = 16.0f;
	
	[SerializeField]
		UILabel saleFormText;
	[SerializeField]
		UILabel drawLimitText;
	[SerializeField]
		UISprite balloonBackground;
	
	public void Open()
	{
		Utility.SetActiveRecursively(gameObject, true);
	}
	
	public void Close()
	{
		Utility.SetActiveRecursively(gameObject, false);
	}
	
	public void SetParams(LuckyBagLotInfo info)
	{
		string saleText = string.Empty;
		string lotLimitCount = string.Empty;
		
		// The private limit is shown only when both DrawableMaxCount and DrawableLimitCount
		// are set.
		if (info.DrawableMaxCount.HasValue && info.DrawableLimitCount.HasValue)
		{
			saleText = string.Format(TermDefinition.Instance.SpecialLotWorldNumberRestrictions, info.DrawableWoldLimitCount);
			lotLimitCount = string.Format(TermDefinition.Instance.SpecialLotPrivateNumberRestrictionsBottomText, Mathf.Min(info.DrawableWoldLimitCount, info.DrawableLimitCount.Value));
		}
		else
		{
			// With only one line of text, a line break is put before the world limit and the
			// second label is set empty.
			saleText = "\n" + string.Format(TermDefinition.Instance.SpecialLotWorldNumberRestrictions, info.DrawableWoldLimitCount);
		}

		saleFormText.text = saleText;
		drawLimitText.text = lotLimitCount;
	}
}
