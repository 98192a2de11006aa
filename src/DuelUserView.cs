/*
 * Fills one side of the duel report screen, own or opponent, from either a regular duel user or
 * one chain-duel deck. Both SetUserData overloads copy the cards into a shared list. SetUnitData
 * then builds three card columns on first use and binds each slot to its card and formation
 * position. SetHpAnimation later reads the same list to update each shown column's HP for a given
 * animation progress.
 */
using System.Collections.Generic;
using UnityEngine;
using EZGUI;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.Extensions;

public class DuelUserView : MonoBehaviour
{
	private const int UnitMax = 3;

	[SerializeField]
	private SpriteText teamName;

	[SerializeField]
	private SimpleSprite rankBattleSprite;

	[SerializeField]
	private SimpleSprite duelRankIcon;

	[SerializeField]
	private SpriteText userName;

	[SerializeField]
	private SpriteText combatPower;

	[SerializeField]
	private GameObject duelCardColumnPrefab;

	[SerializeField]
	private DuelReportDeckView deckView;

	[SerializeField]
	private ChainDuelEffectOrderIconView orderIcon;

	private List<DuelCardColumn> cardColumns;

	/// <summary>
	/// Cards of the current data, indexed by slot; a null entry hides that slot. SetUnitData and
	/// SetHpAnimation read indices 0 to 2, so the list must hold at least three entries.
	/// </summary>
	private List<IDuelReportCard> cards = new List<IDuelReportCard>();

	public DuelReportDeckView DeckView
	{
		get
		{
			return this.deckView;
		}
	}

	/// <summary>
	/// Regular duel data. The order icon is hidden, and the team name comes from the league report
	/// when there is one, otherwise it is left empty.
	/// </summary>
	public void SetUserData(DuelUser duelUser, DuelReport report, bool isOwn)
	{
		this.cards.Clear();
		foreach (CardAndHp cardAndHp in duelUser.Card)
		{
			this.cards.Add(cardAndHp);
		}
		this.SetUnitData(duelUser.FormationId, isOwn);
		this.SetRankUpOrDownSprite(duelUser.BattleType);
		this.userName.Text = duelUser.Name;
		this.combatPower.Text = TermDefinition.Instance.TotalCombatPower + " " + duelUser.CombatPower.ToString();
		this.duelRankIcon.SetUVs(DuelViewModel.GetDuelRankIconUVs(duelUser.Grade));
		Utility.SetActive(this.orderIcon.gameObject, false);
		LeagueDuelReport leagueDuelReport = report.LeagueDuelReport;
		if (leagueDuelReport != null)
		{
			this.teamName.Text = ((!isOwn) ? leagueDuelReport.OpponentTeamName : leagueDuelReport.OwnTeamName);
		}
		else
		{
			this.teamName.Text = string.Empty;
		}
	}

	public void SetUserData(ChainDuelUser user, ChainDuelReportDeck deck, bool isOwn)
	{
		this.cards.Clear();
		foreach (ChainDuelReportCard chainDuelReportCard in deck.Card)
		{
			this.cards.Add(chainDuelReportCard);
		}
		this.SetUnitData(deck.FormationId, isOwn);
		this.SetRankUpOrDownSprite(null);
		this.userName.Text = user.Name;
		this.combatPower.Text = TermDefinition.Instance.TotalCombatPower + " " + deck.CombatPower.ToString();
		this.duelRankIcon.SetUVs(DuelViewModel.GetDuelRankIconUVs(user.Grade));
		this.teamName.Text = string.Empty;
		// The deck's order name is looked up in the chain duel's order list, and its index is cast
		// to the icon type. When the name is not found (-1), the icon is left as it was. The own
		// side faces left and the opponent right, and the blurred background is used when exactly
		// two order names exist.
		int orderNameNum = GameModel.Current.Duel.ChainDuel.OrderNames.IndexOf(deck.OrderName);
		if (orderNameNum != -1)
		{
			Utility.SetActive(this.orderIcon.gameObject, true);
			ChainDuelEffectOrderIconView.OrderType orderType = (ChainDuelEffectOrderIconView.OrderType)orderNameNum;
			ChainDuelEffectOrderIconView.DirectionType direction = (!isOwn) ? ChainDuelEffectOrderIconView.DirectionType.RIGHT : ChainDuelEffectOrderIconView.DirectionType.LEFT;
			bool needBlurBg = GameModel.Current.Duel.ChainDuel.OrderNames.Count == 2;
			this.orderIcon.SetImage(orderType, direction, needBlurBg);
		}
	}

	private void SetRankUpOrDownSprite(int? battleType)
	{
		// Null hides the rank battle sprite; any value shows it with UVs from DuelViewModel.
		if (battleType == null)
		{
			this.rankBattleSprite.Hide(true);
		}
		else
		{
			this.rankBattleSprite.Hide(false);
			this.rankBattleSprite.SetUVs(DuelViewModel.GetRankBattleSpriteUVs(battleType));
		}
	}

	private void SetUnitData(int formationId, bool isOwn)
	{
		// Columns are created once and parented to the deck view. x is -31 for the own side and 31
		// for the opponent, fixed by isOwn on the first call. y steps down by 51: 47, -4 and -55
		// for slots 0 to 2.
		if (this.cardColumns == null)
		{
			this.cardColumns = new List<DuelCardColumn>();
			for (int i = 0; i < UnitMax; i++)
			{
				GameObject cardColumnObj = UnityEngine.Object.Instantiate(this.duelCardColumnPrefab) as GameObject;
				cardColumnObj.transform.parent = this.deckView.gameObject.transform;
				cardColumnObj.transform.localPosition = new Vector3((!isOwn) ? 31 : -31, 47 - 51 * i, -0.1f);
				DuelCardColumn cardColumn = cardColumnObj.GetComponent<DuelCardColumn>();
				if (cardColumn != null)
				{
					this.cardColumns.Add(cardColumn);
				}
			}
		}
		FormationMaster formationMaster = GameModel.Current.Master.GetFormationMasterFindOrFirst(formationId);
		// Each non-null card shows its column and takes position j from the formation master's
		// FormationPositions, so that list must hold at least three entries.
		for (int j = 0; j < UnitMax; j++)
		{
			if (this.cards[j] != null)
			{
				this.cardColumns[j].ToggleDisplay(true);
				this.cardColumns[j].SetData(this.cards[j], isOwn);
				DuelModel.FormationPositionType formationPosition = (DuelModel.FormationPositionType)formationMaster.FormationPositions[j].PositionId;
				this.cardColumns[j].SetFormationPosition(formationPosition, isOwn);
			}
			else
			{
				this.cardColumns[j].ToggleDisplay(false);
			}
		}
	}

	/// <summary>
	/// delta is the 0 to 1 progress from the report panel's Update. Each shown column gets the HP
	/// its bound card's GetHP returns for that delta, and null slots are skipped.
	/// </summary>
	public void SetHpAnimation(float delta)
	{
		for (int i = 0; i < UnitMax; i++)
		{
			if (this.cards[i] != null)
			{
				DuelCardColumn cardColumn = this.cardColumns[i];
				cardColumn.SetHp(cardColumn.DuelReportCard.GetHP(delta));
			}
		}
	}
}
