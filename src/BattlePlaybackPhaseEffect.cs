/*
 * Plays a phase banner. It activates the object, sets the text, and tints the label when the
 * prefab is marked as the battle-start variant. It then runs the "PhaseEffect" clip at the shared
 * playback speed and calls back when that task completes.
 */
using UnityEngine;
using EZGUI;
using Solleren.IteratorTasks;
using Solleren.TSS.Models;
using System;

public class BattlePlaybackPhaseEffect : MonoBehaviour {
	private static readonly Color battleStartLabelColor = new Color(111f / 256f, 87f / 256f, 128f / 256f, 128f / 256f);
	[SerializeField]
	private SpriteText label;
	[SerializeField]
	private bool isBattleStartPhase;

	public BattlePlaybackSpeed Speed{
		get;
		set;
	}

	/// <summary>
	/// Speed must be assigned before this is called, because its value is read here to set the clip
	/// speed.
	/// </summary>
	public void StartAnimation(string text, Action callback){
		Utility.SetActive(this.gameObject, true);
		this.label.Text = text;
		if(this.isBattleStartPhase){
			this.label.GetComponent<Renderer>().material.SetColor("_TintColor", battleStartLabelColor);
		}
		this.GetComponent<Animation>().SetSpeedTo(this.Speed.Speed);
		var task = this.GetComponent<Animation>().CreateAnimationTask("PhaseEffect");
		task.OnComplete((t) => callback());
		GameModel.Current.StartTask(task);
	}
}
