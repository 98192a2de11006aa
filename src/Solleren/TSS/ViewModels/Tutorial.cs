/*
 * Holds a fixed table of tutorial steps grouped by quest, and answers lookups for the step with a
 * given name in the player's current key quest. GetCurrentQuestTutorial passes the user's key
 * quest to GetTutorial. GetTutorial returns null in pre-open limited mode, for a null quest, for a
 * quest ID absent from the table, or when that quest has no step with the requested name. Each
 * Tutorial records its quest, step name, display type, layer, duplicate flag, optional size and
 * text; all but Text are fixed once Init runs. Lookups hand back the stored instances themselves,
 * so the table is state shared by every caller.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;


namespace Solleren.TSS.ViewModels
{
	/// <summary>
	/// チュートリアルViewModel
	/// 所持チュートリアルの取得など
	/// </summary>
	public class TutorialViewModel
	{
		/// <summary>
		/// Built once during type initialization, so every TermDefinition text is read at that
		/// moment and kept as a string reference. Each key maps to the steps of one quest in the
		/// listed order. Within each list the step names are distinct, which lets Find pick a
		/// single entry; adding a second step with an existing name would leave that step
		/// unreachable. Every Goddess step carries a message, and no Arrow or Finger step does.
		/// </summary>
		private static readonly Dictionary<QuestID, List<Tutorial>> Tutorials = new Dictionary<QuestID, List<Tutorial>>()
		{
			{
				QuestID.TroopDispatch,
				new List<Tutorial>()
				{
					new Tutorial(QuestID.TroopDispatch, TutorialName.LocationIndicator, TutorialType.Arrow, TutorialLayerName.Default, true, new Vector2(36,36), null),
					new Tutorial(QuestID.TroopDispatch, TutorialName.SelectionIndicator, TutorialType.Arrow, TutorialLayerName.GUI, true, null, null),
					new Tutorial(QuestID.TroopDispatch, TutorialName.LocationMessage, TutorialType.Goddess, TutorialLayerName.GUI, true, null, TermDefinition.Instance.TroopDispatchLocationMessage),
					new Tutorial(QuestID.TroopDispatch, TutorialName.PanelMessage, TutorialType.Goddess, TutorialLayerName.GUI, true, null, TermDefinition.Instance.TroopDispatchHigherRankMessage),
					new Tutorial(QuestID.TroopDispatch, TutorialName.WarningMessage, TutorialType.Goddess, TutorialLayerName.GUI, true, null, TermDefinition.Instance.TroopDispatchNonAdjacentMessage),
					new Tutorial(QuestID.TroopDispatch, TutorialName.DecisionIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
					new Tutorial(QuestID.TroopDispatch, TutorialName.ConfirmButtonIndicator, TutorialType.Arrow, TutorialLayerName.GUI)
				}
			},
			{
				QuestID.TroopProduction,
				new List<Tutorial>()
				{
					new Tutorial(QuestID.TroopProduction, TutorialName.LocationIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
					new Tutorial(QuestID.TroopProduction, TutorialName.SelectionIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
					new Tutorial(QuestID.TroopProduction, TutorialName.DecisionIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
					new Tutorial(QuestID.TroopProduction, TutorialName.ConfirmButtonIndicator, TutorialType.Arrow, TutorialLayerName.GUI)
				}
			},
			{
				QuestID.SetupUnit,
				new List<Tutorial>()
				{
					new Tutorial(QuestID.SetupUnit, TutorialName.LocationIndicator, TutorialType.Finger, TutorialLayerName.GUI),
					new Tutorial(QuestID.SetupUnit, TutorialName.SetupUnitSelectBalloon, TutorialType.Goddess, TutorialLayerName.GUI, true, new Vector2(320, 46), TermDefinition.Instance.SetupUnitMessage)
				}
			},
			{
				QuestID.FieldEstablishing,
				new List<Tutorial>()
				{
					new Tutorial(QuestID.FieldEstablishing, TutorialName.LocationIndicator, TutorialType.Arrow, TutorialLayerName.Default),
					new Tutorial(QuestID.FieldEstablishing, TutorialName.PanelMessage, TutorialType.Goddess, TutorialLayerName.GUI, true, new Vector2(320, 46), TermDefinition.Instance.FieldEstablishingSelectPanelMessage),
					new Tutorial(QuestID.FieldEstablishing, TutorialName.SelectionIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
					new Tutorial(QuestID.FieldEstablishing, TutorialName.DecisionIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
					new Tutorial(QuestID.FieldEstablishing, TutorialName.ConfirmButtonIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
					new Tutorial(QuestID.FieldEstablishing, TutorialName.WaitingQueueMessage, TutorialType.Goddess, TutorialLayerName.GUI, false, new Vector2(320, 46), TermDefinition.Instance.FieldEstablishingWaitingQueueMessage)
				}
			},
			{
				QuestID.FieldLevelUpTo2,
				new List<Tutorial>()
				{
					new Tutorial(QuestID.FieldLevelUpTo2, TutorialName.LocationIndicator, TutorialType.Arrow, TutorialLayerName.Default),
					new Tutorial(QuestID.FieldLevelUpTo2, TutorialName.PanelMessage, TutorialType.Goddess, TutorialLayerName.GUI, true, new Vector2(320, 46), TermDefinition.Instance.FieldLevelUpSelectPanelMessage),
					new Tutorial(QuestID.FieldLevelUpTo2, TutorialName.SelectionOutlinePanelIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
					new Tutorial(QuestID.FieldLevelUpTo2, TutorialName.DecisionIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
					new Tutorial(QuestID.FieldLevelUpTo2, TutorialName.ConfirmButtonIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
					new Tutorial(QuestID.FieldLevelUpTo2, TutorialName.WaitingQueueMessage, TutorialType.Goddess, TutorialLayerName.GUI, false, new Vector2(320, 46), TermDefinition.Instance.FieldLevelUpWaitingQueueMessage)
				}
			},
			{
				QuestID.FieldLevelUpTo3,
				new List<Tutorial>()
				{
					new Tutorial(QuestID.FieldLevelUpTo3, TutorialName.LocationIndicator, TutorialType.Arrow, TutorialLayerName.Default),
					new Tutorial(QuestID.FieldLevelUpTo3, TutorialName.PanelMessage, TutorialType.Goddess, TutorialLayerName.GUI, true, new Vector2(320, 46), TermDefinition.Instance.FieldLevelUpTo3SelectPanelMessage),
					new Tutorial(QuestID.FieldLevelUpTo3, TutorialName.SelectionOutlinePanelIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
					new Tutorial(QuestID.FieldLevelUpTo3, TutorialName.DecisionIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
					new Tutorial(QuestID.FieldLevelUpTo3, TutorialName.ConfirmButtonIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
					new Tutorial(QuestID.FieldLevelUpTo3, TutorialName.WaitingQueueMessage, TutorialType.Goddess, TutorialLayerName.GUI, false, new Vector2(320, 46), TermDefinition.Instance.FieldLevelUpTo3WaitingQueueMessage)
				}
			},
			{
				QuestID.StorehouseEstablishing,
				new List<Tutorial>()
				{
					new Tutorial(QuestID.StorehouseEstablishing, TutorialName.LocationIndicator, TutorialType.Arrow, TutorialLayerName.Default),
					new Tutorial(QuestID.StorehouseEstablishing, TutorialName.PanelMessage, TutorialType.Goddess, TutorialLayerName.GUI, true, new Vector2(320, 46), TermDefinition.Instance.StorehouseEstablishingSelectPanelMessage),
					new Tutorial(QuestID.StorehouseEstablishing, TutorialName.SelectionIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
					new Tutorial(QuestID.StorehouseEstablishing, TutorialName.DecisionIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
					new Tutorial(QuestID.StorehouseEstablishing, TutorialName.ConfirmButtonIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
					new Tutorial(QuestID.StorehouseEstablishing, TutorialName.WaitingQueueMessage, TutorialType.Goddess, TutorialLayerName.GUI, false, new Vector2(320, 46), TermDefinition.Instance.StorehouseEstablishingWaitingQueueMessage)
				}
			},
			{
				QuestID.StorehouseLevelUpTo2,
				new List<Tutorial>()
				{
					new Tutorial(QuestID.StorehouseLevelUpTo2, TutorialName.LocationIndicator, TutorialType.Arrow, TutorialLayerName.Default),
					new Tutorial(QuestID.StorehouseLevelUpTo2, TutorialName.PanelMessage, TutorialType.Goddess, TutorialLayerName.GUI, true, new Vector2(320, 46), TermDefinition.Instance.StorehouseLevelUpTo2SelectPanelMessage),
					new Tutorial(QuestID.StorehouseLevelUpTo2, TutorialName.SelectionOutlinePanelIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
					new Tutorial(QuestID.StorehouseLevelUpTo2, TutorialName.DecisionIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
					new Tutorial(QuestID.StorehouseLevelUpTo2, TutorialName.ConfirmButtonIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
					new Tutorial(QuestID.StorehouseLevelUpTo2, TutorialName.WaitingQueueMessage, TutorialType.Goddess, TutorialLayerName.GUI, false, new Vector2(320, 46), TermDefinition.Instance.StorehouseLevelUpTo2WaitingQueueMessage)
				}
			},
			{
				QuestID.ManaTreeEstablishing,
				new List<Tutorial>()
				{
					new Tutorial(QuestID.ManaTreeEstablishing, TutorialName.LocationIndicator, TutorialType.Arrow, TutorialLayerName.Default),
					new Tutorial(QuestID.ManaTreeEstablishing, TutorialName.PanelMessage, TutorialType.Goddess, TutorialLayerName.GUI, true, new Vector2(320, 46), TermDefinition.Instance.ManaTreeEstablishingSelectPanelMessage),
					new Tutorial(QuestID.ManaTreeEstablishing, TutorialName.SelectionIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
					new Tutorial(QuestID.ManaTreeEstablishing, TutorialName.DecisionIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
					new Tutorial(QuestID.ManaTreeEstablishing, TutorialName.ConfirmButtonIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
					new Tutorial(QuestID.ManaTreeEstablishing, TutorialName.WaitingQueueMessage, TutorialType.Goddess, TutorialLayerName.GUI, false, new Vector2(320, 46), TermDefinition.Instance.ManaTreeEstablishingWaitingQueueMessage)
				}
			},
			{
				QuestID.ManaTreeLevelUpTo2,
				new List<Tutorial>()
				{
					new Tutorial(QuestID.ManaTreeLevelUpTo2, TutorialName.LocationIndicator, TutorialType.Arrow, TutorialLayerName.Default),
					new Tutorial(QuestID.ManaTreeLevelUpTo2, TutorialName.PanelMessage, TutorialType.Goddess, TutorialLayerName.GUI, true, new Vector2(320, 46), TermDefinition.Instance.ManaTreeLevelUpTo2SelectPanelMessage),
					new Tutorial(QuestID.ManaTreeLevelUpTo2, TutorialName.SelectionOutlinePanelIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
					new Tutorial(QuestID.ManaTreeLevelUpTo2, TutorialName.DecisionIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
					new Tutorial(QuestID.ManaTreeLevelUpTo2, TutorialName.ConfirmButtonIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
					new Tutorial(QuestID.ManaTreeLevelUpTo2, TutorialName.WaitingQueueMessage, TutorialType.Goddess, TutorialLayerName.GUI, false, new Vector2(320, 46), TermDefinition.Instance.ManaTreeLevelUpTo2WaitingQueueMessage)
				}
			},
			{
				QuestID.CastleLevelUpTo2,
				new List<Tutorial>()
				{
					new Tutorial(QuestID.CastleLevelUpTo2, TutorialName.LocationIndicator, TutorialType.Arrow, TutorialLayerName.Default),
					new Tutorial(QuestID.CastleLevelUpTo2, TutorialName.PanelMessage, TutorialType.Goddess, TutorialLayerName.GUI, true, new Vector2(320, 46), TermDefinition.Instance.CastleLevelUpTo2SelectPanelMessage),
					new Tutorial(QuestID.CastleLevelUpTo2, TutorialName.SelectionOutlinePanelIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
					new Tutorial(QuestID.CastleLevelUpTo2, TutorialName.DecisionIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
					new Tutorial(QuestID.CastleLevelUpTo2, TutorialName.ConfirmButtonIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
					new Tutorial(QuestID.CastleLevelUpTo2, TutorialName.WaitingQueueMessage, TutorialType.Goddess, TutorialLayerName.GUI, false, new Vector2(320, 46), TermDefinition.Instance.CastleLevelUpTo2WaitingQueueMessage)
				}
			},
			{
				QuestID.FieldEstablishingOfSecond,
				new List<Tutorial>()
				{
					new Tutorial(QuestID.FieldEstablishingOfSecond, TutorialName.LocationIndicator, TutorialType.Arrow, TutorialLayerName.Default),
					new Tutorial(QuestID.FieldEstablishingOfSecond, TutorialName.PanelMessage, TutorialType.Goddess, TutorialLayerName.GUI, true, new Vector2(320, 46), TermDefinition.Instance.FieldEstablishingOfSecondSelectPanelMessage),
					new Tutorial(QuestID.FieldEstablishingOfSecond, TutorialName.SelectionIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
					new Tutorial(QuestID.FieldEstablishingOfSecond, TutorialName.DecisionIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
					new Tutorial(QuestID.FieldEstablishingOfSecond, TutorialName.ConfirmButtonIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
					new Tutorial(QuestID.FieldEstablishingOfSecond, TutorialName.WaitingQueueMessage, TutorialType.Goddess, TutorialLayerName.GUI, false, new Vector2(320, 46), TermDefinition.Instance.FieldEstablishingOfSecondWaitingQueueMessage)
				}
			},
			{
				QuestID.DungeonEntry,
				new List<Tutorial>()
				{
					new Tutorial(QuestID.DungeonEntry, TutorialName.DungeonSearch, TutorialType.Arrow, TutorialLayerName.Default),
					new Tutorial(QuestID.DungeonEntry, TutorialName.DungeonSearchBalloon, TutorialType.Goddess, TutorialLayerName.GUI, true, null, TermDefinition.Instance.TutorialDungeonEntrySearchBalloonMessage),
					new Tutorial(QuestID.DungeonEntry, TutorialName.DungeonHuntingBalloon, TutorialType.Goddess, TutorialLayerName.GUI, false, null, TermDefinition.Instance.TutorialDungeonHuntingBalloonMessage),
					new Tutorial(QuestID.DungeonEntry, TutorialName.DungeonTimeSelect, TutorialType.Arrow, TutorialLayerName.Default),
					new Tutorial(QuestID.DungeonEntry, TutorialName.DungeonTimeSelectBalloon, TutorialType.Goddess, TutorialLayerName.GUI, true, null, TermDefinition.Instance.TutorialDungeonEntryTimeSelectBalloonMessage),
					new Tutorial(QuestID.DungeonEntry, TutorialName.DungeonUnitDispatch, TutorialType.Arrow, TutorialLayerName.Default),
					new Tutorial(QuestID.DungeonEntry, TutorialName.DungeonUnitDispatchBalloon, TutorialType.Goddess, TutorialLayerName.GUI, true, null, TermDefinition.Instance.TutorialDungeonEntryUnitDispatchBalloonMessage),
					new Tutorial(QuestID.DungeonEntry, TutorialName.DungeonUnitEdit, TutorialType.Arrow, TutorialLayerName.Default),
					new Tutorial(QuestID.DungeonEntry, TutorialName.DungeonUnitEditBalloon, TutorialType.Goddess, TutorialLayerName.GUI, true, null, TermDefinition.Instance.TutorialDungeonEntryUnitEditBalloonMessage),
				}
			},
		};

		/// <summary>
		/// キャラチュートリアルを表示する際のバルーン位置
		/// </summary>
		/// <value>The default balloon posision.</value>
		public static Vector3 DefaultBalloonPosision(float z)
		{
			// Returns a fixed point at x 60, y 124 with the caller's depth; the result does not
			// depend on any tutorial.
			return new Vector3(60, 124, z);
		}

		/// <summary>
		/// 指定したチュートリアル名から、チュートリアルを取得する
		/// </summary>
		private static Tutorial GetTutorial(Quest quest, TutorialName tutorialName)
		{
			// Stays null unless every check below passes, so null is the only "no tutorial"
			// answer.
			Tutorial retTutorial = null;

			// While the world is in pre-open limited mode, no tutorial is returned, even for a
			// quest that has steps.
			if (GameModel.Current.World.IsPreOpenLimitedMode == true)
			{
				return null;
			}

			// A null quest, such as a user with no key quest, gives null rather than an exception.
			if (quest != null)
			{
				List<Tutorial> _tutorial = null;
				// The quest's numeric ID is cast to QuestID; an ID with no entry in the table
				// leaves _tutorial null.
				Tutorials.TryGetValue((QuestID)quest.QuestId, out _tutorial);

				if (_tutorial != null)
				{
					// Find returns the first step with a matching name, or null when the quest has
					// none. The instance returned is the one stored in the table, not a copy.
					retTutorial = _tutorial.Find(t=>t.Name == tutorialName);
				}
			}

			return retTutorial;
		}

		/// <summary>
		/// 現在のキークエストから、指定されたチュートリアル取得する
		/// </summary>
		public static Tutorial GetCurrentQuestTutorial(TutorialName tutorialName)
		{
			// Uses the user's current key quest, so one tutorial name yields different steps as
			// the key quest changes. For example, LocationIndicator is an Arrow on the Default
			// layer in FieldEstablishing but a Finger on the GUI layer in SetupUnit.
			return GetTutorial(GameModel.Current.User.KeyQuest, tutorialName);
		}
	}

	/// <summary>
	/// チュートリアル情報を扱うClass
	/// </summary>
	public class Tutorial
	{
		/// <summary>
		/// Short form for steps without a message: Duplicate becomes false, and Size and Text
		/// become null.
		/// </summary>
		public Tutorial(QuestID questID, TutorialName tutorialName, TutorialType type, TutorialLayerName layer)
		{
			this.Init(questID, tutorialName, type, layer, false, null, null);
		}

		/// <summary>
		/// Full form; a null size means none was given, and text is stored as Text.
		/// </summary>
		public Tutorial(QuestID questID, TutorialName tutorialName, TutorialType type, TutorialLayerName layer, bool duplicate, Vector2? size, string text)
		{
			this.Init(questID, tutorialName, type, layer, duplicate, size,  text);
		}

		/// <summary>
		/// Both constructors go through here, so this is the only place the private-setter
		/// properties are assigned; the parameter named format becomes Text unchanged.
		/// </summary>
		private void Init(QuestID questID, TutorialName tutorialName, TutorialType type, TutorialLayerName layer, bool duplicate, Vector2? size, string format)
		{
			this.QuestID = questID;
			this.Name = tutorialName;
			this.Type = type;
			this.Layer = layer;
			this.Duplicate = duplicate;
			this.Size = size;
			this.Text = format;
		}

		/// <summary>
		/// テキストはそのチュートリアルが使われていた最後のテキストを保持するポインタ的役割なので、
		/// 各UIで生成時にクローンしない
		/// </summary>
		/// <returns>The clone.</returns>
		public Tutorial Clone()
		{
			// Copies every property, including the current Text and the nullable Size value, into
			// a new instance that is not part of the table.
			var obj = new Tutorial(this.QuestID, this.Name, this.Type, this.Layer, this.Duplicate, this.Size, this.Text);
			return obj;
		}

		public string _text;
		/// <summary>
		/// QuestID, Name, Type, Layer, Duplicate and Size have private setters and are assigned
		/// only in Init, so they stay fixed after construction.
		/// </summary>
		public QuestID QuestID
		{
			get;
			private set;
		}

		/// <summary>
		/// Identifies the step within its quest and is the value GetTutorial matches on.
		/// </summary>
		public TutorialName Name
		{
			get;
			private set;
		}

		/// <summary>
		/// In the table, Type is Arrow, Finger or Goddess; every Goddess step has text, while Arrow
		/// and Finger steps have none.
		/// </summary>
		public TutorialType Type
		{
			get;
			private set;
		}

		/// <summary>
		/// Default is used only on Arrow steps: the first step of every quest except
		/// TroopProduction and SetupUnit, and every DungeonEntry arrow. All other steps use GUI.
		/// </summary>
		public TutorialLayerName Layer
		{
			get;
			private set;
		}

		/// <summary>
		/// False for every step built with the short constructor, and for the WaitingQueueMessage
		/// and DungeonHuntingBalloon steps; every other long-form step sets it true.
		/// </summary>
		public bool Duplicate
		{
			get;
			private set;
		}

		/// <summary>
		/// Null unless given. The table uses 36 by 36 for the TroopDispatch LocationIndicator, and
		/// 320 by 46 for the SetupUnit balloon and the Field, Storehouse, ManaTree and Castle
		/// message steps.
		/// </summary>
		public Vector2? Size
		{
			get;
			private set;
		}

		/// <summary>
		/// The one publicly settable property. Because lookups return the shared table instances,
		/// setting it changes what every later lookup for that step sees.
		/// </summary>
		public string Text{get; set;}
	}
}
