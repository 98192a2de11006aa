/*
 * Scene entry point. Start adjusts the screen and loads the card list if needed, then StartScene
 * checks for any expired deck cost boost. If one exists, it synchronizes the game model first,
 * then begins the union deck view and signals that the scene is ready.
 */
using System;
using System.Collections;
using Solleren;
using Solleren.TSS.ViewModels;
using Solleren.TSS.Models;
using UnityEngine;
using Solleren.IteratorTasks;

public class UnionController : MonoBehaviour
{
	[SerializeField]
	private UnionDeckView unionDeckView;

	/// <summary>
	/// 開始時、一番最初に呼ばれる.
	/// </summary>
	private void Start()
	{
		GameModel.Current.SceneChanger.AdjustScreen();
		GameModel.Current.StartTask(new Task(GameModel.Current.Card.Cards.LoadIfInvalid()).ContinueWith(this.StartScene));
	}

	private void StartDeckView()
	{
		this.unionDeckView.Begin(GameModel.Current.Card, GameModel.Current.WorldMap);
		GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
	}

	private IEnumerator StartScene()
	{
		var isSynchronize = false;
		foreach (var a in GameModel.Current.User.UpDeckCostStatus)
		{
			if (a == null)
			{
				continue;
			}

			// コスト増強の有効期限を過ぎているかどうか
			if (GameModel.Current.Now >= DateTime.Parse(a.ValidDate))
			{
				isSynchronize = true;
				break;
			}
		}

		if (isSynchronize)
		{
			GameModel.Current.Synchronize().OnComplete(
				 res =>
				 {
					 this.StartDeckView();
				 });
		}
		else
		{
			this.StartDeckView();
		}

		yield return null;
	}
}
