/*
 * Shows a card's morale as a gauge and a number, with the time until morale recovers, and lets the
 * player toggle that time between two display modes. SetDetail stores the card pair and model and
 * fills the labels. When the view status allows morale, it also builds the gauge once. A coroutine
 * started in OnEnable then refreshes the morale every updateInterval seconds. The display mode
 * lives in GameModel.Current.Card.TimeDisplayType, which other views also read, and each toggle
 * asks the card detail popup to refresh its own time label.
 */
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using EZGUI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 士気・兵数情報クラス
/// </summary>
public class CardMoraleView : MonoBehaviour
{
	/// <summary>
	/// 士気ゲージのポジション
	/// </summary>
	private static readonly Vector3 moraleGaugePositon = new Vector3(0, -137.5f, -2.0f);

	/// <summary>
	/// 士気ゲージのオブジェクト
	/// </summary>
	[SerializeField]
	private GameObject moraleGaugePrefab;
	/// <summary>
	/// 士気ラベル
	/// </summary>
	[SerializeField]
	private SpriteText moraleLabel;
	/// <summary>
	/// 士気の値
	/// </summary>
	[SerializeField]
	private SpriteText moraleValue;
	/// <summary>
	/// 士気の回復期間
	/// </summary>
	[SerializeField]
	private SpriteText moraleRecoveryTime;
	/// <summary>
	/// 残り時間／到達時間切り替えボタン
	/// </summary>
	[SerializeField]
	private CommonUIButton switchTimeDisplayTypeButton;

	/// <summary>
	/// カードモデルクラス
	/// </summary>
	private CardModelBase cardModel;
	/// <summary>
	/// カードマスターペア
	/// </summary>
	private CardMasterPair pair;
	/// <summary>
	/// プログレスバークラス(士気)
	/// </summary>
	private UIProgressBar moraleGague;
	/// <summary>
	/// カード詳細ポップアップクラス
	/// </summary>
	private CardDetailPopupView cardDetailPopupView;

	/// <summary>
	/// 更新間隔
	/// </summary>
	[SerializeField]
	private int updateInterval = 1;

	/// <summary>
	/// 回復期間ラベルに文字配置された際の残り時間表示のCharacterSize
	/// </summary>
	private float moraleRecoveryRemainingTimeCharacterSize = 14f;
	/// <summary>
	/// 回復期間ラベルに文字配置された際の到達時間表示のCharacterSize
	/// </summary>
	private float moraleRecoveryCompletionTimeCharacterSize = 12f;

	/// <summary>
	/// 有効になった時に呼び出される処理
	/// </summary>
	void OnEnable()
	{
		// Started by name so that OnDisable can stop it with the same string.
		this.StartCoroutine("UpdateStatus");
	}
	/// <summary>
	/// 無効になった時に呼び出される処理
	/// </summary>
	void OnDisable()
	{
		this.StopCoroutine("UpdateStatus");
		// Clearing the pair makes UpdateMorale return early until SetDetail supplies a new one.
		this.pair = null;
	}

	/// <summary>
	/// 残り時間／到達時間切り替えボタンを有効・無効にする
	/// </summary>
	public void SetSwitchTimeDisplayButton(bool enable)
	{
		switchTimeDisplayTypeButton.controlIsEnabled = enable;
	}

	/// <summary>
	/// コンポーネント毎の状態更新処理
	/// </summary>
	private IEnumerator UpdateStatus()
	{
		while (true)
		{
			if (this.cardModel == null || moraleGague == null)
			{
				// After this one-frame wait, the loop still goes on to UpdateMorale, whose guard
				// returns early while the gauge or pair is unset.
				yield return null;
			}

			this.UpdateMorale();

			// The interval is an int, so refreshes come in whole seconds; the default of 1
			// refreshes once a second.
			yield return new WaitForSeconds(updateInterval);
		}
	}

	/// <summary>
	/// カードの詳細情報を設定する
	/// </summary>
	/// <param name="pair">カードのペア</param>
	/// <param name="cardModel">カードモデル</param>
	/// <param name="viewStatus">ビューの表示状態</param>
	/// <param name="popupView">カード詳細ポップアップのビュー</param>
	public void SetDetail(CardMasterPair pair, CardModelBase cardModel, CardDetailViewStatus viewStatus, CardDetailPopupView popupView)
	{
		this.pair = pair;
		this.cardModel = cardModel;

		// 用語定義から取得
		this.moraleLabel.Text = TermDefinition.Instance.Morale;

		// 残り時間(日時表)／到達時間(ゲージに一定以上近づくと残り時間表示(日時表))の切り替え
		switchTimeDisplayTypeButton.SetInputDelegate(OnSwitchTimeDisplayTypeButton);

		// Runs whether or not morale is shown, so the pair and model assigned just above must be
		// set before it.
		UpdateMoraleRecoveryTime();

		// The button names the mode a tap will switch to, not the mode currently in use.
		this.switchTimeDisplayTypeButton.Text = GetSwitchTimeDisplayTypeButtonText(GameModel.Current.Card.TimeDisplayType);

		// When morale is hidden, no gauge is created, so UpdateMorale and the coroutine leave the
		// display untouched.
		if (viewStatus.Morale)
		{
			this.CreateGauges();
			this.UpdateMorale();
		}

		// 到達時間ラベル用のポップアップ
		cardDetailPopupView = popupView;
		// The popup is kept because the toggle handler calls UpdateTimeLabel on it again after
		// each tap.
		cardDetailPopupView.UpdateTimeLabel();
	}

	/// <summary>
	/// ゲージオブジェクトを作成する
	/// </summary>
	private void CreateGauges()
	{
		// The gauge is built only on the first call and is then reused for every later card shown
		// by this view.
		if (this.moraleGague != null)
		{
			// ゲージが作成済みであれば、処理を行わない
			return;
		}

		this.moraleGague = Utility.InstantiateGetComponent<UIProgressBar>(this.gameObject, moraleGaugePrefab.gameObject);
		// 指定のポジションに配置してレイヤーを設定する
		this.moraleGague.transform.localPosition = moraleGaugePositon;
		// The gauge's children take this object's layer, so they render with the rest of the view.
		Utility.ChangeLayersRecursively(this.moraleGague.transform, this.gameObject.layer);
	}
	/// <summary>
	/// 士気に関する情報を更新する
	/// </summary>
	public void UpdateMorale()
	{
		// Returns early until both the gauge and the pair exist. After that, the morale is scaled
		// by 0.01 for the gauge: a morale of 75 gives 0.75, and 100 fills it.
		if (this.moraleGague == null || this.pair == null)
		{
			return;
		}

		// 現在の士気を取得する
		int morale = cardModel.GetNowMorale(this.pair.Card.CardId);
		// 士気が回復するまでの時間を更新する
		UpdateMoraleRecoveryTime();

		// 現在の士気の割合を元に、ゲージの値を設定する
		this.moraleGague.Value = morale * 0.01f;
		// 現在の士気の具体的な値を更新する
		this.moraleValue.Text = morale.ToString();
	}

	/// <summary>
	/// 士気が回復するまでの時間を表示
	/// </summary>
	public void UpdateMoraleRecoveryTime()
	{
		// Enum value 0 selects the remaining-time term; any other value selects the
		// completion-time term.
		string recoveryTypeName = (int)GameModel.Current.Card.TimeDisplayType == 0 ? TermDefinition.Instance.RecoveryRemainingTime : TermDefinition.Instance.RecoveryCompletionTime;

		// The card model builds the text from the full-recovery date, the boost flag, the chosen
		// term, the warning term and the current display mode.
		string strMoraleRecoveryTime = cardModel.SetRecoveryTime(
			  this.pair.Card.CardId
			, this.pair.Card.FullRecoveryMoraleDate
			, recoveryTypeName
			, TermDefinition.Instance.RecoveryRemainingWarning
			, this.pair.Card.IsBoostRecoveryMorale
		    , GameModel.Current.Card.TimeDisplayType
		);

		//残り時間に関するラベルの表示・非表示
		this.moraleRecoveryTime.Text = cardModel.GetNowMorale(this.pair.Card.CardId) >= 100 ? string.Empty : strMoraleRecoveryTime;

		// The text set just above is empty once morale reaches 100. The font size follows the
		// mode: 14 for remaining time, 12 for arrival time.
		this.moraleRecoveryTime.SetCharacterSize(GetMoraleRecoveryTimeCharacterSize(GameModel.Current.Card.TimeDisplayType));
	}

	/// <summary>
	/// 残り時間・到達時間を表示しているラベルのCharacterSizeを取得します
	/// </summary>
	private float GetMoraleRecoveryTimeCharacterSize(Constants.TimeDisplayType type)
	{
		switch (type)
		{
			case Constants.TimeDisplayType.RemainingTime:
				return moraleRecoveryRemainingTimeCharacterSize;

			case Constants.TimeDisplayType.ArrivalTime:
				return moraleRecoveryCompletionTimeCharacterSize;
		}

		// A mode matching neither case gets a size of 0.
		return 0;
	}

	/// <summary>
	/// 残り時間／到達時間切り替えボタンが押された時の処理
	/// </summary>
	private void OnSwitchTimeDisplayTypeButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// Counts the enum's names to know where the cycle wraps.
			int timeDisplayTypeCount = Enum.GetNames(typeof(Constants.TimeDisplayType)).Count();

			// Advances to the next mode and wraps around. If the enum has two names, 0 becomes 1
			// and 1 becomes 0, which assumes the values run from 0 without gaps.
			int nextTimeDisplayType = ((int)GameModel.Current.Card.TimeDisplayType + 1) % timeDisplayTypeCount;

			Constants.TimeDisplayType currentDisplayType = (Constants.TimeDisplayType)nextTimeDisplayType;

			// 残り時間／到達時間切り替え状態
			GameModel.Current.Card.TimeDisplayType = currentDisplayType;

			// 残り時間(日時表)／到達時間(ゲージに一定以上近づくと残り時間表示(日時表))の切り替えボタンを更新
			switchTimeDisplayTypeButton.Text = GetSwitchTimeDisplayTypeButtonText(currentDisplayType);

			// Lets the popup's other time labels follow the new shared mode.
			cardDetailPopupView.UpdateTimeLabel();
		}
	}

	/// <summary>
	/// 残り時間(日時表)／到達時間(ゲージに一定以上近づくと残り時間表示(日時表))の切り替えボタンに表示するテキストを取得します。
	/// </summary>
	/// <param name="currentDisplayType">現在の表示タイプ</param>
	private string GetSwitchTimeDisplayTypeButtonText(Constants.TimeDisplayType currentDisplayType)
	{
		// A mode matching neither case leaves the button text empty.
		string buttonName = string.Empty;

		switch (currentDisplayType)
		{
			case Constants.TimeDisplayType.RemainingTime:
				buttonName = TermDefinition.Instance.DisplayCompletionTime;
				break;
			case Constants.TimeDisplayType.ArrivalTime:
				buttonName = TermDefinition.Instance.DisplayRemainingTime;
				break;
		}

		return buttonName;
	}
}
