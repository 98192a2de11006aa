/*
 * Runs the options scene. Start loads the saved volumes into the three sliders and labels, wires
 * the buttons, and then reports the scene ready. Moving any slider saves all three values, pushes
 * them to SoundManager and rewrites the labels. The base URL button opens a popup, which calls
 * OnConfirmBaseURLButton back through IBaseURLSettingEvent to switch the configured index and
 * reset the game's URLs. The other two buttons change scene.
 */
using UnityEngine;
using EZGUI;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;

/// <summary>
/// オプション画面. 音量（マスター・BGM・SE）, 接続先（BaseURL）の選択, ユーザーログ削除画面への遷移.
/// 音量は PlayerPrefs に保存され, 未設定なら最大音量 (1) になる
/// </summary>
public class OptionController : MonoBehaviour, IBaseURLSettingEvent
{
    private const string MasterVolumeKey = "OptionMasterVolume";
    private const string BgmVolumeKey = "OptionBgmVolume";
    private const string SeVolumeKey = "OptionSeVolume";

    [SerializeField] private EZGUI.UISlider masterSlider;
    [SerializeField] private EZGUI.UISlider bgmSlider;
    [SerializeField] private EZGUI.UISlider seSlider;
    [SerializeField] private SpriteText masterLabel;
    [SerializeField] private SpriteText bgmLabel;
    [SerializeField] private SpriteText seLabel;
    [SerializeField] private UIButton baseURLButton;
    [SerializeField] private UIButton clearUserLogButton;
    [SerializeField] private UIButton backButton;
    [SerializeField] private BaseURLSelectionPopupView baseURLSelectionPopupView;

    /// <summary>
    /// 保存されている音量を返す（0～1）
    /// </summary>
    public static void GetVolume(out float master, out float bgm, out float se)
    {
        master = PlayerPrefsUtil.GetFloat(MasterVolumeKey, 1f);
        bgm = PlayerPrefsUtil.GetFloat(BgmVolumeKey, 1f);
        se = PlayerPrefsUtil.GetFloat(SeVolumeKey, 1f);
    }

    private void Start()
    {
        float master;
        float bgm;
        float se;
        GetVolume(out master, out bgm, out se);
        SetSlider(masterSlider, master);
        SetSlider(bgmSlider, bgm);
        SetSlider(seSlider, se);
        RefreshVolumeLabels(master, bgm, se);

        baseURLButton.Text = CurrentBaseURL;
        baseURLButton.SetInputDelegate(BaseURLButtonDelegate);
        clearUserLogButton.Text = TermDefinition.Instance.ClearUserLog;
        clearUserLogButton.SetInputDelegate(ClearUserLogButtonDelegate);
        backButton.Text = TermDefinition.Instance.Back;
        backButton.SetInputDelegate(BackButtonDelegate);

        // Reported last, once every slider, label and button delegate is in place.
        GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
    }

    /// <summary>
    /// 選ばれている接続先
    /// </summary>
    private static string CurrentBaseURL
    {
        get
        {
            var config = GameModel.Current.Config;
            // CurrentBaseUrlIndex selects one entry of the configured list; for example, index 1
            // of a two-entry list is the second URL.
            return config.BaseURL[config.CurrentBaseUrlIndex];
        }
    }

    private void SetSlider(EZGUI.UISlider slider, float value)
    {
        // 開始前のスライダーは defaultValue から始まる
        slider.defaultValue = value;
        slider.Value = value;
        // The delegate is attached last, so it is not yet registered while the saved value is
        // written into the slider.
        slider.SetValueChangedDelegate(VolumeChangedDelegate);
    }

    /// <summary>
    /// スライダーを動かしたら保存して SoundManager に反映する
    /// </summary>
    private void VolumeChangedDelegate(IUIObject obj)
    {
        // One delegate serves all three sliders, so any change writes all three values, and Save
        // then flushes them to storage.
        PlayerPrefsUtil.SetFloat(MasterVolumeKey, masterSlider.Value);
        PlayerPrefsUtil.SetFloat(BgmVolumeKey, bgmSlider.Value);
        PlayerPrefsUtil.SetFloat(SeVolumeKey, seSlider.Value);
        PlayerPrefs.Save();
        SoundManager.Instance.VolumeChange(masterSlider.Value, bgmSlider.Value, seSlider.Value);
        RefreshVolumeLabels(masterSlider.Value, bgmSlider.Value, seSlider.Value);
    }

    private void RefreshVolumeLabels(float master, float bgm, float se)
    {
        // Volumes from 0 to 1 are shown as rounded percentages; for example, 0.456 becomes 46.
        masterLabel.Text = TermDefinition.Instance.MasterSound + " " + Mathf.RoundToInt(master * 100);
        bgmLabel.Text = TermDefinition.Instance.BGM + " " + Mathf.RoundToInt(bgm * 100);
        seLabel.Text = TermDefinition.Instance.SE + " " + Mathf.RoundToInt(se * 100);
    }

    /// <summary>
    /// 選んだ接続先を API と Web ページの基点にする
    /// </summary>
    public void OnConfirmBaseURLButton(string baseURL)
    {
        var game = GameModel.Current;
        // The index is found by value in the configured list. ResetURLs runs after the index
        // changes, so it sees the new choice.
        game.Config.CurrentBaseUrlIndex = game.Config.BaseURL.IndexOf(baseURL);
        game.ResetURLs();
        baseURLButton.Text = baseURL;
        baseURLSelectionPopupView.Close();
    }

    private void BaseURLButtonDelegate(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // The popup gets this controller as its callback target before it opens, along with
            // the full list and the current URL.
            baseURLSelectionPopupView.Initialize(this, CurrentBaseURL);
            baseURLSelectionPopupView.Open(GameModel.Current.Config.BaseURL, CurrentBaseURL);
        }
    }

    private void ClearUserLogButtonDelegate(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.SceneChanger.Change(Constants.ClearUserLog);
        }
    }

    private void BackButtonDelegate(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.SceneChanger.Change(Constants.Title);
        }
    }
}
