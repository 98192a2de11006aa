/*
 * Shows a chain of confirmation dialogs before a card union goes ahead. ShowDialog tests each
 * warning type against the base card, the material cards and an optional added skill, queues one
 * step for each warning that applies, and runs the steps in a fixed order. Each step fills the
 * shared panel with a header, a column caption and up to ten rows, and stores its continuation in
 * StartUnion. Accepting dismisses the panel and moves to the next step, and after the last one the
 * union callback runs; declining or closing only dismisses, so the chain stops there.
 */
using System;
using Solleren.IteratorTasks;
using Solleren.TSS.Models;
using UnityEngine;




public class UnionWarningWindow : MonoBehaviour
{
	enum WarningType
	{
		HighRarity = 0,
		Troop = 1,
		Skill = 2,
		LimitBreak = 3,
		DestructiveSkill = 4,
		ArouseEnchantedSkill = 5,
		MaterialCardForMainCardOfAssist = 6,
		MaterialCardForAssistCard = 7,
		EventWorldTakeOverCard = 8
	}

	[SerializeField]
	private CommonPanelBackground background;

	[SerializeField]
	private EZGUI.SpriteText headerMessage;

	[SerializeField]
	private EZGUI.SpriteText columnMessage;

	[SerializeField]
	private EZGUI.UIButton declineButton;

	[SerializeField]
	private EZGUI.UIButton acceptButton;

	[SerializeField]
	private EZGUI.SimpleSprite cautionIcon;

	[SerializeField]
	private EZGUI.UIPanelManager panelManager;

	[SerializeField]
	private GameObject cardServantColumnPrefab;

	/// <summary>
	/// Ten row objects built by CreateCardPrefab; SetDataCardColumns fills them from index 0
	/// upward.
	/// </summary>
	private System.Collections.Generic.List<GameObject> cardObjectList;

	/// <summary>
	/// Continuation of the dialog currently shown; OnAcceptButton calls it, which opens the next
	/// queued warning or runs the union callback.
	/// </summary>
	private Action StartUnion;

	/// <summary>
	/// Set by each ShowDialog call and read later by CheckInMaterials, SetDataCardColumns and the
	/// assist checks to look up cards.
	/// </summary>
	private Solleren.TSS.Models.CardModelBase cardModel;

	private void Start()
	{
		this.declineButton.Text = TermDefinition.Instance.Decline;
		this.acceptButton.Text = TermDefinition.Instance.Accept;
		this.background.CloseButton.SetInputDelegate(new EZGUI.EZInputDelegate(this.OnCloseButton));
		this.declineButton.SetInputDelegate(new EZGUI.EZInputDelegate(this.OnCloseButton));
		this.acceptButton.SetInputDelegate(new EZGUI.EZInputDelegate(this.OnAcceptButton));
		this.cautionIcon.SetUVs(Solleren.TSS.Constant.CommonIconUVs.Caution);
	}

	/// <summary>
	/// The shorter overloads forward to the eight-argument ShowDialog, passing false for omitted
	/// flags and null for a missing added skill.
	/// </summary>
	public void ShowDialog(Solleren.TSS.Models.CardModelBase cardModel, int baseCardId, System.Collections.Generic.IEnumerable<int> materialCardIds, Action union)
	{
		this.ShowDialog(cardModel, baseCardId, materialCardIds, union, false, false, false);
	}

	public void ShowDialog(Solleren.TSS.Models.CardModelBase cardModel, int baseCardId, System.Collections.Generic.IEnumerable<int> materialCardIds, Solleren.TSS.RPC.SkillMaster additionalSkill, Action union)
	{
		this.ShowDialog(cardModel, baseCardId, materialCardIds, union, additionalSkill, false, false, false);
	}
	public void ShowDialog(Solleren.TSS.Models.CardModelBase cardModel, int baseCardId, System.Collections.Generic.IEnumerable<int> materialCardIds, Action union, bool limitBreakWarning, bool arousalWarning)
	{
		this.ShowDialog(cardModel, baseCardId, materialCardIds, union, null, limitBreakWarning, arousalWarning, false);
	}

	public void ShowDialog(Solleren.TSS.Models.CardModelBase cardModel, int baseCardId, System.Collections.Generic.IEnumerable<int> materialCardIds, Action union, bool limitBreakWarning, bool arousalWarning, bool assistWarning)
	{
		this.ShowDialog(cardModel, baseCardId, materialCardIds, union, null, limitBreakWarning, arousalWarning, assistWarning);
	}

	/// <summary>
	/// The order of the checks below fixes the order of the dialogs: arousal, destructive skill,
	/// limit break, rarity, troops, skills, the two assist checks, then event take-over. Arousal,
	/// limit break and the assist checks are only tested when their flag is set. All checks run
	/// now, against the state at call time, not when each dialog opens.
	/// </summary>
	public void ShowDialog(Solleren.TSS.Models.CardModelBase cardModel, int baseCardId, System.Collections.Generic.IEnumerable<int> materialCardIds, Action union, Solleren.TSS.RPC.SkillMaster additionalSkill, bool limitBreakWarning, bool arousalWarning, bool assistWarning)
	{
		this.cardModel = cardModel;
		System.Collections.Generic.List<Action<Action>> list = new System.Collections.Generic.List<Action<Action>>();
		Solleren.TSS.RPC.CardCharacter baseCard = cardModel.Cards.GetById(baseCardId);
		if (arousalWarning && this.CheckForWarning(baseCard, materialCardIds, additionalSkill, WarningType.ArouseEnchantedSkill))
		{
			list.Add(delegate(Action u)
			{
				this.StartWaitingTask(baseCard, materialCardIds, additionalSkill, WarningType.ArouseEnchantedSkill, u);
			});
		}
		if (this.CheckForWarning(baseCard, materialCardIds, additionalSkill, WarningType.DestructiveSkill))
		{
			list.Add(delegate(Action u)
			{
				this.StartWaitingTask(baseCard, materialCardIds, additionalSkill, WarningType.DestructiveSkill, u);
			});
		}
		// Every step goes through StartWaitingTask and opens one frame later.
		if (limitBreakWarning && this.CheckForWarning(baseCard, materialCardIds, additionalSkill, WarningType.LimitBreak))
		{
			list.Add(delegate(Action u)
			{
				this.StartWaitingTask(baseCard, materialCardIds, additionalSkill, WarningType.LimitBreak, u);
			});
		}
		if (this.CheckForWarning(baseCard, materialCardIds, additionalSkill, WarningType.HighRarity))
		{
			list.Add(delegate(Action u)
			{
				this.StartWaitingTask(baseCard, materialCardIds, additionalSkill, WarningType.HighRarity, u);
			});
		}
		if (this.CheckForWarning(baseCard, materialCardIds, additionalSkill, WarningType.Troop))
		{
			list.Add(delegate(Action u)
			{
				this.StartWaitingTask(baseCard, materialCardIds, additionalSkill, WarningType.Troop, u);
			});
		}
		if (this.CheckForWarning(baseCard, materialCardIds, additionalSkill, WarningType.Skill))
		{
			list.Add(delegate(Action u)
			{
				this.StartWaitingTask(baseCard, materialCardIds, additionalSkill, WarningType.Skill, u);
			});
		}
		if (assistWarning && this.CheckForWarning(baseCard, materialCardIds, additionalSkill, WarningType.MaterialCardForMainCardOfAssist))
		{
			list.Add(delegate(Action u)
			{
				this.StartWaitingTask(baseCard, materialCardIds, additionalSkill, WarningType.MaterialCardForMainCardOfAssist, u);
			});
		}
		if (assistWarning && this.CheckForWarning(baseCard, materialCardIds, additionalSkill, WarningType.MaterialCardForAssistCard))
		{
			list.Add(delegate(Action u)
			{
				this.StartWaitingTask(baseCard, materialCardIds, additionalSkill, WarningType.MaterialCardForAssistCard, u);
			});
		}
		if (this.CheckForWarning(baseCard, materialCardIds, additionalSkill, WarningType.EventWorldTakeOverCard))
		{
			list.Add(delegate(Action u)
			{
				this.StartWaitingTask(baseCard, materialCardIds, additionalSkill, WarningType.EventWorldTakeOverCard, u);
			});
		}
		// List<T>.Enumerator is a struct; because the lambda captures this local, every call of
		// caller advances the same enumerator rather than a copy.
		System.Collections.Generic.List<Action<Action>>.Enumerator enumTodoList = list.GetEnumerator();
		// caller is assigned null first so the lambda can pass itself as each step's continuation.
		Action caller = null;
		// Each call moves to the next queued step and hands it caller; once none remain, union
		// runs. With no warnings, union runs at once inside ShowDialog; with warnings A and B,
		// accepting A opens B, and accepting B runs union.
		caller = delegate
		{
            if (!enumTodoList.MoveNext())
            {
				union();
			}
			else
            {
                enumTodoList.Current(caller);
            }
		};
		caller();
	}

	private void StartWaitingTask(Solleren.TSS.RPC.CardCharacter baseCard, System.Collections.Generic.IEnumerable<int> materialCardIds, Solleren.TSS.RPC.SkillMaster additionalSkill, WarningType type, Action union)
	{
		GameModel.Current.StartTask(new Task(this.WaitForNextDialog(baseCard, materialCardIds, additionalSkill, type, union)));
	}

	/// <summary>
	/// Because the dialog is built after a yield, its BringIn does not run inside the
	/// OnAcceptButton call that dismissed the previous dialog.
	/// </summary>
	private System.Collections.IEnumerator WaitForNextDialog(Solleren.TSS.RPC.CardCharacter baseCard, System.Collections.Generic.IEnumerable<int> materialCardIds, Solleren.TSS.RPC.SkillMaster additionalSkill, WarningType type, Action union)
	{
		yield return null;
		this.WarningDialog(baseCard, materialCardIds, additionalSkill, type, union);
	}

	private void WarningDialog(Solleren.TSS.RPC.CardCharacter baseCard, System.Collections.Generic.IEnumerable<int> materialCardIds, Solleren.TSS.RPC.SkillMaster additionalSkill, WarningType type, Action union)
	{
		this.panelManager.BringIn(base.GetComponent<EZGUI.UIBistateInteractivePanel>());
		EZGUI.UIBistateInteractivePanel panel = base.GetComponent<EZGUI.UIBistateInteractivePanel>();
		Utility.SetActiveRecursively(panel.gameObject, true);
		this.headerMessage.Text = "[#FF3C3C]" + this.GetHeaderText(type);
		this.columnMessage.Text = this.GetColumnText(type);
		// Steps queued by ShowDialog always pass caller here, which is non-null, so each dialog
		// replaces the previous continuation.
		if(union != null) {
			this.StartUnion = union;
		}
		this.CreateCardPrefab();
		this.SetDataColumns(baseCard, materialCardIds, additionalSkill, type);
	}

	/// <summary>
	/// Each warning type has its own header; the arousal header is formatted with 12 as its
	/// argument.
	/// </summary>
	private string GetHeaderText(WarningType type)
	{
		switch (type)
		{
		case WarningType.HighRarity:
			return TermDefinition.Instance.UnionInPossessionRarityWarningMessage;
		case WarningType.Troop:
			return TermDefinition.Instance.UnionInPossessionTroopsWarningMessage;
		case WarningType.Skill:
			return TermDefinition.Instance.UnionInPossessionSkillWarningMessage;
		case WarningType.LimitBreak:
			return TermDefinition.Instance.UnionInPossessionLimitBreakWarningMessage;
		case WarningType.DestructiveSkill:
			return TermDefinition.Instance.UnionBaseHasNotDestructivePowerWarningMessage;
		case WarningType.ArouseEnchantedSkill:
		{
			int maxEnchantLevel = 12;
			return string.Format(TermDefinition.Instance.UnionArousingEnchantedSkillWarningMessage, maxEnchantLevel);
		}
		case WarningType.MaterialCardForMainCardOfAssist:
			return TermDefinition.Instance.UnionWarningMessageMaterialCardWithMainCardOfAssist;
		case WarningType.MaterialCardForAssistCard:
			return TermDefinition.Instance.UnionWarningMessageMaterialCardWithAssistCard;
		case WarningType.EventWorldTakeOverCard:
			return TermDefinition.Instance.UnionWarningMessageEventTakeOverCard;
		default:
			return string.Empty;
		}
	}

	/// <summary>
	/// MaterialCardForMainCardOfAssist and MaterialCardForAssistCard have no case here, so their
	/// dialogs show an empty column caption.
	/// </summary>
	private string GetColumnText(WarningType type)
	{
		switch (type)
		{
		case WarningType.HighRarity:
			return TermDefinition.Instance.UnionLostRarerity;
		case WarningType.Troop:
			return TermDefinition.Instance.UnionLostTroop;
		case WarningType.Skill:
			return TermDefinition.Instance.UnionLostSkill;
		case WarningType.LimitBreak:
			return TermDefinition.Instance.UnionLimitBreakCard;
		case WarningType.DestructiveSkill:
			return TermDefinition.Instance.UnionAdditionalSkill;
		case WarningType.ArouseEnchantedSkill:
			return TermDefinition.Instance.UnionCardMainSkillEnchant;
		case WarningType.EventWorldTakeOverCard:
			return TermDefinition.Instance.UnionCardEventTakeOver;
		default:
			return string.Empty;
		}
	}

	/// <summary>
	/// Rebuilds ten rows in two columns of five after destroying the previous set. Rows 0 to 4 sit
	/// at x = -96 with y 18, 2, -14, -30, -46; at i = 5, x moves to 96.5 and y restarts at 18 for
	/// rows 5 to 9. Each row is reset, so rows left unfilled stay blank.
	/// </summary>
	private void CreateCardPrefab()
	{
		float defaultPosX = -96f;
		float defaultPosY = 18f;
		this.DestroyCardPrefab();
		this.cardObjectList = new System.Collections.Generic.List<GameObject>();
		for (int i = 0; i < 10; i++)
		{
			if (i == 5)
			{
				defaultPosX += 192.5f;
				defaultPosY = 18f;
			}
			GameObject _cardPrefab = UnityEngine.Object.Instantiate<GameObject>(this.cardServantColumnPrefab);
			_cardPrefab.transform.parent = base.gameObject.transform;
			_cardPrefab.transform.localPosition = new Vector3(defaultPosX, defaultPosY, -0.3f);
			this.cardObjectList.Add(_cardPrefab);
			CardColumnDetail detail = Utility.GetComponent<CardColumnDetail>(_cardPrefab);
			detail.Reset();
			defaultPosY -= 16f;
		}
	}

	/// <summary>
	/// The two skill warnings show a single skill in the first row; every other type lists the
	/// qualifying material cards.
	/// </summary>
	private void SetDataColumns(Solleren.TSS.RPC.CardCharacter baseCard, System.Collections.Generic.IEnumerable<int> materialCardIds, Solleren.TSS.RPC.SkillMaster additionalSkill, WarningType warningType)
	{
		switch (warningType)
		{
		case WarningType.DestructiveSkill:
		case WarningType.ArouseEnchantedSkill:
			this.SetDataSkillColumns(baseCard, materialCardIds, additionalSkill, warningType);
			break;
		default:
			this.SetDataCardColumns(materialCardIds, warningType);
			break;
		}
	}

	/// <summary>
	/// Only row 0 is filled. Destructive shows the added skill's name, which CheckForWarning
	/// required to be non-null for this type; arousal shows the enchant name of the base card's
	/// first skill at its current enchant level.
	/// </summary>
	private void SetDataSkillColumns(Solleren.TSS.RPC.CardCharacter baseCard, System.Collections.Generic.IEnumerable<int> materialCardIds, Solleren.TSS.RPC.SkillMaster additionalSkill, WarningType warningType)
	{
		CardColumnDetail detailCardColumn = this.cardObjectList[0].GetComponent<CardColumnDetail>();
		switch (warningType)
		{
		case WarningType.DestructiveSkill:
			detailCardColumn.SetData(additionalSkill.SkillName, false, CardColumnDetail.SetState.DestructiveSkill);
			break;
		case WarningType.ArouseEnchantedSkill:
		{
			Solleren.TSS.RPC.Skill skill = System.Linq.Enumerable.First<Solleren.TSS.RPC.Skill>(baseCard.Skill);
			Solleren.TSS.RPC.SkillEnchantMaster em = skill.GetSkillEnchantMaster();
			detailCardColumn.SetData(em.NameWithLevel(skill.EnchantLevel), true, CardColumnDetail.SetState.ArouseEnchantedSkill);
			break;
		}
		}
	}

	/// <summary>
	/// count is the next free row, so only materials that meet the type's condition take a row,
	/// packed from row 0 in material order. For example, materials with troop counts 0, 3 and 2
	/// fill rows 0 and 1 with the second and third cards.
	/// </summary>
	private void SetDataCardColumns(System.Collections.Generic.IEnumerable<int> materialCardIds, WarningType warningType)
	{
		int count = 0;
		for (int i = 0; i < System.Linq.Enumerable.Count<int>(materialCardIds); i++)
		{
			int cardId = System.Linq.Enumerable.ElementAt<int>(materialCardIds, i);
			Solleren.TSS.Models.CardMasterPair pair = cardModel.Cards.GetCardAndMaster(cardId);
			string name = pair.Master.CharacterName;
			CardColumnDetail detailCardColumn = this.cardObjectList[count].GetComponent<CardColumnDetail>();
			// The second value shown is the troop count for Troop, the skill count for Skill, and
			// the rarity label for the other types; each case ends with continue, going straight
			// to the next material.
			switch (warningType)
			{
			case WarningType.Troop:
				if (pair.Card.TroopCount > 0)
				{
					detailCardColumn.SetData(name, pair.Card.TroopCount.ToString(), pair.Master.IsHighRarity, CardColumnDetail.SetState.Troops);
					count++;
				}
				continue;
			case WarningType.Skill:
				if (pair.Card.Skill.Count > 1)
				{
					detailCardColumn.SetData(name, pair.Card.Skill.Count.ToString(), pair.Master.IsHighRarity, CardColumnDetail.SetState.Skill);
					count++;
				}
				continue;
			case  WarningType.HighRarity:
				if (pair.Master.IsHighRarity)
				{
					detailCardColumn.SetData(name, pair.Master.RarityDisplay, pair.Master.IsHighRarity);
					count++;
				}
				continue;
			case  WarningType.LimitBreak:
				if (pair.Master.LimitBreakTargetRarity != null && System.Linq.Enumerable.Any<Solleren.TSS.RPC.Rarity?>(pair.Master.LimitBreakTargetRarity))
				{
					detailCardColumn.SetData(name, pair.Master.RarityDisplay, pair.Master.IsHighRarity);
					count++;
				}
				continue;
			case WarningType.MaterialCardForMainCardOfAssist:
				if (GameModel.Current.Assist.IsMainCard(this.cardModel, cardId))
				{
					detailCardColumn.SetData(name, pair.Master.RarityDisplay, pair.Master.IsHighRarity);
					count++;
				}
				continue;
			case WarningType.MaterialCardForAssistCard:
				if (GameModel.Current.Assist.IsAssistingOtherCard(this.cardModel, cardId))
				{
					detailCardColumn.SetData(name, pair.Master.RarityDisplay, pair.Master.IsHighRarity);
					count++;
				}
				continue;
			case WarningType.EventWorldTakeOverCard:
				if (GameModel.Current.EventTakeOver.IsEventWorldTakeOverCard(cardId))
				{
					detailCardColumn.SetData(name, pair.Master.RarityDisplay, pair.Master.IsHighRarity);
					count++;
				}
				continue;
			default:
				continue;
			}
		}
	}

	/// <summary>
	/// Destroys the rows of the previous dialog; CreateCardPrefab replaces the list right after.
	/// </summary>
	private void DestroyCardPrefab()
	{
		if (this.cardObjectList != null)
		{
			foreach (GameObject cardObject in this.cardObjectList)
			{
				UnityEngine.Object.Destroy(cardObject);
			}
		}
	}

	/// <summary>
	/// Dismisses without calling StartUnion, so the remaining queued warnings and the union
	/// callback do not run.
	/// </summary>
	private void OnCloseButton(ref EZGUI.POINTER_INFO ptr)
	{
		if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
		{
			this.panelManager.Dismiss();
		}
	}

	/// <summary>
	/// Dismiss runs before StartUnion, so the next dialog, or the union callback, starts only after
	/// this panel is dismissed.
	/// </summary>
	private void OnAcceptButton(ref EZGUI.POINTER_INFO ptr)
	{
		if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
		{
			this.panelManager.Dismiss();
			if(this.StartUnion != null)
			{
				this.StartUnion();
			}
		}
	}

	/// <summary>
	/// Material-based types go through CheckInMaterials and warn if any material matches: rarity
	/// value 6 or more, more than one troop, more than one skill, being an assist main card,
	/// assisting another card, or being an event take-over card. Limit break warns when the union
	/// model reports IsMax; destructive skill when the added skill's DestructiveSkillTarget is 4
	/// and the base card's DESTROY limit is 0.
	/// </summary>
	private bool CheckForWarning(Solleren.TSS.RPC.CardCharacter baseCard, System.Collections.Generic.IEnumerable<int> materialCardIds, Solleren.TSS.RPC.SkillMaster additionalSkill, WarningType type)
	{
		bool isWarningType = false;
		switch (type)
		{
		case WarningType.LimitBreak:
			isWarningType = GameModel.Current.Union.IsLimitBreakMaxValid(baseCard.CardId, materialCardIds) == UnionModel.LimitBreakability.IsMax;
			break;
		case WarningType.HighRarity:
			isWarningType = this.CheckInMaterials(materialCardIds, (Solleren.TSS.Models.CardMasterPair pair) => (int)pair.Master.Rarity >= 6);
			break;
		case WarningType.Troop:
			isWarningType = this.CheckInMaterials(materialCardIds, (Solleren.TSS.Models.CardMasterPair pair) => pair.Card.TroopCount > 1);
			break;
		case WarningType.Skill:
			isWarningType = this.CheckInMaterials(materialCardIds, (Solleren.TSS.Models.CardMasterPair pair) => pair.Card.Skill.Count > 1);
			break;
		case WarningType.DestructiveSkill:
			// The null checks come first, so a missing added skill or target gives false without
			// reading the base card.
			isWarningType = (additionalSkill != null && additionalSkill.DestructiveSkillTarget != null && additionalSkill.DestructiveSkillTarget == 4 && baseCard.GetLimitCardParameter(Solleren.TSS.RPC.CardCharacterMaster.CardParameter.DESTROY) == 0.0);
			break;
		case WarningType.ArouseEnchantedSkill:
			// First throws InvalidOperationException when the base card has no skills, so this
			// check needs at least one; ShowDialog only reaches it when arousalWarning is set.
			isWarningType = (System.Linq.Enumerable.First<Solleren.TSS.RPC.Skill>(baseCard.Skill).HasEnchanted() && GameModel.Current.Union.CheckArousal(baseCard.CardId, materialCardIds));
			break;
		case WarningType.MaterialCardForMainCardOfAssist:
			isWarningType = this.CheckInMaterials(materialCardIds, (Solleren.TSS.Models.CardMasterPair pair) => GameModel.Current.Assist.IsMainCard(cardModel, pair.Card.CardId) == true);
			break;
		case WarningType.MaterialCardForAssistCard:
			isWarningType = this.CheckInMaterials(materialCardIds, (Solleren.TSS.Models.CardMasterPair pair) => GameModel.Current.Assist.IsAssistingOtherCard(cardModel, pair.Card.CardId) == true);
			break;
		case WarningType.EventWorldTakeOverCard:
			isWarningType = this.CheckInMaterials(materialCardIds, (Solleren.TSS.Models.CardMasterPair pair) => GameModel.Current.EventTakeOver.IsEventWorldTakeOverCard(pair.Card.CardId));
			break;
		}
		return isWarningType;
	}

	/// <summary>
	/// Returns true at the first material that passes checkFunc, so later cards are not looked up;
	/// an empty id list gives false.
	/// </summary>
	private bool CheckInMaterials(System.Collections.Generic.IEnumerable<int> materialCardIds, System.Func<Solleren.TSS.Models.CardMasterPair, bool> checkFunc)
	{
		foreach (int cardId in materialCardIds)
		{
			Solleren.TSS.Models.CardMasterPair pair = cardModel.Cards.GetCardAndMaster(cardId);
			if (checkFunc(pair))
			{
				return true;
			}
		}
		return false;
	}
}
