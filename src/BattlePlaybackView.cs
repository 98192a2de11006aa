/*
 * Replays a battle report on a stage. Both PlayReport overloads follow the same steps. They fill
 * pooled card slots from the report, reset the result panel and phase banners, and turn each
 * battle phase into tasks. These tasks run in series, and completion leads to Close. Close hides
 * the view, unsubscribes from escape, and calls the caller's callback once. currentTask guards
 * against starting a second playback, and the speed toggle, skip button and escape key act on the
 * running playback.
 */
using UnityEngine;
using Solleren.IteratorTasks;
using Solleren.TSS;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.Extensions;
using System.Linq;
using System.Collections.Generic;
using System;

public class BattlePlaybackView : MonoBehaviour{

	private const int AllyIndex = 0;
	private const int EnemyIndex = 1;
	/// <summary>
	/// The outer index is the side (AllyIndex 0, EnemyIndex 1). Each side has three attack slots,
	/// mirrored about x 0.
	/// </summary>
	private static readonly Vector3[][] attackCardsPositions = new Vector3[][]{
		new Vector3[]{
			new Vector3(-135, 35, -1),
			new Vector3(-135, -85, -1),
			new Vector3(-55, -25, -1)
		},
		new Vector3[]{
			new Vector3(135, 35, -1),
			new Vector3(135, -85, -1),
			new Vector3(55, -25, -1)
		},
	};
	/// <summary>
	/// Each side has a single support slot, indexed by side the same way as the attack slots.
	/// </summary>
	private static readonly Vector3[][] supportCardsPositions = new Vector3[][]{
		new Vector3[]{
			new Vector3(-220, -25, -1),
		},
		new Vector3[]{
			new Vector3(220, -25, -1),
		},
	};
	private static readonly Vector3 resultPanelPosition = new Vector3(0, 0, -11);
	private static readonly Vector3 phaseEffectPosition = new Vector3(780, 0, -10);
	[SerializeField]
	private GameObject stage;
	[SerializeField]
	private GameObject battlePlaybackCardPrefab;
	[SerializeField]
	private EZGUI.UIButton speedChangeButton;
	[SerializeField]
	private EZGUI.UIButton effectSkipButton;
	[SerializeField]
	private EZGUI.SpriteText title;
	[SerializeField]
	private GameObject phaseEffectPrefab;
	[SerializeField]
	private GameObject battleStartPhaseEffectPrefab;
	[SerializeField]
	private GameObject battlePlaybackResultPanelPrefab;
	/// <summary>
	/// Holds the cards active in the current report, in the order ally attack, ally support, enemy
	/// attack, enemy support. The phase tasks walk this order, and turn actions look cards up here
	/// by Id.
	/// </summary>
	private List<BattlePlaybackCard> battleCards = new List<BattlePlaybackCard>();
	/// <summary>
	/// The pools are indexed [side][slot]. They are created on first use and reused across reports.
	/// </summary>
	private BattlePlaybackCard[][] cachedAttackBattleCards;
	private BattlePlaybackCard[][] cachedSupportBattleCards;
	private Action onPlaybackEnd;
	/// <summary>
	/// This is non-null while a playback is running. PlayReport refuses to start while it is set,
	/// and Close resets it.
	/// </summary>
	private Task currentTask;
	private BattlePlaybackTaskFactory taskFactory;
	private BattlePlaybackResultPanel resultPanel;
	private BattlePlaybackPhaseEffect phaseEffect;
	private BattlePlaybackPhaseEffect battleStartPhaseEffect;
	public BattlePlaybackSpeed Speed{
		get;
		private set;
	}
	private void Awake(){
		this.taskFactory = new BattlePlaybackTaskFactory();
		this.Speed = new BattlePlaybackSpeed();
		this.speedChangeButton.SetInputDelegate(this.OnSpeedChangeButtonPress);
		this.UpdateSpeedChangeButtonText();
		this.effectSkipButton.SetInputDelegate(this.OnEffectSkipButtonPress);
		this.effectSkipButton.Text = TermDefinition.Instance.Close;
	}
	/// <summary>
	/// Close already unsubscribes; this also covers the view being disabled by other means while a
	/// playback is running.
	/// </summary>
	private void OnDisable(){
		GameModel.Current.Escaped -= this.OnEscapeButtonPress;
	}
	
	/// <summary>
	/// Setup must come before CreateTasks, because the factory is handed the cards, result panel
	/// and phase effects while the list is built. When the whole series completes, the view closes
	/// and the callback fires.
	/// </summary>
	public void PlayReport(GetBattleReportResponse report, Action callback) {
		if (this.currentTask != null) {
			return;
		}
		GameModel.Current.Escaped += this.OnEscapeButtonPress;
		this.onPlaybackEnd = callback;
		Utility.SetActive(this.gameObject, true);
		this.title.Text = report.Title;
		this.SetUpBattleCards(report.IsNpcAlly, report.IsNpcEnemy, report.AllyCardInfo, report.EnemyCardInfo);
		this.SetUpResultPanel();
		this.SetUpPhaseEffects();
		this.currentTask = this.taskFactory.CreateSeriesTask(this.CreateTasks(report));
		this.currentTask.OnComplete((t) => this.Close());
		GameModel.Current.StartTask(this.currentTask, int.MaxValue);
	}

	/// <summary>
	/// The tower variant treats both sides as non-NPC and has no village skill phase. Titles longer
	/// than 18 characters use size 13 instead of 21; for example, a 19-character title gets 13.
	/// </summary>
	public void PlayReport(GetTowerBattleReportResponse report, Action callback) {
		if (this.currentTask != null) {
			return;
		}

		GameModel.Current.Escaped += this.OnEscapeButtonPress;
		onPlaybackEnd = callback;
		Utility.SetActive(this.gameObject, true);
		title.Text = report.Title;
		if (!String.IsNullOrEmpty(report.Title) && 18 < report.Title.Length) {
			title.SetCharacterSize(13);
		}
		else {
			title.SetCharacterSize(21);
		}
		this.SetUpBattleCards(false, false, report.AllyCardInfo, report.EnemyCardInfo);
		this.SetUpResultPanel();
		this.SetUpPhaseEffects();
		this.currentTask = this.taskFactory.CreateSeriesTask(this.CreateTasks(report));
		this.currentTask.OnComplete((t) => this.Close());
		GameModel.Current.StartTask(this.currentTask, int.MaxValue);
	}

	/// <summary>
	/// The phase order is: battle start, village skill, ability, enchant, passive skill, turns,
	/// then result. Each push method adds nothing when its info list is null or empty.
	/// </summary>
	private List<Task> CreateTasks(GetBattleReportResponse report){
		List<Task> tasks = new List<Task>();
		tasks.Add(this.taskFactory.CreateBattleStartPhaseTask(this.battleStartPhaseEffect));
		this.PushVillageSkillEffectPhaseTasksTo(tasks, report.VillageSkillInfo);
		this.PushAbilityPhaseTasksTo(tasks, report.PropertyInfo);
		this.PushEnchantPhaseTasksTo(tasks, report.EnchantInfo);
		this.PushPassiveSkillPhaseTasksTo(tasks, report.UsuallySkillInfo);
		this.PushBattlePhaseTasksTo(tasks, report.TurnInfo, report.HasAnnihilated, report.IsWin);
		tasks.Add(this.taskFactory.CreateBattleResultTask(this.resultPanel, report.IsWin));
		return tasks;
	}

	private List<Task> CreateTasks(GetTowerBattleReportResponse report)
	{
		List<Task> tasks = new List<Task>();
		tasks.Add(taskFactory.CreateBattleStartPhaseTask(this.battleStartPhaseEffect));
		PushAbilityPhaseTasksTo(tasks, report.PropertyInfo);
		PushEnchantPhaseTasksTo(tasks, report.EnchantInfo);
		PushPassiveSkillPhaseTasksTo(tasks, report.UsuallySkillInfo);
		PushBattlePhaseTasksTo(tasks, report.TurnInfo, report.HasAnnihilated, report.IsWin);
		tasks.Add(taskFactory.CreateBattleResultTask(this.resultPanel, report.IsWin));
		return tasks;
	}

	/// <summary>
	/// Close is reached from series completion, the skip dialog and the escape key. The task is
	/// cancelled only if it has not finished.
	/// </summary>
	private void Close(){
		if(currentTask != null && !this.currentTask.IsCompleted){
			this.currentTask.Cancel();
		}
		this.currentTask = null;
		Utility.SetActive(this.gameObject, false);
		GameModel.Current.Escaped -= this.OnEscapeButtonPress;
		// Cleared before the call so that a second Close does not notify the caller twice.
		if(this.onPlaybackEnd != null){
			var callback = this.onPlaybackEnd;
			this.onPlaybackEnd = null;
			callback();
		}
	}

	/// <summary>
	/// Each phase adds its banner, then one passive action task for every card in battleCards
	/// order. A card with no matching info still gets a task, with an empty list. The ability,
	/// enchant and passive skill methods have the same shape and differ only in the banner.
	/// </summary>
	private void PushVillageSkillEffectPhaseTasksTo(List<Task> tasks, List<BattleActionInfo> infos){
		if (infos == null || infos.Count == 0){
			return;
		}
		tasks.Add(this.taskFactory.CreateVillageSkillPhaseTask(this.phaseEffect));
		foreach(var card in this.battleCards){
			var actionInfos = infos.FindAll(x => x.ActionCardId == card.Id);
			tasks.Add(this.taskFactory.CreatePassiveActionTask(card, actionInfos));
		}
	}

	private void PushAbilityPhaseTasksTo(List<Task> tasks, List<BattleActionInfo> infos){
		if(infos == null || infos.Count == 0){
			return;
		}
		tasks.Add(this.taskFactory.CreateAbilityPhaseTask(this.phaseEffect));
		foreach(var card in this.battleCards){
			var actionInfos = infos.FindAll(x => x.ActionCardId == card.Id);
			tasks.Add(this.taskFactory.CreatePassiveActionTask(card, actionInfos));
		}
	}

	private void PushEnchantPhaseTasksTo(List<Task> tasks, List<BattleActionInfo> infos){
		if(infos == null || infos.Count == 0){
			return;
		}
		tasks.Add(this.taskFactory.CreateEnchantPhaseTask(this.phaseEffect));
		foreach(var card in this.battleCards){
			var actionInfos = infos.FindAll(x => x.ActionCardId == card.Id);
			tasks.Add(this.taskFactory.CreatePassiveActionTask(card, actionInfos));
		}
	}

	private void PushPassiveSkillPhaseTasksTo(List<Task> tasks, List<BattleActionInfo> infos){
		if (infos == null || infos.Count == 0){
			return;
		}
		tasks.Add(this.taskFactory.CreatePassiveSkillPhaseTask(this.phaseEffect));
		foreach(var card in this.battleCards){
			var actionInfos = infos.FindAll(x => x.ActionCardId == card.Id);
			tasks.Add(this.taskFactory.CreatePassiveActionTask(card, actionInfos));
		}
	}

	/// <summary>
	/// Turns are numbered from 1, because the ForEach index i gives banner i + 1. Each action adds
	/// the acting card's action task, then its effect task on the targets, and the card is looked
	/// up by ActionCardId.
	/// </summary>
	private void PushBattlePhaseTasksTo(List<Task> tasks, List<BattleTurnInfo> infos, bool hasAnnihilated, bool isWinAlly){
		infos.ForEach((info, i) => {
			tasks.Add(this.taskFactory.CreateTurnStartPhaseTask(this.phaseEffect, i + 1));
			foreach(var actionData in info.ActionInfo){
				var card = this.battleCards.Find(x => x.Id == actionData.ActionCardId);
				tasks.Add(this.taskFactory.CreateCardActionTask(card, actionData.ActionName, actionData.IsAssist));
				tasks.Add(this.taskFactory.CreateCardEffectTask(card, this.battleCards, actionData.TargetInfo));
			}
		});
		if(hasAnnihilated){
			this.PushAnnihilatesCardTasksTo(tasks, isWinAlly);
		}
	}

	/// <summary>
	/// The factory receives the negated flag, so it gets true when the ally side lost.
	/// </summary>
	private void PushAnnihilatesCardTasksTo(List<Task> tasks, bool isWin){
		var task = this.taskFactory.CreateAnnihilateCardsTask(this.battleCards, !isWin);
		tasks.Add(task);
	}

	/// <summary>
	/// Every pooled slot is hidden first. Each side and role is then filled from its infos, so
	/// slots without info stay hidden.
	/// </summary>
	private void SetUpBattleCards(
		bool isNpcAlly,  bool isNpcEnemy,
		List<BattleReportCardInfo> allyInfos, List<BattleReportCardInfo> enemyInfos
	){
		this.CreateCachedBattleCards();
		this.InactivateCachedBattleCards();

		var initializedAllyAttackCards = GetInitializedAllyCard(isNpcAlly, allyInfos, CardCharacter.Role.ATTACK);
		var initializedAllySupportCards = GetInitializedAllyCard(isNpcAlly, allyInfos, CardCharacter.Role.SUPPORT);
		var initializedEnemyAttackCards = GetInitializedEnemyCard(isNpcEnemy, enemyInfos, CardCharacter.Role.ATTACK);
		var initializedEnemySupportCards = GetInitializedEnemyCard(isNpcEnemy, enemyInfos, CardCharacter.Role.SUPPORT);
		
		this.battleCards.Clear();
		this.battleCards.AddRange(
			initializedAllyAttackCards
				.Concat(initializedAllySupportCards)
				.Concat(initializedEnemyAttackCards)
				.Concat(initializedEnemySupportCards)
		);
	}

	private IEnumerable<BattlePlaybackCard> GetInitializedAllyCard(
		bool isNpc,
		List<BattleReportCardInfo> infos,
		CardCharacter.Role role
	){
		return this.GetInitializedCard(isNpc, infos, isAllyInfo:true, role:role);
	}

	private IEnumerable<BattlePlaybackCard> GetInitializedEnemyCard(
		bool isNpc,
		List<BattleReportCardInfo> infos,
		CardCharacter.Role role
	){
		return this.GetInitializedCard(isNpc, infos, isAllyInfo:false, role:role);
	}

	/// <summary>
	/// The Where filter keeps, in order, the infos whose support flag matches the role, and Zip
	/// pairs them with slots until either runs out. For example, one attack info fills slot 0 and
	/// leaves slots 1 and 2 hidden, while a fourth attack info is dropped. The query is deferred,
	/// so cards are only activated and given data when AddRange in SetUpBattleCards enumerates it,
	/// after the pools were hidden.
	/// </summary>
	private IEnumerable<BattlePlaybackCard> GetInitializedCard(
		bool isNpc,
		List<BattleReportCardInfo> infos,
		bool isAllyInfo,
		CardCharacter.Role role
	){
		var index = isAllyInfo ? AllyIndex : EnemyIndex;
		var isSupport = (role == CardCharacter.Role.SUPPORT);
		var cards = isSupport ? cachedSupportBattleCards[index] : cachedAttackBattleCards[index];
		Func<BattleReportCardInfo, bool> isCorrectType = (card) => isSupport == card.IsSupportCard;
		
		return infos.Where(isCorrectType)
			.Zip(cards,
				(info, card) => {
					Utility.SetActive(card.gameObject, true);
					card.SetData(this.Speed, isNpc, info, isAllyInfo ? BattleReportModel.Stand.Ally : BattleReportModel.Stand.Enemy);
					return card;
				}
			);
	}

	/// <summary>
	/// One card is instantiated under the stage per position. The null checks make this happen once
	/// for the life of the view.
	/// </summary>
	private void CreateCachedBattleCards(){
		Func<Vector3[], BattlePlaybackCard[]> generate = (poses) => poses.Select(pos => {
				var card = Utility.InstantiateGetComponent<BattlePlaybackCard>(this.stage, this.battlePlaybackCardPrefab);
				card.transform.localPosition = pos;
				return card;
			}).ToArray();
		
		if(this.cachedAttackBattleCards == null){
			this.cachedAttackBattleCards = BattlePlaybackView.attackCardsPositions.Select(generate).ToArray();
		}

		if(this.cachedSupportBattleCards == null){
			this.cachedSupportBattleCards = BattlePlaybackView.supportCardsPositions.Select(generate).ToArray();
		}
	}

	/// <summary>
	/// This hides every pooled card, so cards from the previous report do not linger.
	/// </summary>
	private void InactivateCachedBattleCards(){
		this.cachedAttackBattleCards.SelectMany(cards => cards)
			.Concat(this.cachedSupportBattleCards.SelectMany(cards => cards))
			.ForEach(card => {Utility.SetActive(card.gameObject, false);});
	}

	/// <summary>
	/// The panel is created once, then hidden at the start of each playback until the result task
	/// uses it.
	/// </summary>
	private void SetUpResultPanel(){
		if(this.resultPanel == null){
			this.resultPanel = Utility.InstantiateGetComponent<BattlePlaybackResultPanel>(this.stage, this.battlePlaybackResultPanelPrefab);
			this.resultPanel.transform.localPosition = resultPanelPosition;
		}
		this.resultPanel.Hide();
	}

	/// <summary>
	/// Both banners are created once and given the view's Speed. Each run they are moved back to
	/// the start position and hidden, and StartAnimation activates them again.
	/// </summary>
	private void SetUpPhaseEffects(){
		if(this.phaseEffect == null){
			this.phaseEffect = Utility.InstantiateGetComponent<BattlePlaybackPhaseEffect>(this.stage, this.phaseEffectPrefab);
			this.phaseEffect.Speed = this.Speed;
		}
		if(battleStartPhaseEffect == null){
			battleStartPhaseEffect = Utility.InstantiateGetComponent<BattlePlaybackPhaseEffect>(this.stage, this.battleStartPhaseEffectPrefab);
			battleStartPhaseEffect.Speed = this.Speed;
		}
		this.phaseEffect.transform.localPosition = phaseEffectPosition;
		battleStartPhaseEffect.transform.localPosition = phaseEffectPosition;
		Utility.SetActive(this.phaseEffect.gameObject, false);
		Utility.SetActive(this.battleStartPhaseEffect.gameObject, false);
	}

	/// <summary>
	/// When double speed is off, the label gets an inline color tag prefix and the sprite is drawn
	/// at half alpha. When it is on, the plain label is shown at full alpha.
	/// </summary>
	private void UpdateSpeedChangeButtonText(){
		var sprite = speedChangeButton.GetComponentInChildren<EZGUI.SimpleSprite>();
		if (Speed.IsDoubleSpeed){
			this.speedChangeButton.Text = TermDefinition.Instance.DoubleSpeed;
			sprite.SetColor(new Color(1, 1, 1, 1));
		}
		else{
			this.speedChangeButton.Text = "[#cbb0d4]" + TermDefinition.Instance.DoubleSpeed;
			sprite.SetColor(new Color(1, 1, 1, 0.5f));
		}
	}

	/// <summary>
	/// Only taps toggle the speed; other pointer events are ignored.
	/// </summary>
	private void OnSpeedChangeButtonPress(ref EZGUI.POINTER_INFO ptr){
		if(ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP){
			this.Speed.SetDoubleSpeed(!Speed.IsDoubleSpeed);
			this.UpdateSpeedChangeButtonText();
		}
	}
	
	/// <summary>
	/// Asks for confirmation first. Accept closes the playback, which cancels a running series, and
	/// then the dialog; Decline closes only the dialog.
	/// </summary>
	private void OnEffectSkipButtonPress(ref EZGUI.POINTER_INFO ptr){
		if(ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP){
			GameModel.Current.ShowDialog(
				text:TermDefinition.Instance.BattlePlaybackSkip,
				button1:new CommonDialogWindow.ButtonStruct(
					TermDefinition.Instance.Accept,
					x => { this.Close(); GameModel.Current.CloseDialog(); }
				),
				button2:new CommonDialogWindow.ButtonStruct(
					TermDefinition.Instance.Decline,
					x => GameModel.Current.CloseDialog()
				),
				size:CommonDialogWindow.DialogSize.Small
			);
		}
	}

	/// <summary>
	/// Unlike the skip button, escape closes the playback at once without asking.
	/// </summary>
	private void OnEscapeButtonPress(){
		this.Close();
	}
}
