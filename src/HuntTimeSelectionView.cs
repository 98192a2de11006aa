/*
 * Lets the player pick a hunt duration for a normal dungeon. Initialize shows one button per hunt
 * detail along with the dungeon's bonus text, and a tap stores the choice on the model and asks
 * the view event to open the troop panel. Start wires the close buttons and static labels and
 * finds the controller used when closing. While the dungeon entry quest is active, UpdateTutorial
 * sends arrow and balloon tutorials through DungeonEntryTutorialChanged, placed from the first
 * button's position saved in Initialize.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.ViewModels;
using EZGUI;

public class HuntTimeSelectionView : MonoBehaviour
{
	[SerializeField]
	private List<UIButton> selectButtons = new List<UIButton>();
	[SerializeField]
	private SpriteText message;
	[SerializeField]
	private SpriteText statusBonusHeader;
	[SerializeField]
	private SpriteText statusLabel;
	[SerializeField]
	private SpriteText statusBonus;
	[SerializeField]
	private UIButton backButton;
	[SerializeField]
	private CommonPanelBackground background;
	[SerializeField]
	private SpriteText dungeonAnnouncementMessage;
	/// <summary>
	/// The box positions and dialog height are the base layout. Initialize derives the
	/// collaboration layout from them without changing them.
	/// </summary>
	[SerializeField]
	private float defaultDialogHeight = 246f;
	[SerializeField]
	private UnityEngine.Vector3 topAreaBoxLocalPosition = new UnityEngine.Vector3(0, 0, 0);
	[SerializeField]
	private UnityEngine.Vector3 bottomAreaBoxLocalPosition = new UnityEngine.Vector3(0, -83, 0);
	[SerializeField]
	private GameObject topAreaBox;
	[SerializeField]
	private GameObject bottomAreaBox;
	private UIPanel panel;
	private Dungeon dungeon;
	private DungeonController controller;
	public event System.Action<Tutorial, UnityEngine.Vector3> DungeonEntryTutorialChanged;
	private List<string> statusLabels;
	private IDungeonViewEvent viewEvent;
	/// <summary>
	/// This is saved in Initialize only while the entry quest is active; otherwise it keeps its
	/// last value.
	/// </summary>
	private Vector3 arrowPos;

	void Start()
	{
		controller = GameObject.Find("DungeonController").GetComponent<DungeonController>();
		panel = GetComponent<UIPanel>();

		background.CloseButton.SetInputDelegate(OnClose);
		backButton.SetInputDelegate(OnClose);
		backButton.Text = TermDefinition.Instance.Back;

		statusBonusHeader.Text = TermDefinition.Instance.HuntBonus;
		message.Text = "[#24162A]" + TermDefinition.Instance.PleaseChooseHuntingTime;
		SetStatusLabels();
	}

	private void SetStatusLabels()
	{
		statusLabels = new List<string>()
		{
			TermDefinition.Instance.HP,
			TermDefinition.Instance.MP,
			TermDefinition.Instance.AttackPoint,
			TermDefinition.Instance.SpeedPoint,
			TermDefinition.Instance.MovePoint,
			TermDefinition.Instance.DestroyPower
		};
		// Aggregate joins the six labels with newlines and adds none at the end, unlike the bonus
		// text built in Initialize.
		statusLabel.Text = statusLabels.Aggregate((a, b) => a + "\n" + b);
	}

	private void OnClose(ref POINTER_INFO ptr)
	{
		// Only a tap closes the panel; other pointer events are ignored.
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			panel.Dismiss();
			this.controller.TutorialController.UpdateTutorial();
		}
	}

	private void OnButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// The hunt detail travels on the button's data, which Initialize sets.
			HuntDetail hunt = ptr.targetObj.Data as HuntDetail;
			GameModel.Current.Dungeon.SortieHuntDetail = hunt;
			GameModel.Current.Dungeon.SortieDungeon = dungeon;
			this.viewEvent.OnShowTroopPanel(dungeon, hunt);
		}
	}

	public void Initialize(Dungeon data, IDungeonViewEvent viewEvent)
	{
		CustomDebug.Log("Initialize", "#00ff00");
		this.viewEvent = viewEvent;
		// ResetData runs before new buttons are shown, so buttons left over from a dungeon with
		// more details are hidden, cleared and re-enabled.
		ResetData();

		for (int i = 0; i < selectButtons.Count; i++) {
			selectButtons[i].SetInputDelegate(OnButton);
		}

		if (data != null)
		{
			dungeon = data;
			string effectStr = string.Empty;
			foreach (var n in data.ParameterBonusEffect)
			{
				effectStr += n + "\n";
			}

			statusBonus.Text = effectStr;

			// There is one button per hunt detail, matched by index, so more details than buttons
			// would throw ArgumentOutOfRangeException. Unselectable details stay visible but
			// disabled.
			for (int i = 0; i < data.HuntDetail.Count; i++)
			{
				selectButtons[i].Hide(false);
				selectButtons[i].Text = data.HuntDetail[i].Detail;
				selectButtons[i].data = data.HuntDetail[i];

				if (!data.HuntDetail[i].IsSelectable)
				{
					selectButtons[i].controlIsEnabled = false;
				}
			}

			background.Title = data.DungeonName + " Lv." + data.DungeonLevel;

			if (this.dungeon.IsCollaboBonusEnabled)
			{
				// The top box moves up 15 and the bottom box down 15, and the height grows by the
				// 30 units this opens: the default 246 becomes 276.
				this.topAreaBox.transform.localPosition = this.topAreaBoxLocalPosition + 15 * Vector3.up;
				this.bottomAreaBox.transform.localPosition = this.bottomAreaBoxLocalPosition - 15 * Vector3.up;
				this.background.Height = this.defaultDialogHeight + 30;
				this.dungeonAnnouncementMessage.Text = "[#24162A]" + TermDefinition.Instance.CollaboDungeonAnnouncementMessage;
			}
			else
			{
				this.topAreaBox.transform.localPosition = this.topAreaBoxLocalPosition;
				this.bottomAreaBox.transform.localPosition = this.bottomAreaBoxLocalPosition;
				this.background.Height = this.defaultDialogHeight;
				this.dungeonAnnouncementMessage.Text = string.Empty;
			}

			if (GameModel.Current.User.IsActiveKeyQuest(QuestID.DungeonEntry))
			{
				CustomDebug.Log("Dungeonチュートリアル起動", "#00ff00");
				arrowPos = selectButtons[0].transform.position;
				UpdateTutorial();
			}
		}
	}

	private void ResetData()
	{
		for (int i = 0; i < selectButtons.Count; i++)
		{
			if (!selectButtons[i].IsHidden())
			{
				selectButtons[i].Text = string.Empty;
				selectButtons[i].controlIsEnabled = true;
				selectButtons[i].Hide(true);
			}
		}
	}

	public void UpdateTutorial()
	{
		CustomDebug.Log("UpdateTutorial", "#00ff00");
		// position is a copy, so the offsets below never change arrowPos, and repeated calls place
		// the markers at the same spot.
		var position = arrowPos;

		if (GameModel.Current.User.IsActiveKeyQuest(QuestID.DungeonEntry) == false)
			return;

		// With no subscriber, nobody can place the markers, so the tutorial lookups are skipped.
		if (DungeonEntryTutorialChanged == null)
			return;

		Tutorial arrow = TutorialViewModel.GetCurrentQuestTutorial(TutorialName.DungeonTimeSelect);
		// With an arrowPos z of 0, the arrow goes 34 above the button at z -1.1, and the balloon's
		// position is derived from z -1.0.
		position.y += 34;
		position.z -= 1.1f;
		if (arrow != null)
		{
			DungeonEntryTutorialChanged(arrow, position);
		}

		position.z += 0.1f;

		Tutorial balloon = TutorialViewModel.GetCurrentQuestTutorial(TutorialName.DungeonTimeSelectBalloon);
		if (balloon != null)
		{
			DungeonEntryTutorialChanged(balloon, TutorialViewModel.DefaultBalloonPosision(position.z));
		}
	}
}
