/*
 * Fills the duel screen from a GetDuelResponse: entry status, formation belts, deck thumbnails,
 * grade, reward, win/loss record and ranking, plus the special and limited-time duel buttons.
 * Start sets the fixed labels and deactivates the whole object, so SetData must run afterwards to
 * turn it back on and fill it. The grade and record fields stay hidden while the duel report panel
 * is shown; the report's callback reveals them and may open the limited-time notice page. Tapping
 * a deck thumbnail opens a lazily created card detail popup. An unregistered player gets tutorial
 * hints through DuelEntryTutorialChanged once a listener has subscribed.
 */
using Solleren.Extensions;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Card;
using Solleren.TSS.RPC;
using Solleren.TSS.ViewModels;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DuelView : MonoBehaviour
{
	[SerializeField]
	private EZGUI.UIButton specialDuelButton;

	[SerializeField]
	private EZGUI.UIButton limitedTimeDuelButton;

	[SerializeField]
	private EZGUI.SpriteText entryText;

	[SerializeField]
	private CommonUIButton playTableButton;

	[SerializeField]
	private EZGUI.SpriteText nextDuelTimeText;

	[SerializeField]
	private EZGUI.SpriteText combatPowerText;

	[SerializeField]
	private CommonUIButton deckButton;

	[SerializeField]
	private GameObject cardThumbnailPrefab;

	/// <summary>
	/// One anchor per deck slot; SetData parents the thumbnail for deck index i under
	/// unitPositions[i].
	/// </summary>
	[SerializeField]
	private GameObject[] unitPositions = new GameObject[3];

	/// <summary>
	/// Indexed in the order of the current formation's positions; SetFormationBelts gives belt i
	/// the type of position i.
	/// </summary>
	[SerializeField]
	private List<FormationPositionFrameSpriteMap> formationBelts;

	[SerializeField]
	private EZGUI.SimpleSprite gradeIcon;

	[SerializeField]
	private EZGUI.SpriteText gradePointLabel;

	[SerializeField]
	private EZGUI.SpriteText gradePoint;

	[SerializeField]
	private EZGUI.SpriteText adviceText;

	[SerializeField]
	private EZGUI.SpriteText rewardLabel;

	[SerializeField]
	private EZGUI.SpriteText rewardText;

	[SerializeField]
	private CommonUIButton helpButton;

	[SerializeField]
	private EZGUI.SpriteText resultLabel;

	[SerializeField]
	private EZGUI.SpriteText winLossText;

	[SerializeField]
	private EZGUI.SpriteText winingRateText;

	[SerializeField]
	private CommonUIButton reportButton;

	[SerializeField]
	private EZGUI.SpriteText rankingLabel;

	[SerializeField]
	private EZGUI.SpriteText rankingText;

	[SerializeField]
	private CommonUIButton rankingButton;

	/// <summary>
	/// Popup component of cardDetailPanel, taken again on each card tap and cleared by
	/// OnTouchDetailClose.
	/// </summary>
	private CardDetailPopupView cardPopupView;

	/// <summary>
	/// Loaded from Resources on the first card tap and reused for later taps.
	/// </summary>
	private GameObject cardDetailPanel;

	/// <summary>
	/// Created by the first ShowDuelReportPanel call and reused by later SetData calls.
	/// </summary>
	private GameObject duelReportPanelObject;

	/// <summary>
	/// Set in SetData and read again later by the report panel's callback.
	/// </summary>
	private bool isOpenLimtedTimeDuel;

	private bool isLimitedtimeDuelNoticePageConfirmed;

	/// <summary>
	/// Kept from SetData so OnTouchDuelCard can look up tapped cards by id.
	/// </summary>
	private CardModelBase cardModel;

	[SerializeField]
	private EZGUI.SpriteText titleText;

	[SerializeField]
	private GameObject duelReportPanelPrefab;

	/// <summary>
	/// Carries a tutorial type, balloon text and world position; CheckTutorialDuelEntry waits until
	/// it has a subscriber before raising it.
	/// </summary>
	public event Action<TutorialType?, string, Vector3> DuelEntryTutorialChanged;

	public EZGUI.UIButton SpecialDuelButton
	{
		get
		{
			return this.specialDuelButton;
		}
	}

	public EZGUI.UIButton LimitedTimeDuelButton
	{
		get
		{
			return this.limitedTimeDuelButton;
		}
	}

	public CommonUIButton HelpButton
	{
		get
		{
			return this.helpButton;
		}
	}

	public CommonUIButton ReportButton
	{
		get
		{
			return this.reportButton;
		}
	}

	public CommonUIButton PlayTableButton
	{
		get
		{
			return this.playTableButton;
		}
	}

	public CommonUIButton DeckButton
	{
		get
		{
			return this.deckButton;
		}
	}

	public CommonUIButton RankingButton
	{
		get
		{
			return this.rankingButton;
		}
	}

	private void Start()
	{
		this.gradePointLabel.Text = TermDefinition.Instance.DuelRankPoint;
		this.resultLabel.Text = TermDefinition.Instance.DuelResult;
		this.rankingLabel.Text = TermDefinition.Instance.DuelRanking;
		this.playTableButton.Text = TermDefinition.Instance.DuelPlayTable;
		this.reportButton.Text = TermDefinition.Instance.DuelHistory;
		this.rankingButton.Text = TermDefinition.Instance.DuelRanking;
		this.helpButton.Text = TermDefinition.Instance.DuelHelp;
		// The next scene change sends the read report id first, so reports viewed here are recorded
		// before the screen goes away.
		GameModel.Current.SceneChanger.OnBeforeSceneChange += delegate()
		{
			GameModel.Current.Duel.SendReadReportId();
		};
		// The view starts inactive; SetData turns it back on when data arrives.
		Utility.SetActiveRecursively(base.gameObject, false);
	}

	/// <summary>
	/// Entry state, combat power and the special and limited-time duel state are read from
	/// GameModel.Current.Duel, the rest from p.
	/// </summary>
	public void SetData(GetDuelResponse p, CardModelBase cardModel, VillageSet villages)
	{
		this.cardModel = cardModel;
		Utility.SetActiveRecursively(base.gameObject, true);
		if (GameModel.Current.Duel.IsRegistered())
		{
			// The bracketed prefix is a colour tag for the SpriteText; registered and unregistered
			// states use different colours.
			this.entryText.Text = "[#FFFFFF]" + TermDefinition.Instance.InDuelEntry;
			this.deckButton.Text = TermDefinition.Instance.DuelDeckEdit;
		}
		else
		{
			this.entryText.Text = "[#FF3C3C]" + TermDefinition.Instance.NonDuelEntry;
			this.deckButton.Text = TermDefinition.Instance.DuelDeckEntry;
		}
		this.SetFormationBelts();
		this.nextDuelTimeText.Text = TermDefinition.Instance.NextDuel + TermDefinition.Instance.Colon + p.NextDuelTime;
		// positionIndex advances for empty slots too, so cards keep their slots: ids [5, null, 9]
		// fill anchors 0 and 2 and leave 1 empty.
		int positionIndex = 0;
		foreach (int? cardId in p.DuelDeck.CardId)
		{
			if (cardId != null)
			{
				GameObject thumbnailObject = UnityEngine.Object.Instantiate<GameObject>(this.cardThumbnailPrefab);
				CardThumbnailView thumbnailView = thumbnailObject.gameObject.GetComponent<CardThumbnailView>();
				CardMasterPair cardAndMaster = cardModel.Cards.GetCardAndMaster(cardId.Value);
				CardViewModel viewModel = new CardViewModel(cardModel, DeckView.DeckType.DUEL)
				{
					Card = cardAndMaster.Card,
					IsIncludeBonusStatus = true,
					IsShowTroopCount = false,
					ReflectsHPStatus = false,
					ReflectsMoraleStatus = false
				};
				thumbnailView.SetData(viewModel, false, false, false, false);
				thumbnailView.SetInputDelegate(new Action<int>(this.OnTouchDuelCard));
				thumbnailObject.transform.parent = this.unitPositions[positionIndex].transform;
				thumbnailObject.transform.localPosition = new Vector3(0f, 0f, -0.1f);
			}
			positionIndex++;
		}
		this.combatPowerText.Text = (TermDefinition.Instance.TotalCombatPower + TermDefinition.Instance.Colon + GameModel.Current.Duel.CombatPower.ToString());
		this.gradeIcon.SetUVs(DuelViewModel.GetDuelRankIconUVs(p.Grade));
		this.gradePoint.Text = "[#E495FF]" + p.Point.ToString();
		this.adviceText.Text = p.Message;
		// The bracketed grade name comes from GameModel.Current.Duel.RewardGrade, and the text
		// describes only the first reward entry.
		if (p.RewardGrade.HasValue)
		{
			this.rewardLabel.Text = TermDefinition.Instance.DuelRankUpRewards + " [" + DuelViewModel.GetRewardDuelRankString() + "]";
			this.rewardText.Text = p.Reward[0].GetRewardTypesDescription();
		}
		else
		{
			this.rewardLabel.Text = TermDefinition.Instance.DuelRankUpRewards;
			this.rewardText.Text = TermDefinition.Instance.DuelMaxRankReward;
		}
		// The win rate is a percentage of all recorded duels: 7 wins and 3 losses give 10 and 70;
		// with no duels it is 0 rather than 0/0.
		int totalCount = p.RecordWin + p.RecordLose;
		this.winLossText.Text = string.Format(TermDefinition.Instance.TotalWinLoseFormat, totalCount, p.RecordWin, p.RecordLose);
		this.winingRateText.Text = string.Format(TermDefinition.Instance.DuelWiningRate, (totalCount <= 0) ? 0f : ((float)p.RecordWin / (float)totalCount * 100f));
		// A rank of 0 or below is shown as a dash.
		this.rankingText.Text = string.Format(TermDefinition.Instance.DuelRankOrder, (p.Rank <= 0) ? "-" : p.Rank.ToString());
		this.playTableButton.controlIsEnabled = GameModel.Current.Duel.IsRegistered();
		// League duel takes precedence over chain duel; with neither, the special button is
		// hidden.
		if (GameModel.Current.Duel.LeagueDuelVisible)
		{
			this.specialDuelButton.Text = TermDefinition.Instance.LeagueDuel;
			this.specialDuelButton.Hide(false);
		}
		else if (GameModel.Current.Duel.ChainDuel != null)
		{
			this.specialDuelButton.Text = TermDefinition.Instance.ChainDuel;
			this.specialDuelButton.Hide(false);
		}
		else
		{
			this.specialDuelButton.Hide(true);
		}
		this.isOpenLimtedTimeDuel = this.IsShowLimtedTimeDuelButton(GameModel.Current.Duel.LimitedtimeDuelStatus);
		this.isLimitedtimeDuelNoticePageConfirmed = p.IsLimitedtimeDuelNoticePageConfirmed;
		Utility.SetActiveRecursively(this.limitedTimeDuelButton.gameObject, this.isOpenLimtedTimeDuel);
		if (this.isOpenLimtedTimeDuel)
		{
			this.ShowLimitedTimeDuelNoticeButton();
		}
		// Grade and record fields stay hidden until the report panel's callback calls
		// HideDuelItem(false).
		this.HideDuelItem(true);
		this.ShowDuelReportPanel();
		base.StartCoroutine(this.CheckTutorialDuelEntry());
	}

	/// <summary>
	/// Sets belt i to the type of the formation's i-th position, so formationBelts needs at least
	/// as many entries as the formation has positions; then activates the belts' shared parent.
	/// </summary>
	private void SetFormationBelts()
	{
		DuelDeck deck = GameModel.Current.Duel.Deck;
		FormationMaster formationMaster = GameModel.Current.Master.GetFormationMasterFindOrFirst(deck.FormationId);
		formationMaster.FormationPositions.ForEach(delegate(FormationPosition formationPosition, int index)
		{
			DuelModel.FormationPositionType type = (DuelModel.FormationPositionType)formationPosition.PositionId;
			this.formationBelts[index].Type = type;
		});
		Utility.SetActiveRecursively(this.formationBelts[0].transform.parent.gameObject, true);
	}

	/// <summary>
	/// Creates the report panel once as a dismissed child of this view and ends the loading
	/// indicator; each call then shows a report whose callback reveals the hidden fields and opens
	/// the notice page if the limited-time duel is open and its notice is unconfirmed.
	/// </summary>
	private void ShowDuelReportPanel()
	{
		if (this.duelReportPanelObject == null)
		{
			GameObject prefab = this.duelReportPanelPrefab;
			this.duelReportPanelObject = Utility.Instantiate(base.gameObject, prefab);
			this.duelReportPanelObject.transform.localPosition = new Vector3(0f, 0f, -400f);
			EZGUI.UIPanel panel = this.duelReportPanelObject.GetComponent<EZGUI.UIPanel>();
			panel.Dismiss();
			GameModel.Current.IndicatorController.EndIndicator();
		}
		DuelReportPanelView reportPanelView = this.duelReportPanelObject.GetComponent<DuelReportPanelView>();
		reportPanelView.ShowReport(delegate
		{
			this.HideDuelItem(false);
			if (this.isOpenLimtedTimeDuel && !this.isLimitedtimeDuelNoticePageConfirmed)
			{
				this.ShowLimitedTimeDuelNoticePage();
			}
		});
	}

	private void HideDuelItem(bool isHide)
	{
		this.gradeIcon.Hide(isHide);
		this.gradePoint.Hide(isHide);
		this.adviceText.Hide(isHide);
		this.rewardText.Hide(isHide);
		this.winLossText.Hide(isHide);
		this.winingRateText.Hide(isHide);
		this.rankingText.Hide(isHide);
	}

	/// <summary>
	/// Only InSeason and Result give true; null, Close or any other value gives false.
	/// </summary>
	private bool IsShowLimtedTimeDuelButton(int? status)
	{
		bool result = false;
		if (status != null)
		{
			switch ((DuelModel.LIMTEDTIME_DUEL_STATE)status.Value)
			{
			case DuelModel.LIMTEDTIME_DUEL_STATE.Close:
				result = false;
				break;
			case DuelModel.LIMTEDTIME_DUEL_STATE.InSeason:
				result = true;
				break;
			case DuelModel.LIMTEDTIME_DUEL_STATE.Result:
				result = true;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// The button shows at once, and its texture is swapped in when the asset loader's callback
	/// delivers it; the 0..1 UV rect displays the whole texture.
	/// </summary>
	private void ShowLimitedTimeDuelNoticeButton()
	{
		Utility.SetActiveRecursively(this.limitedTimeDuelButton.gameObject, true);
		GameModel.Current.AssetLoader.GetLimitedTimeDuelTexture(delegate(Texture tex)
		{
			this.limitedTimeDuelButton.GetComponent<Renderer>().material.mainTexture = tex;
			this.limitedTimeDuelButton.SetUVs(new Rect(0f, 0f, 1f, 1f));
		});
	}

	public void ShowLimitedTimeDuelNoticePage()
	{
		GameModel.Current.WebViewController.Close();
		GameModel.Current.OpenPage("/pvp/limited_info");
	}

	/// <summary>
	/// Looks up the tapped card in the model stored by SetData and shows it in the card detail
	/// popup, which closes through OnTouchDetailClose.
	/// </summary>
	private void OnTouchDuelCard(int cardId)
	{
		CardMasterPair viewCard = this.cardModel.Cards.GetCardAndMaster(cardId);
		if (this.cardDetailPanel == null)
		{
			UnityEngine.Object original = Resources.Load("Card/Prefabs/CardDetailPanel");
			this.cardDetailPanel = (UnityEngine.Object.Instantiate(original) as GameObject);
			// Placed 400 units along -z from this view, the same z offset the report panel uses.
			this.cardDetailPanel.transform.position = base.transform.position + new Vector3(0f, 0f, -400f);
			this.cardDetailPanel.name = "CardDetailPanel";
		}
		this.cardPopupView = this.cardDetailPanel.GetComponent<CardDetailPopupView>();
		CardDetailViewStatus viewStatus = new CardDetailViewStatus(CardDetailType.Duel);
		this.cardPopupView.PopupFromCardList(viewCard, this.cardModel, GameModel.Current.WorldMap, null, new Action(this.OnTouchDetailClose), null, viewStatus, null);
	}

	/// <summary>
	/// The reference is cleared after closing, so a second call does nothing.
	/// </summary>
	private void OnTouchDetailClose()
	{
		if (this.cardPopupView != null)
		{
			this.cardPopupView.ClosePopup();
		}
		this.cardPopupView = null;
	}

	/// <summary>
	/// Runs only for unregistered players: waits one frame, then waits until a listener subscribes,
	/// then points an arrow at the deck button.
	/// </summary>
	private IEnumerator CheckTutorialDuelEntry()
	{
		if (GameModel.Current.Duel.IsRegistered())
		{
			yield break;
		}
		yield return null;
		while (this.DuelEntryTutorialChanged == null)
		{
			yield return null;
		}
		// The arrow sits 34 units above the deck button and 3 toward -z; the goddess balloon uses
		// a z 10 further toward -z.
		Vector3 pos = this.deckButton.transform.position;
		pos.z -= 3f;
		pos.y += 34f;
		float z = pos.z - 10f;
		// The first raise passes no type, no text and a zero position before the arrow and the
		// optional balloon are sent.
		this.DuelEntryTutorialChanged(null, null, default(Vector3));
		this.DuelEntryTutorialChanged(new TutorialType?(TutorialType.Arrow), null, pos);
		if (GameModel.Current.Duel.IsTutorial)
		{
			this.DuelEntryTutorialChanged(new TutorialType?(TutorialType.Goddess), TermDefinition.Instance.TutorialDuelDeckEditBalloonMessage, TutorialViewModel.DefaultBalloonPosision(z));
		}
		yield break;
	}
}
