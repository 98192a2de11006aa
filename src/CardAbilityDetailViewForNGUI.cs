/*
 * Runs a popup that shows either an ability or an assist ability detail for a card. Initialize
 * hides everything, sets the title and close handler, and moves the modal screen. SetDetail builds
 * the matching detail child on first use and fills it, then Open shows the view with only the
 * child of the requested type. Close, also reached by the close button, hides the view and both
 * children. In the Lot, DungeonRewards and Tower scenes, fixed panel depths and a constant-depth
 * tag are applied.
 */
using System;
using System.Linq;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class CardAbilityDetailViewForNGUI : NGUIBase
{
	public void Initialize(Vector3 modalScreenPosition)
	{
		// The view stays hidden until Open is called.
		this.Close();
		this.title.text = TermDefinition.Instance.Ability;
		this.closeButton.SetOnClickDelegate(new Action<NGUIButton>(this.OnCloseButton));
		// Only x and y come from the caller, and the modal screen keeps its own z.
		Vector3 localPosition = new Vector3(modalScreenPosition.x, modalScreenPosition.y, this.modalScreen.transform.localPosition.z);
		this.modalScreen.transform.localPosition = localPosition;
		Utility.SetActiveSelf(this.modalScreen.gameObject, true);
	}

	public void SetDetail(CardAbilityMaster abilityMaster)
	{
		// The child is created once, reused by later calls, and placed at the shared detail
		// offset.
		if (this.abilityDetail == null)
		{
			this.abilityDetail = NGUIUtility.CreateUI<AbilityDetailForNGUI>(base.gameObject, this.abilityDetailPrefab);
			this.abilityDetail.transform.localPosition = this.commonDetailPosition;
		}
		this.abilityDetail.SetData(abilityMaster);
		// Depth 211 is one above the 210 that Open gives the view's panel, so in these scenes the
		// ability detail draws over the popup.
		if (GameModel.Current.IsCurrentSceneLot() || GameModel.Current.IsCurrentSceneDungeonRewards() || GameModel.Current.IsCurrentSceneTower())
		{
			// This includes inactive children, because the detail may still be hidden at this
			// point.
			UIPanel uipanel = this.abilityDetail.GetComponentsInChildren<UIPanel>(true).FirstOrDefault<UIPanel>();
			if (uipanel != null)
			{
				uipanel.depth = 211;
				uipanel.gameObject.tag = Constants.NGUIConstantDepthTag;
			}
		}
	}

	public void SetDetail(CardAssistAbilityMaster assistMaster, int assistAbilityLevel)
	{
		if (this.assistDetail == null)
		{
			this.assistDetail = NGUIUtility.CreateUI<AssistDetailForNGUI>(base.gameObject, this.assistDetailPrefab);
			this.assistDetail.transform.localPosition = this.commonDetailPosition;
		}
		this.assistDetail.SetData(assistMaster, assistAbilityLevel);
	}

	public void SetDetail(CardAssistAbilityMaster assistMaster, AssistAbility assistAbility)
	{
		if (this.assistDetail == null)
		{
			this.assistDetail = NGUIUtility.CreateUI<AssistDetailForNGUI>(base.gameObject, this.assistDetailPrefab);
			this.assistDetail.transform.localPosition = this.commonDetailPosition;
		}
		this.assistDetail.SetData(assistMaster, assistAbility);
	}

	public void Open(CardAbilityDetailViewForNGUI.DetailType detailType, bool fullScreen)
	{
		Utility.SetActiveSelf(base.gameObject, true);
		base.GetComponent<NGUIRootHandler>().SetForceFullScreen(fullScreen);
		// Open must follow SetDetail: if a type's detail was never created, only the title
		// changes.
		switch (detailType)
		{
		case CardAbilityDetailViewForNGUI.DetailType.Ability:
			this.title.text = TermDefinition.Instance.Ability;
			if (this.assistDetail != null)
			{
				Utility.SetActiveSelf(this.assistDetail.gameObject, false);
			}
			if (this.abilityDetail != null)
			{
				Utility.SetActiveSelf(this.abilityDetail.gameObject, true);
			}
			break;
		case CardAbilityDetailViewForNGUI.DetailType.Assist:
			this.title.text = TermDefinition.Instance.AssistAbility;
			if (this.abilityDetail != null)
			{
				Utility.SetActiveSelf(this.abilityDetail.gameObject, false);
			}
			if (this.assistDetail != null)
			{
				Utility.SetActiveSelf(this.assistDetail.gameObject, true);
			}
			break;
		}
		if (GameModel.Current.IsCurrentSceneLot() || GameModel.Current.IsCurrentSceneDungeonRewards() || GameModel.Current.IsCurrentSceneTower())
		{
			// This skips inactive objects, so it relies on the view having been activated at the
			// top of Open.
			UIPanel componentInChildren = base.GetComponentInChildren<UIPanel>();
			if (componentInChildren != null)
			{
				componentInChildren.depth = 210;
				componentInChildren.gameObject.tag = Constants.NGUIConstantDepthTag;
			}
		}
	}

	public void Close()
	{
		Utility.SetActiveSelf(base.gameObject, false);
		if (this.assistDetail != null)
		{
			Utility.SetActiveSelf(this.assistDetail.gameObject, false);
		}
		if (this.abilityDetail != null)
		{
			Utility.SetActiveSelf(this.abilityDetail.gameObject, false);
		}
	}

	public void OnCloseButton(NGUIButton button)
	{
		this.Close();
	}

	[SerializeField]
	private UISprite modalScreen;

	[SerializeField]
	private UILabel title;

	[SerializeField]
	private NGUIButton closeButton;

	[SerializeField]
	private GameObject abilityDetailPrefab;

	[SerializeField]
	private GameObject assistDetailPrefab;

	private AbilityDetailForNGUI abilityDetail;

	private AssistDetailForNGUI assistDetail;

	[SerializeField]
	private readonly Vector3 commonDetailPosition = new Vector3(0f, -15f, 0f);

	public enum DetailType
	{
		Ability,
		Assist
	}
}
