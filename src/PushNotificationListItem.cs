/*
 * Represents one row of the push notification settings. SetData fills the labels, stores the row
 * id and change callback, and snaps the slider to the on or off value. A tap flips IsOn, animates
 * the slider toward 1 or 0, and reports the id and new state through the callback.
 */
using System;
using EZGUI;
using UnityEngine;
using Solleren.TSS.Models.View;

public class PushNotificationListItem : MonoBehaviour
{
    private const float sliderValueOn = 1.0f;
    private const float sliderValueOff = 0f;

	[SerializeField] iTween.EaseType toggleButtonAnimationEaseType = iTween.EaseType.easeInBack;
	[SerializeField] float toggleButtonAnimationTime = 0.2f;

    [SerializeField] UISlider toggleSlider;
    [SerializeField] UIButton toggleButton;

    [SerializeField] SpriteText pushNotificationRangeLabel;                 // 印時間
    [SerializeField] SpriteText pushNotificationDescription;                // 通知カテゴリ

    /// <summary>
    /// Receives the row id and the new on state after each tap; it may be null, in which case
    /// nothing is reported.
    /// </summary>
    Action<int?, bool> changeToggleButtonAction;
    
    /// <summary>
    /// This nullable id is passed to the callback unchanged.
    /// </summary>
    int? id;

    public bool IsOn { get; private set; }

    /// <summary>
    /// Maps the flag onto slider positions: 1 for on and 0 for off.
    /// </summary>
    private float SliderValue { get { return IsOn ? sliderValueOn : sliderValueOff; } }

    private void Start()
    {
        // Wired in Start, so taps arriving before Start has run are not handled.
        this.toggleButton.SetInputDelegate(OnToggleButtonPress);
    }

    #region Call from PushNotificationSettingListView

    public void SetData(int? id, string pushNotificationRangeLabelText, string pushNotificationDescriptionText, bool isPushNotification, Action<int?, bool> changeToggleButtonAction )
    {
        this.id = id;

        pushNotificationRangeLabel.Text = pushNotificationRangeLabelText;
        this.pushNotificationDescription.Text = pushNotificationDescriptionText;

        this.changeToggleButtonAction = changeToggleButtonAction;

        this.IsOn = isPushNotification;
        // Set directly with no animation, so a freshly filled row shows its state at once.
        this.toggleSlider.Value = this.SliderValue;
    }

    #endregion

    #region Toggle Button

    /// <summary> トグルボタン押下時の処理 </summary>
    private void OnToggleButtonPress(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // The state changes before the callback fires, so the callback receives the new value.
            this.SetToggleButtonState( !IsOn );
            if ( this.changeToggleButtonAction != null )
            {
                this.changeToggleButtonAction(id, this.IsOn);
            }
        }
    }

    /// <summary>
    /// アニメーション実行時に呼ばれるアップデートメソッド
    /// </summary>
    /// <param name="value">値</param>
    private void OnToggleButtonAnimationUpdate(float value)
    {
        // iTween calls this by name through its onupdate message on this object, passing the
        // interpolated value.
        this.toggleSlider.Value = value;
    }
	
	/// <summary>
	/// トグルボタンの状態をセットする
	/// </summary>
	/// <param name="isPushNotification">プッシュ通知の設定</param>
    public void SetToggleButtonState( bool isPushNotification )
    {
        this.IsOn = isPushNotification;

        // The animation runs only on an object active in the hierarchy; otherwise the slider jumps
        // straight to the final value.
        if ( this.gameObject.activeInHierarchy )
        {
            // The animation starts from the current slider value, so a second tap mid-animation
            // continues from where the slider is, for example from 0.6 down to 0.
            iTween.ValueTo( this.gameObject, iTween.Hash( 
				  "from", this.toggleSlider.Value
				, "to", this.SliderValue
				, "time", this.toggleButtonAnimationTime
				, "easetype", this.toggleButtonAnimationEaseType
				, "onupdate", "OnToggleButtonAnimationUpdate"
			) );
        }
        else
        {
            this.toggleSlider.Value = this.SliderValue;
        }
    }

    #endregion
}
