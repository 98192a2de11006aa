/*
 * Base model for a sortie screen. Subclasses supply the current unit and the status-loading logic,
 * and this class turns flags and combat evaluations into color-tagged display text. Setting
 * CurrentTabNo raises StatusChanged so listeners can refresh, and OnStatusLoad raises StatusLoaded
 * with a status and tile coordinates. CurrentUnitTroopStatus matches the abstract CurrentUnit
 * against the loaded statuses by unit id. Arrival times come from the game clock, and the reason
 * texts come from the shared term table.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS.Map;
using Solleren.TSS.RPC;
using EZGUI;

namespace Solleren.TSS.Models
{
	public abstract class SortieModel : IDisposable
	{
		protected int currentTabNo;

		/// <summary>
		/// Searched by CurrentUnitTroopStatus, which returns null while this is null.
		/// </summary>
		protected IEnumerable<UnitTroopStatus> loadedStatuses;

		protected int? enemyCombatpower;

		public int CurrentTileX { get; set; }

		public int CurrentTileY { get; set; }

		public AllianceRelation? TargetAllianceRelation { get; set; }

		public int? TgtVillageId { get; set; }

		public int CurrentTabNo
		{
			get
			{
				return currentTabNo;
			}
			set
			{
				currentTabNo = value;
				// Raised on every set, even when the new tab number equals the old one.
				OnStatusChange();
			}
		}

		public UnitTroopStatus CurrentUnitTroopStatus
		{
			get
			{
				// The result is null when statuses are not loaded, when there is no current unit,
				// or when no status carries its unit id. If several statuses share that id, the
				// first one wins.
				if (loadedStatuses == null)
				{
					return null;
				}
				if (CurrentUnit == null)
				{
					return null;
				}
				foreach (UnitTroopStatus loadedStatus in loadedStatuses)
				{
					if (loadedStatus.UnitId == CurrentUnit.UnitId)
					{
						return loadedStatus;
					}
				}
				return null;
			}
		}

		public abstract Unit CurrentUnit { get; }

		public event Action StatusChanged;

		public event Action<UnitTroopStatus, int, int> StatusLoaded;

		public static string GetArrivalTimeString(TimeSpan span)
		{
			DateTime arg = GameModel.Current.Now;
			// Zero or negative spans are ignored, so the result is never earlier than the game
			// clock's now. For example, a span of 1h30m added to a clock time of 10:00:00 gives
			// 11:30:00, in year/month/day format.
			if (span.Ticks > 0)
			{
				arg += span;
			}
			return $"{arg:yyyy/MM/dd HH:mm:ss}";
		}

		public virtual string GetDispatchFlagText(int dispatchFlag)
		{
			string text = string.Empty;
			// Unlisted flags, including 0, leave the text empty, so the method returns an empty
			// string with no color tag.
			switch (dispatchFlag)
			{
			case 3:
				text = TermDefinition.Instance.DispatchImpossibleHoliday;
				break;
			case 10:
				text = TermDefinition.Instance.DispatchImpossibleAllianceFall;
				break;
			case 9:
				text = TermDefinition.Instance.DispatchImpossibleMyUserFall;
				break;
			case 7:
				text = TermDefinition.Instance.DispatchImpossibleEnemyUserFall;
				break;
			case 8:
				text = TermDefinition.Instance.DispatchImpossibleEnemyAllianceFall;
				break;
			case 2:
				text = TermDefinition.Instance.DispatchImpossibleProtect;
				break;
			case 4:
				text = TermDefinition.Instance.DispatchImpossibleBeginner;
				break;
			case 6:
				text = TermDefinition.Instance.DispatchImpossibleAdjoin;
				break;
			case 11:
				text = TermDefinition.Instance.WarThisUnitInsufficientMorale;
				break;
			case 12:
			{
				Terms instance = TermDefinition.Instance;
				// Flag 12 picks the strife or war wording from the current war state.
				text = ((!GameModel.Current.War.IsStrife) ? instance.WarNotDispatchTheirTerritory : instance.StrifeNotDispatchTheirTerritory);
				break;
			}
			}
			if (text.Length <= 0)
			{
				return string.Empty;
			}
			return "[#FF3C3C]" + text;
		}

		public string DisplayReinforceFlagText(int reinforceFlag)
		{
			string text = string.Empty;
			string colorTag = "[#FF3C3C]";
			// Only flag 0 swaps in the second color tag; the other listed flags keep the default.
			// Unlisted flags return an empty string. Otherwise a newline is appended, so flag 2
			// gives the default tag, then the alliance text, then "\n".
			switch (reinforceFlag)
			{
			case 0:
				text += TermDefinition.Instance.ReinforcePossible;
				colorTag = "[#24162A]";
				break;
			case 2:
				text += TermDefinition.Instance.ReinforceImpossibleAlliance;
				break;
			case 3:
				text += TermDefinition.Instance.ReinforceImpossibleLimit;
				break;
			case 1:
				text += TermDefinition.Instance.ReinforceImpossibleVacant;
				break;
			}
			if (text.Length <= 0)
			{
				return string.Empty;
			}
			return colorTag + text + "\n";
		}

		protected void OnStatusChange()
		{
			// Skips raising the event when no handler is subscribed.
			if (this.StatusChanged != null)
			{
				this.StatusChanged();
			}
		}

		protected void OnStatusLoad(UnitTroopStatus unit, int tileX, int tileY)
		{
			if (this.StatusLoaded != null)
			{
				this.StatusLoaded(unit, tileX, tileY);
			}
		}

		public abstract void LoadStatus(int currentVillageId);

		public abstract string GetDispatchWarningText(MapModelBase mapModel, MapTileData mapTileData);

		public abstract void UpdateButtonsAndText(int currentVillageId, SpriteText sortieText, UIButton sortieButton, UIButton reinforcementButton);

		public abstract bool CastleHasFallen();

		public abstract TimeSpan GetRemainingCastleFallTime();

		public abstract List<string> GetDispatchDataLabels();

		public abstract List<string> GetDispatchDataValueTexts(UnitTroopStatus data, int totalCombatPower);

		protected string GetCombatEvaluationColor(UnitTroopStatus data)
		{
			if (data == null)
			{
				return string.Empty;
			}
			if (!data.CombatEvaluation.HasValue)
			{
				return string.Empty;
			}
			if (data.CombatEvaluation.HasValue)
			{
				// Evaluations from -2 to 2 map to color tags. The value 0, values outside that
				// range, a missing value and null data all give an empty string, which leaves the
				// text uncolored.
				switch (data.CombatEvaluation.Value)
				{
				case -2:
					return "[#00BFFF]";
				case -1:
					return "[#00FFFF]";
				case 0:
					return string.Empty;
				case 1:
					return "[#FF0000]";
				case 2:
					return "[#FF4500]";
				}
			}
			return string.Empty;
		}

		public void Dispose()
		{
		}
	}
}
