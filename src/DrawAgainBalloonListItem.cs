/*
 * Shows at most one of three lot balloons for a "draw again" list entry, chosen by lot kind. Open
 * records the kind, hides all three, shows the matching one, fills it from the current lot info
 * looked up by lot type, and shifts it down by offsetY. OnEnable shows the balloon for the
 * recorded kind again, without refilling or moving it.
 */
using System.Linq;
using Solleren.TSS.Models;
using UnityEngine;

public class DrawAgainBalloonListItem : MonoBehaviour
{
	[SerializeField]
	private DiscountGoldLotBalloon goldLotBalloon;

	[SerializeField]
	private DiscountReamGoldLotBalloon reamGoldLotBalloon;

	[SerializeField]
	private SpecialLotBalloon specialLotBalloon;

	[SerializeField]
	private float offsetY;

	/// <summary>
	/// Kind remembered from the last Open call, so OnEnable can show the same balloon again; it
	/// starts as SingleLot.
	/// </summary>
	Lot.LotKind lotKind = Lot.LotKind.SingleLot;

	private void OnEnable()
	{
		// Hides every balloon first, so a previously shown one is not left visible next to the new
		// one.
		CloseAllBalloon();

		switch (lotKind)
		{
			case Lot.LotKind.SingleLot:
				goldLotBalloon.Open();
				break;
			case Lot.LotKind.ReamLot:
				reamGoldLotBalloon.Open();
				break;
			case Lot.LotKind.SpecialLot:
				specialLotBalloon.Open();
				break;
		}
	}

	public void Open(int lotType, Lot.LotKind lotKind)
	{
		this.lotKind = lotKind;

		CloseAllBalloon();

		switch (lotKind)
		{
			case Lot.LotKind.SingleLot:
				goldLotBalloon.Open();
				goldLotBalloon.SetParams(GameModel.Current.Lot.LotInfo.PermanentLotInfo
					.Find(lot => lot.SingleLot != null && lot.SingleLot.LotType == lotType).SingleLot);
				MoveBalloon(goldLotBalloon.gameObject);
				break;
			case Lot.LotKind.ReamLot:
				reamGoldLotBalloon.Open();
				reamGoldLotBalloon.SetParams(GameModel.Current.Lot.LotInfo.PermanentLotInfo
					.Find(lot => lot.ReamLot != null && lot.ReamLot.LotType == lotType).ReamLot);
				MoveBalloon(reamGoldLotBalloon.gameObject);
				break;
			case Lot.LotKind.SpecialLot:
				// SingleOrDefault returns null when no special lot has this type and throws if
				// more than one does.
				var lotInfo = GameModel.Current.Lot.LotInfo.SpecialLotInfo.SingleOrDefault(e => e.LotType == lotType);
				specialLotBalloon.Open();
				specialLotBalloon.SetParams(lotInfo);
				MoveBalloon(specialLotBalloon.gameObject);
				break;
		}
	}

	/// <summary>
	/// Adds offsetY to the current local y rather than setting it, so each call moves the balloon
	/// by offsetY again.
	/// </summary>
	private void MoveBalloon(GameObject target)
	{
		var pos = target.transform.localPosition;
		pos.y += offsetY;

		target.transform.localPosition = pos;
	}

	public void Close()
	{
		Utility.SetActiveRecursively(gameObject, false);
	}

	private void CloseAllBalloon()
	{
		Utility.SetActiveRecursively(goldLotBalloon.gameObject, false);
		Utility.SetActiveRecursively(reamGoldLotBalloon.gameObject, false);
		Utility.SetActiveRecursively(specialLotBalloon.gameObject, false);
	}
}
