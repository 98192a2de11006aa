/*
 * Drives the chain duel screen: Start wires the view and the order-change panel, then asks the
 * duel model to update. In that callback it runs a task that reloads the chain-duel deck cards if
 * they are invalid. Only when the task finishes without error are units rebuilt, parameters pushed
 * to the view, the lost-card warning checked and the report panel shown. Order changes are allowed
 * only while the chain duel is in entry, and leaving the scene sends the read report id.
 */
using UnityEngine;

using Solleren.IteratorTasks;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;

public class ChainDuelController : MonoBehaviour
{
	[SerializeField]
	private ChainDuelView chainDuelView;

	[SerializeField]
	ChainDuelOrderChangePanel orderChangePanel;

	void Start()
	{
		var duelModel = GameModel.Current.Duel;
		var cardModel = GameModel.Current.Card;
		GameModel.Current.SceneChanger.AdjustScreen();

		// Runs before the update request, so the view and panel are initialized before the
		// asynchronous callback fills them through SetParams.
		Initialize(duelModel, cardModel);

		// デュエルモデルを更新
		GameModel.Current.Duel.UpdateDuel(response =>
		{
			// デッキの編成が変わっていないかチェック
			var task = new Task(GameModel.Current.ChainDuelCard.Cards.LoadIfInvalid())
				.OnComplete(t =>
			{
				if (t.Error == null)
				{
					// マスターを含むデータを更新し、便利なデータの構造に保存
					GameModel.Current.Duel.ChainDuel.UpdateChainDuelUnits();

					SetParams(GameModel.Current.Duel.ChainDuel);

					CheckAndShowWarningDialog();

					chainDuelView.ShowDuelReportPanel();
				}
				// Sits outside the error check, so the scene change is signalled ready even when
				// the deck load failed.
				GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
			});
			GameModel.Current.StartTask(task);
		});

		// 離れる時に既読
		GameModel.Current.SceneChanger.OnBeforeSceneChange += () => GameModel.Current.Duel.SendReadReportId();
	}

	void Initialize(DuelModel duelModel, CardModel cardModel)
	{
		// 表示物の初期化
		chainDuelView.Initialize(this, cardModel);

		orderChangePanel.Initialize(
			duelModel,
			cardModel,
			false,
			() =>
		{
			// エントリーユニットを更新、値を変更
			chainDuelView.UpdateEntryUnit();
			orderChangePanel.Close();
		});
	}

	/// <summary>
	/// パラメーターをビューにセットする
	/// </summary>
	/// <param name="chainDuelModel">Chain duel model.</param>
	void SetParams(Solleren.TSS.RPC.ChainDuel chainDuelModel)
	{
		chainDuelView.SetParams(chainDuelModel);
	}

	public void OpenOrderChangePanel()
	{
		var duelModel = GameModel.Current.Duel;

		// エントリー中のみオーダー変更できる
		if (duelModel.ChainDuel.IsEntry())
		{
			orderChangePanel.SetParams();
			orderChangePanel.Open();
		}
		else
		{
			GameModel.Current.ShowOkDialog(TermDefinition.Instance.ChainDuelOrderChangeErrorMessage);
		}
	}

	/// <summary>
	/// 警告表示があれば行う
	/// </summary>
	void CheckAndShowWarningDialog()
	{
		var chainDuel = GameModel.Current.Duel.ChainDuel;
		if (chainDuel != null)
		{
			// The dialog depends on entry state. During entry the player gets a button to the
			// ChainDuelDeck scene alongside Close; otherwise only Close is offered, with the
			// forced-unregister message.
			if (chainDuel.CardWasLost)
			{
				var closeButton = new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, (str) =>
				{
					GameModel.Current.CloseDialog();
				}, null);

				if (chainDuel.IsEntry())
				{
					GameModel.Current.ShowDialog(
						TermDefinition.Instance.AnIncompleteDeckWarningMessage,
						new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.GoChainDuelDeck, (str) =>
						{
							GameModel.Current.SceneChanger.Change("ChainDuelDeck");
							GameModel.Current.CloseDialog();
						}, null),
						closeButton);
				}
				else
				{
					GameModel.Current.ShowDialog(
						TermDefinition.Instance.UnregisterForciblyWarningMessage,
						closeButton,
						null,
						CommonDialogWindow.DialogSize.Middle);
				}
			}
		}
	}
}
