/*
 * Bottom row of profile buttons. Initialize labels each of the seven buttons and binds it to the
 * matching Show call on the event interface. RefreshView sets which buttons are visible from the
 * response's flags and from whether the profile is the viewer's own, then lays the grid out again.
 */
using UnityEngine;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;

public class ProfileBottomContentsView : MonoBehaviour
{
    [SerializeField]
    private UIGrid grid = null;
    [SerializeField]
    private NGUIButton serialCodeButton = null;
    [SerializeField]
    private NGUIButton snsCooperationButton = null;
    [SerializeField]
    private NGUIButton notificationSettingButton = null;
    [SerializeField]
    private NGUIButton lemuriaHistoryButton = null;
    [SerializeField]
    private NGUIButton rewardSettingsButton = null;
    [SerializeField]
    private NGUIButton mailMagazineRegistrationButton = null;
    [SerializeField]
    private NGUIButton loginBonusReportButton = null;

    private IProfileViewEvent eventInterface;

    public void Initialize(IProfileViewEvent eventInterface)
    {
        this.eventInterface = eventInterface;

        serialCodeButton.Text = TermDefinition.Instance.SerialCode;
        serialCodeButton.SetOnClickDelegate(OnSerialCodeButton);

        snsCooperationButton.Text = TermDefinition.Instance.SnsCooperation;
        snsCooperationButton.SetOnClickDelegate(OnSNSCooperationButton);

        notificationSettingButton.Text = TermDefinition.Instance.NotificationSetting;
        notificationSettingButton.SetOnClickDelegate(OnNotificationSettingButton);

        lemuriaHistoryButton.Text = TermDefinition.Instance.LemuriaHistory;
        lemuriaHistoryButton.SetOnClickDelegate(OnLemuriaHistoryButton);

        rewardSettingsButton.Text = TermDefinition.Instance.RewardSettings;
        rewardSettingsButton.SetOnClickDelegate(OnRewardSettingsButton);

        mailMagazineRegistrationButton.Text = TermDefinition.Instance.MailMagazineRegistration;
        mailMagazineRegistrationButton.SetOnClickDelegate(OnMailMagazineRegistrationButton);

        loginBonusReportButton.Text = TermDefinition.Instance.LoginBonusReportTitle;
        loginBonusReportButton.SetOnClickDelegate(OnLoginBonusReportButton);
    }

    public void RefreshView(GetUserProfileResponse response)
    {
        // Own-profile test by user id. The notification, mail magazine and login bonus buttons
        // depend on it.
        bool isMypage = (response.User.UserId == GameModel.Current.User.SimpleUser.UserId);
        // The serial, SNS, history and reward buttons follow the server's flags alone, with no
        // own-profile check.
        Utility.SetActive(serialCodeButton.gameObject, response.ShowSerialButton);
        Utility.SetActive(snsCooperationButton.gameObject, response.ShowSnsButton);
        // Needs both the viewer's own page and a non-empty device token. Without a registered
        // token the button stays hidden, even on the viewer's own profile.
        Utility.SetActive(notificationSettingButton.gameObject, isMypage && !string.IsNullOrEmpty(GameModel.Current.LoginInfo.DeviceToken));
        Utility.SetActive(lemuriaHistoryButton.gameObject, response.ShowHistoryButton);
        Utility.SetActive(rewardSettingsButton.gameObject, response.ShowRewardSettingsButton);
        // The mail magazine button needs the own-page test as well as the server flag, so another
        // user's profile never shows it.
        Utility.SetActive(mailMagazineRegistrationButton.gameObject, isMypage && response.ShowMailMagazineButton);
        Utility.SetActive(loginBonusReportButton.gameObject, isMypage);
        // Repositions after the visibility changes so the grid lays out the buttons that are now
        // active.
        grid.Reposition();
    }
    
    /// <summary>
    /// Each handler ignores the button argument and only forwards to the event interface.
    /// </summary>
    private void OnSerialCodeButton(NGUIButton obj)
    {
        eventInterface.ShowSerialCodeView();
    }

    private void OnSNSCooperationButton(NGUIButton obj)
    {
        eventInterface.ShowSNSCooperationView();
    }

    private void OnNotificationSettingButton(NGUIButton obj)
    {
        eventInterface.ShowNotificationSettingView();
    }

    private void OnLemuriaHistoryButton(NGUIButton obj)
    {
        eventInterface.ShowLemuriaHistoryView();
    }

    private void OnRewardSettingsButton(NGUIButton obj)
    {
        eventInterface.ShowRewardSettingsView();
    }

    private void OnMailMagazineRegistrationButton(NGUIButton obj)
    {
        eventInterface.ShowMailMagazineRegistrationView();
    }

    private void OnLoginBonusReportButton(NGUIButton obj)
    {
        eventInterface.ShowLoginBonusReportView();
    }
}
