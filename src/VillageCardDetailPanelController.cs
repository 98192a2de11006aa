/*
 * Controls the card detail or lineup panel: Instantiate loads one of two NGUI prefabs depending on
 * deck mode, initializes the view and decides whether illustration taps are allowed. One Open
 * overload shows a card from master data alone at a given or default skill level. The other stores
 * the owned card pair, card model and callbacks, then RefreshView builds skill and experience text
 * from the card's first skill entry. Close and Sell first send a protect-flag change to the card
 * model when the view's toggle differs from the stored flag, then hide the panel or go on to the
 * sell confirmation and sale.
 */
using UnityEngine;
using Solleren.IteratorTasks;
using System;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using Solleren.TSS.Infrastructure;

public class VillageCardDetailPanelController : EventDrivenBehavior
{
	VillageCardDetailPanelView view;

	int cardNumber;
	int skillLevel;

	int cardId;
	CardModelBase cardModel;
	CardMasterPair cardMasterPair;

	Action onBackButtonFunc;
	Action onSellButtonFunc;

	public bool TapCardIllustEnable
	{
		get;
		set;
	}

	public bool DeckMode
	{
		get;
		private set;
	}

	public static VillageCardDetailPanelController Instantiate(
		bool deckMode = true,
		int siblingIndex = 0)
	{
		var controller = NGUIRoot.InstantiateGetComponent<VillageCardDetailPanelController>(
			deckMode ? "NGUI/Card/VillageCardDetailPanel" :
			"NGUI/Card/VillageCardLineupPanel");

		controller.transform.SetSiblingIndex(siblingIndex);

		// Must be set before view.Initialize, because the view reads DeckMode to decide which
		// buttons to label and subscribe.
		controller.DeckMode = deckMode;

		controller.view = controller.GetComponent<VillageCardDetailPanelView>();
		controller.view.Initialize(controller);

		if (deckMode)
		{
			controller.TapCardIllustEnable = true;
		}
		else
		{
			// Outside deck mode, illustration taps are enabled only in the picture box scene.
			if (GameModel.Current.IsCurrentScenePictureBox())
			{
				controller.TapCardIllustEnable = true;
			}
			else
			{
				controller.TapCardIllustEnable = false;
			}
		}

		return controller;
	}
	
	public void Open(int cardNumber, int? skillLevel)
	{
		gameObject.SetActive(true);
		GetComponent<NGUIRootHandler>().SetForceFullScreen(true);

		var cardMaster = GameModel.Current.Master.GetCardMaster(cardNumber);
		var skillMaster = GameModel.Current.Master.GetSkillMaster(cardMaster.SkillId);

		// A null skillLevel falls back to level 1, the same value handed to the view below.
		var level = skillLevel.HasValue ? skillLevel.Value : 1;

		var total_exp = skillMaster.GetTotalExp(level);
		var next_exp = skillMaster.GetNextExp(level, total_exp, skillMaster.GetLimitMaxLevel(level));

		var skill_exp = string.Empty;

		// A next-level requirement of 0 means max level and shows the max-level term after a color
		// tag. Otherwise, for example, total 120 and next 80 give "120/200", then the
		// to-next-level term and the EXP format filled with 80.
		if (next_exp == 0)
		{
			skill_exp = "[E495FF]" + TermDefinition.Instance.IsLevelMax;
		}
		else
		{
			skill_exp = total_exp + "/" + (total_exp + next_exp) 
				+ " " + TermDefinition.Instance.ToNextLevel
				+ string.Format(TermDefinition.Instance.EXP, next_exp);
		}

		view.RefreshView(
			cardNumber,
			skillLevel.HasValue ? skillLevel.Value : 1,
			skillMaster.SkillName,
			skillMaster.GetSkillDetailText(level),
			skill_exp,
			false,
			null,
			null);
	}

	/// <summary>
	/// Opens for an owned card, with no back or sell callback.
	/// </summary>
	public void Open(CardMasterPair pair, CardModelBase cardModel)
	{
		Open(pair, cardModel, null, null);
	}

	public void Open(
		CardMasterPair pair,
		CardModelBase cardModel,
		Action onBackButtonFunc,
		Action onSellButtonFunc)
	{
		gameObject.SetActive(true);
		GetComponent<NGUIRootHandler>().SetForceFullScreen(true);

		// Close, Sell and RefreshView all read these fields later; a non-null cardMasterPair is
		// what sends Close down the owned-card path.
		cardMasterPair = pair;
		this.cardModel = cardModel;
		this.onBackButtonFunc = onBackButtonFunc;
		this.onSellButtonFunc = onSellButtonFunc;

		RefreshView();
	}

	public void RefreshView()
	{
		// Only the first skill entry is used, so Skill must hold at least one element.
		cardId = cardMasterPair.Card.CardId;
		cardNumber = cardMasterPair.Card.CardNumber;
		skillLevel = cardMasterPair.Card.Skill[0].SkillLevel;

		var skillMaster = cardMasterPair.Card.Skill[0].GetSkillMaster();
		var total_exp = cardMasterPair.Card.Skill[0].SkillExp;

		var next_exp = skillMaster.GetNextExp(
			skillLevel, total_exp,
			cardMasterPair.Card.Skill[0].SkillMaxLevel);

		var skill_exp = string.Empty;
		if (next_exp == 0)
		{
			skill_exp = "[E495FF]" + TermDefinition.Instance.IsLevelMax;
		}
		else
		{
			skill_exp = total_exp + "/" + (total_exp + next_exp) 
				+ " " + TermDefinition.Instance.ToNextLevel
				+ string.Format(TermDefinition.Instance.EXP, next_exp);
		}

		var detailStatus = TermDefinition.Instance.VillageCardStatusIdle;
		string detailPeriod = null;

		DateTime? targetDate = null;
		if (!string.IsNullOrEmpty(cardMasterPair.Card.VillageSkillCooldownDate))
		{
			detailStatus = TermDefinition.Instance.VillageCardStatusCoolTime;
			detailPeriod = TermDefinition.Instance.VillageCardStatusIdle;

			var coolDownDate = DateTime.Now;
			if (DateTime.TryParse(cardMasterPair.Card.VillageSkillCooldownDate, out coolDownDate))
			{
				targetDate = coolDownDate;
			}
		}
		else if (!string.IsNullOrEmpty(cardMasterPair.Card.VillageSkillEffectEndDate))
		{
			detailStatus = TermDefinition.Instance.VillageCardStatusActive;
			detailPeriod = TermDefinition.Instance.VillageCardStatusCoolTime;

			var effectEndDate = DateTime.Now;
			if (DateTime.TryParse(cardMasterPair.Card.VillageSkillEffectEndDate, out effectEndDate))
			{
				targetDate = effectEndDate;
			}
		}

		// The view receives the stored protect flag and the raw date strings, and parses the dates
		// itself for its status display.
		view.RefreshView(
			cardNumber,
			skillLevel,
			skillMaster.SkillName,
			cardMasterPair.Card.Skill[0].GetSkillDetailText(skillLevel),
			skill_exp,
			cardMasterPair.Card.ProtectFlg,
			cardMasterPair.Card.VillageSkillEffectEndDate,
			cardMasterPair.Card.VillageSkillCooldownDate);

	}

	public void Close()
	{
		// With no owned card stored there is no protect state to save: the panel hides, the chat
		// window is refreshed if open, and the back callback runs.
		if (cardMasterPair == null)
		{
			gameObject.SetActive(false);

			// メッセージ画面が開いている場合はチャット画像をナシにする
			if (GameModel.Current.IsChatOpen)
			{
				GetComponent<NGUIRootHandler>().SetForceFullScreen(false);

				var message = GameObject.Find("Messages");
				if (message == null) return;
				var messageWindow = message.GetComponent<UIPanel>();
				if (messageWindow == null) return;

				messageWindow.SetDirty();
			}

			// カード追加ボタンを押したところへ戻る
			if (onBackButtonFunc != null)
			{
				onBackButtonFunc();
			}
			return;
		}

		// ご加護状態が変わっていなければ保護カード設定をしない
		if (cardMasterPair.Card.ProtectFlg != view.Protected)
		{
			cardModel.ProtectCardCharacter(new int[] { cardId }, view.Protected)
				.OnComplete(res =>
			{
				gameObject.SetActive(false);

				if (res.HasError)
				{
					return;
				}

				cardId = -1;

				// Syncing the local flag to the toggle makes a later Close or Sell see no pending
				// change.
				var card = cardMasterPair.Card;
				card.ProtectFlg = view.Protected;

				// カード追加ボタンを押したところへ戻る
				if (onBackButtonFunc != null)
				{
					onBackButtonFunc();
				}
			});
		}
		else
		{
			gameObject.SetActive(false);

			// カード追加ボタンを押したところへ戻る
			if (onBackButtonFunc != null)
			{
				onBackButtonFunc();
			}
		}
	}

	/// <summary>
	/// 売却するかを確認するダイアログが出るので、
	/// ここではCloseは行わない
	/// </summary>
	public void Sell()
	{
		// Any protect change is saved first, so the sale check runs after the lock state is
		// stored; on an error response the sale is not offered.
		if (cardMasterPair.Card.ProtectFlg != view.Protected)
		{
			cardModel.ProtectCardCharacter(new[] { cardId }, view.Protected)
				.OnComplete(res =>
			{
				if (res.HasError)
				{
					return;
				}

				var unit = cardModel.Units.GetByCardId(cardId);
				var pair = cardModel.Cards.GetCardAndMaster(cardId);

				CheckSellCard();
			});
		}
		else
		{
			CheckSellCard();
		}
	}

	public void ToUnion()
	{
		GameModel.Current.SceneChanger.Change("Union");
	}

	public void ToPictureBox()
	{
		GameModel.Current.SceneChanger.Change("PictureBox");
	}

	void CheckSellCard()
	{
		// 戦乱中はカードを売る事はできない
		if (!string.IsNullOrEmpty(cardMasterPair.Card.VillageSkillEffectEndDate))
		{
			GameModel.Current.ShowOkDialog(TermDefinition.Instance.SellVillageCardErrorMessage);
		}
		else
		{
			ShowSellCardWarningMessageDialog(() =>
			{
				ExecuteSellCardCharacter();
			});
		}
	}

	void ShowSellCardWarningMessageDialog(Action removeFunc)
	{
		var pair = cardMasterPair;
		var cardRarityMaster = GameModel.Current.Master.GetRarityMaster(pair.Master);
		var warningMessage = "[#FF3C3C]";

		var term = TermDefinition.Instance;

		// Cards at rarity SS or above get a warning line, and a world take-over event card adds
		// another.
		if (pair.Master.Rarity >= CardRarity.SS)
		{
			warningMessage += term.SellCardRarityWarningMessage + "\n";
		}

		// 侵略支配カードの場合
		if (GameModel.Current.EventTakeOver.IsEventWorldTakeOverCard(cardId))
		{
			warningMessage += term.SellCardErrorMessageEventWorldTakeOverCard + "\n";
		}

		// Shows current SP and SP after the sale; for example, 500 SP and a rarity price of 300
		// display 500, the arrow term, then 800.
		var message = "[#24162A]"
			+ term.Possession + term.SP + " : "
			+ GameModel.Current.User.UserPoint.Sp
			+ " " + term.RightArrow + " [#FF3C3C]" + (GameModel.Current.User.UserPoint.Sp + cardRarityMaster.Price);

		var confirmMessage = string.Format(term.SellCardMessage, cardRarityMaster.Price);
		// removeFunc is passed as the confirm callback and leads to ExecuteSellCardCharacter.
		GameModel.Current.ShowConfirmDialog(
			string.Format("{0}\n\n{1}\n{2}", confirmMessage, warningMessage, message),
			removeFunc);
	}

	void ExecuteSellCardCharacter()
	{
		cardModel.SellCardCharacter(
			new[] { cardId },
			res =>
		{
			// On response the completion dialog shows, onSellButtonFunc runs if set, and then the
			// panel hides.
			GameModel.Current.ShowOkDialog(TermDefinition.Instance.SellCardCompletedMessage);

			if (onSellButtonFunc != null)
			{
				onSellButtonFunc();
			}

			gameObject.SetActive(false);
		});
	}

	/// <summary>
	/// ダイアログが開いているか
	/// </summary>
	public bool IsOpend
	{
		get { return view.gameObject.activeInHierarchy; }
	}

	/// <summary>
	/// 売却・保護が行えるシーンなのかを返します
	/// </summary>
	public bool ControlEnabled
	{
		// Only the VillageDeck, Deck and Union scene names return true; any other name returns
		// false.
		get
		{
			var currentScene = GameModel.Current.GetCurrentSceneName();

			if (currentScene == "VillageDeck" ||
				currentScene == "Deck" ||
				currentScene == "Union")
			{
				return true;
			}

			return false;
		}
	}
}
