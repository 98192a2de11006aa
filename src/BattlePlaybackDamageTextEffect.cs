/*
 * Shows the outcome of one hit as floating damage text. StartAnimation clears both markers and the
 * number, then shows the miss marker, the number, or the number plus the critical marker,
 * depending on the hit status. It then plays the "DamageTextEffect" clip on the text at the given
 * speed as a task and calls the callback once that task completes.
 */
using UnityEngine;
using EZGUI;
using Solleren.IteratorTasks;
using Solleren.TSS.Models;
using System;

public class BattlePlaybackDamageTextEffect : MonoBehaviour {
	[SerializeField]
	private SpriteText damageText;
	[SerializeField]
	private SimpleSprite missSprite;
	[SerializeField]
	private SimpleSprite criticalHitSprite;

	public void Hide(){
		this.damageText.Text = String.Empty;
		this.missSprite.Hide(true);
		this.criticalHitSprite.Hide(true);
	}

	/// <summary>
	/// Hide must run first, because each case only turns things on. A Miss therefore shows no
	/// number, since Hide left the text empty.
	/// </summary>
	public void StartAnimation(int damage, float speed, BattleReportModel.HitStatus hitStatus, Action callback){
		this.Hide();
		switch (hitStatus) {
		case BattleReportModel.HitStatus.Miss:
			this.missSprite.Hide(false);
			break;
		case BattleReportModel.HitStatus.Critical:
			this.damageText.Text = damage.ToString();
			this.criticalHitSprite.Hide(false);
			break;
		case BattleReportModel.HitStatus.Hit:
			this.damageText.Text = damage.ToString();
			break;
		}
		this.damageText.GetComponent<Animation>().SetSpeedTo(speed);
		var task = this.damageText.GetComponent<Animation>().CreateAnimationTask("DamageTextEffect");
		task.OnComplete((t) => callback());
		GameModel.Current.StartTask(task);
	}
}
