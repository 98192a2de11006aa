/*
 * Runs the sortie screen for the normal world map. LoadStatus asks the server for troop status for
 * the current village and tile, keeps the statuses and enemy combat power in inherited fields,
 * then raises OnStatusLoad followed by OnStatusChange. UpdateButtonsAndText reads that loaded
 * status together with CurrentUnit, the current village's unit at the selected tab, to set the
 * sortie and reinforcement buttons. The castle-fall checks compare the user's fall end date with
 * the game clock.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using EZGUI;
using Solleren.IteratorTasks;
using Solleren.TSS.Map;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;
using Solleren.TSS.ViewModels;

namespace Solleren.TSS.Models
{
	/// <summary>
	/// 通常の地図の出撃（部隊ごとの出撃・増援の可否は GetUnitTroopStatus で問い合わせる）
	/// </summary>
	public class WorldMapSortieModel : SortieModel
	{
		/// <summary>出撃の案内（チュートリアル）の表示先が変わった時</summary>
		public event Action<Tutorial, Vector3> TutorialIndexChanged;

		public WorldMapSortieModel()
		{
		}

		/// <summary>出撃の案内を表示する（null なら消す）</summary>
		public void ChangeTutorialIndex(Tutorial tutorial, Vector3 position)
		{
			// Copying the event to a local first means a listener that unsubscribes between the
			// null check and the call cannot leave a null delegate to invoke.
			var handler = TutorialIndexChanged;
			if (handler != null)
				handler(tutorial, position);
		}

		/// <summary>今の拠点の, 選んでいるタブの部隊</summary>
		public override Unit CurrentUnit
		{
			get
			{
				var game = GameModel.Current;
				List<Unit> units = game.Card.Units.GetByVillageId(game.WorldMap.Village.CurrentVillageId);
				// CurrentTabNo indexes the current village's units, and a tab past the end gives
				// null. For example, with 2 units, tab 1 returns the second unit and tab 2 returns
				// null.
				return units.Count > CurrentTabNo ? units[CurrentTabNo] : null;
			}
		}

		public override void LoadStatus(int currentVillageId)
		{
			var game = GameModel.Current;
			// The indicator is ended in the completion callback on both success and error. On
			// error the previously loaded statuses and enemy power stay in place.
			game.IndicatorController.BeginIndicator();
			game.StartTask(game.Api.GetUnitTroopStatusAsync(currentVillageId, CurrentTileX, CurrentTileY).OnComplete(t =>
			{
				game.IndicatorController.EndIndicator();
				if (t.Error == null)
				{
					loadedStatuses = t.Result.UnitTroopStatus;
					enemyCombatpower = t.Result.EnemyCombatPower;
					// OnStatusLoad runs with the fresh status before OnStatusChange is raised.
					OnStatusLoad(CurrentUnitTroopStatus, CurrentTileX, CurrentTileY);
					OnStatusChange();
				}
			}));
		}

		public override string GetDispatchWarningText(MapModelBase mapModel, MapTileData mapTileData)
		{
			string text = string.Empty;
			// Only the alliance member message adds text, so the result is empty when no status is
			// loaded. The prefix is added only to non-empty text.
			if (CurrentUnitTroopStatus != null && !string.IsNullOrEmpty(CurrentUnitTroopStatus.TroopAllianceMemberMessage))
				text += CurrentUnitTroopStatus.TroopAllianceMemberMessage;
			if (!string.IsNullOrEmpty(text))
				text = "[#FF3C3C]" + text;
			return text;
		}

		public override void UpdateButtonsAndText(int currentVillageId, SpriteText sortieText, UIButton sortieButton, UIButton reinforcementButton)
		{
			sortieText.Text = string.Empty;
			bool canDispatch = false;
			bool canReinforcement = false;
			if (CurrentUnitTroopStatus != null)
			{
				// 0 なら可能, それ以外は不可の理由
				canDispatch = CurrentUnitTroopStatus.CanDispatchFlg == 0;
				canReinforcement = CurrentUnitTroopStatus.CanReinforceFlg == 0;
				// A missing unit, or a unit with no attack-role card, disables both buttons
				// whatever the server flags say.
				if (CurrentUnit == null || CurrentUnit.IsEmpty(CardCharacter.Role.ATTACK))
				{
					canDispatch = false;
					canReinforcement = false;
				}
				else
				{
					// Any MoveType other than 0 disables both buttons.
					if (CurrentUnit.MoveType != 0)
					{
						canDispatch = false;
						canReinforcement = false;
					}
					// When the target is the current village, only sortie is disabled and
					// reinforcement keeps its earlier value.
					if (currentVillageId == TgtVillageId)
						canDispatch = false;
					// The text follows the server's CanDispatchFlg even when the local checks
					// above have disabled the button.
					sortieText.Text = GetDispatchFlagText(CurrentUnitTroopStatus.CanDispatchFlg);
				}
			}
			// With no status loaded, both buttons end up disabled.
			sortieButton.controlIsEnabled = canDispatch;
			reinforcementButton.controlIsEnabled = canReinforcement;
		}

		/// <summary>本拠地が陥落中か（ログイン・同期で受け取った陥落の終わりがまだ来ていない）</summary>
		public override bool CastleHasFallen()
		{
			return GetRemainingCastleFallTime() > TimeSpan.Zero;
		}

		public override TimeSpan GetRemainingCastleFallTime()
		{
			var endDate = GameModel.Current.User.CastleFallEndDate;
			// An empty end date means no fall. A past end date is clamped to zero: an end of 10:00
			// with the clock at 10:05 gives minus 5 minutes, and Max returns zero.
			return string.IsNullOrEmpty(endDate) ? TimeSpan.Zero : Utility.Max(DateTime.Parse(endDate) - GameModel.Current.Now, TimeSpan.Zero);
		}

		public override List<string> GetDispatchDataLabels()
		{
			var texts = new List<string>();
			texts.Add(TermDefinition.Instance.ArrivalDispatchTime + ":");
			texts.Add(TermDefinition.Instance.UnitTotalCombatpower + ":");
			texts.Add(TermDefinition.Instance.EnemyUnitTotalCombatpower + ":");
			return texts;
		}

		public override List<string> GetDispatchDataValueTexts(UnitTroopStatus data, int totalCombatPower)
		{
			var texts = new List<string>();
			texts.Add(totalCombatPower.ToString());
			// A null enemy power shows the unknown-evaluation term. Otherwise the evaluation
			// colour from the status is put in front of the number.
			texts.Add(enemyCombatpower == null ? TermDefinition.Instance.EvaluationUnknown : GetCombatEvaluationColor(data) + enemyCombatpower.ToString());
			return texts;
		}
	}
}
