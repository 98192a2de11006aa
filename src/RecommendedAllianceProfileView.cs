/*
 * Shows and edits an alliance's recommended-profile settings: the name, level, mood, experience
 * type, comment and a show/hide flag. Initialize must run first. It labels the controls from the
 * language terms, hands the event controller to the mood and experience selection views, fetches
 * the profile model once, and wires button handlers that edit that same model. RefreshView later
 * fills the labels from a server response and routes the mood and experience ids through
 * master-data lookups into the child views. The comment and show/hide edits change only the model
 * and labels. Only the Change button's accept path calls model.SetRecommendedAllianceProfile.
 */
using System;
using System.Linq;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

/// <summary>
/// オススメ同盟設定View.
/// </summary>
public class RecommendedAllianceProfileView : MonoBehaviour
{
    /// <summary>
    /// Filled with response.AllianceName in RefreshView.
    /// </summary>
    [SerializeField]
    private UILabel allianceNameLabel;

    /// <summary>
    /// Shows the level with a "LV." prefix; a level of 5 is shown as "LV.5".
    /// </summary>
    [SerializeField]
    private UILabel allianceLevelLabel;

    /// <summary>
    /// 経験種別タイトルラベル.
    /// </summary>
    [SerializeField]
    private UILabel experienceTitleLabel;

    /// <summary>
    /// 雰囲気タイトルラベル.
    /// </summary>
    [SerializeField]
    private UILabel moodTitleLabel;

    /// <summary>
    /// コメントタイトルラベル.
    /// </summary>
    [SerializeField]
    private UILabel commentTitleLabel;

    /// <summary>
    /// コメントラベル.
    /// </summary>
    [SerializeField]
    private UILabel commentLabel;
    
    /// <summary>
    /// タイトルラベル.
    /// </summary>
    [SerializeField]
    private UILabel titleLabel;
    
    /// <summary>
    /// 同盟設定ラベル.
    /// </summary>
    [SerializeField]
    private UILabel recommendedAllianceSearchSettingLabel;
    
    /// <summary>
    /// 同盟管理への戻るボタン.
    /// </summary>
    [SerializeField]
    private NGUIButton backButton;
    
    /// <summary>
    /// 変更ボタン.
    /// </summary>
    [SerializeField]
    private NGUIButton changeButton;
    
    /// <summary>
    /// コメント変更ボタン.
    /// </summary>
    [SerializeField]
    private NGUIButton commentButton;
    
    /// <summary>
    /// 情報表示トグルボタン.
    /// </summary>
    [SerializeField]
    private NGUIButton displayButton;
    
    /// <summary>
    /// 雰囲気選択View.
    /// </summary>
    [SerializeField]
    private RecommendedAllianceMoodSelectionView moodSelectionView;
    
    /// <summary>
    /// 経験種別選択View.
    /// </summary>
    [SerializeField]
    private RecommendedAllianceExperienceSelectionView experienceSelectionView;

    /// <summary>
    /// 初期化処理.
    /// </summary>
    /// <param name="eventController">オススメ同盟プロファイルイベントコントローラ.</param>>
    public void Initialize(RecommendedAllianceProfileEventController eventController)
    {
        // 端末の言語に合わせたTermをセットする.
        Terms term = TermDefinition.Instance;
        
        backButton.Text = term.Back;
        changeButton.Text = term.Change;
        commentTitleLabel.text = term.Comment;
        recommendedAllianceSearchSettingLabel.text = term.RecommendedAllianceProfile;
        titleLabel.text = term.RecommendedAllianceProfile;
        experienceTitleLabel.text = term.Experience;
        moodTitleLabel.text = term.Mood;
        commentButton.Text = term.CommentChange;
        
        // Viewを更新.
        moodSelectionView.Initialize(eventController);
        // Both selection views get the same controller this view uses, so their selections go
        // through one event path.
        experienceSelectionView.Initialize(eventController);
        
        // オススメ同盟プロファイル情報を取得.
        // 変数に格納しておく.
        RecommendedAllianceProfileModel model = eventController.GetRecommendedAllianceProfileModel();
        
        // コメント変更ボタン押し下げ時の処理.
        commentButton.SetOnClickDelegate(delegate(NGUIButton button)
        {
            // コメント入力サポートのパネルを開く, イベントのリスナーを登録.
            eventController.InputDialogPanelView.Open(InputDialogPanelView.Style.AllianceComment, 
                                                      model.Description,
                                                      delegate(string str)
            {
                // OKボタンを押したら, 変数とラベルの文字列を更新し, パネルを閉じる.
                model.Description = str;
                // model is the object fetched once above, and this closure keeps it. The edited
                // text therefore lands on the same instance the Change button later calls
                // SetRecommendedAllianceProfile on, and the label is updated to match.
                commentLabel.text = str;
                
                // The panel is closed only from the OK listener, so cancelling leaves the model
                // and the label untouched.
                eventController.InputDialogPanelView.Close();
            });
        });
              
        // 戻るボタン押し下げ時の処理.
        backButton.SetOnClickDelegate(delegate(NGUIButton button)
        {
            // The flag is written on the shared GameModel before Back() so it is already set when
            // the scene change begins.
            GameModel.Current.HtmlData.ShowAllianceManage = true;
            GameModel.Current.SceneChanger.Back();
        });

        // Toggles whether the profile is shown, but only after the player confirms in a dialog.
        displayButton.SetOnClickDelegate(delegate(NGUIButton button){

            // ダイアログメッセージの表示.
            string message = null;
            // The prompt describes the change about to happen: if the profile is shown now, the
            // "display off" message is used, otherwise the "display on" one.
            if (model.IsShow) {
                message = TermDefinition.Instance.RecommendedAllianceDisplayOffDialogMessage;
            } else {
                message = TermDefinition.Instance.RecommendedAllianceDisplayOnDialogMessage;
            }
            GameModel.Current.ShowDialog(message,
                                         new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept,
                                                                             delegate(string f)
                                                                             {
                                                                                 // Only Accept flips IsShow and rewrites the button
                                                                                 // text from the new value. Decline just closes the
                                                                                 // dialog, so the state stays as it was.
                                                                                 model.IsShow = !model.IsShow;
                                                                                 SetDisplayButton(model.IsShow);
                                                                                 GameModel.Current.CloseDialog();        
                                                                             },
                                                                              null),
                                         new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline,
                                                                             delegate(string f)
                                                                             {
                                                                                 GameModel.Current.CloseDialog();
                                                                             },
                                                                              null));
        });
        
        // 変更ボタン押し下げ時の処理.
        changeButton.SetOnClickDelegate(delegate(NGUIButton button)
        {
            // Works out the clock time at which the profile update takes effect, using the model's
            // UpdateMinute and the local time.
            DateTime date = DateTime.Now;
            int minute = date.Minute;
            int hour = date.Hour;

            string updateTime = null;
            // If the update minute has already passed this hour, the next hour is used. At 23:40
            // with UpdateMinute 30 the hour wraps through % 24 to 0, giving "0:30". At 14:20 with
            // UpdateMinute 30 the result is "14:30". An equal minute counts as not yet passed.
            if (model.UpdateMinute < minute ) {
                // 日付変更線判定
                hour = (hour + 1) % 24;
                updateTime = hour + ":" + model.UpdateMinute;
            } else {
                updateTime = hour + ":" + model.UpdateMinute;
            }

            // ダイアログメッセージの表示.
            string message = 
                string.Format(TermDefinition.Instance.RecommendedAllianceProfileChangeConfirmDialogMessage, updateTime);
            GameModel.Current.ShowDialog(message,
                                         new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept,
                                                                             delegate(string f)
                                                                             {
                                                                                 // Only the Accept button commits the edited model.
                                                                                 // Decline closes the dialog without sending
                                                                                 // anything.
                                                                                 model.SetRecommendedAllianceProfile ();
                                                                                 GameModel.Current.CloseDialog();
                                                                             },
                                                                              null),
                                         new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline,
                                                                             delegate(string f)
                                                                             {
                                                                                 GameModel.Current.CloseDialog();
                                                                             },
                                                                              null));
        });
    }

    /// <summary>
    /// Viewの各項目を更新する.
    /// </summary>
    /// <param name="response">オススメ同盟プロファイル取得Reponse.</param>
    public void RefreshView(GetRecommendedAllianceProfileResponse response)
    {
        // Overwrites every displayed field from the response. Any unsaved comment edit shown in
        // commentLabel is replaced by response.Description.
        allianceNameLabel.text = response.AllianceName;
        allianceLevelLabel.text = "LV." + response.AllianceLevel; 
        commentLabel.text = response.Description;
        
        UpdateMood(response.MoodId);
        UpdateExperience(response.ExperienceId);
        // Syncs the toggle text with the server's IsShow. The model's own IsShow is not touched
        // here.
        SetDisplayButton(response.IsShow);
    }

    /// <summary>
    ///　同盟プロファイル雰囲気変更.
    /// </summary>
    /// <param name="moodId">雰囲気ID.</param>
    public void UpdateMood(int moodId)
    {        
        // Finds the mood word row whose Id equals moodId and passes it to the mood selection view.
        // First throws InvalidOperationException if the master has no such id.
        SmallMasters master = GameModel.Current.Master.SmallMasters.Data;
        RecommendedAllianceMoodSelectionView view
        = moodSelectionView.GetComponent<RecommendedAllianceMoodSelectionView>();
        view.RefreshView(
            master.AllianceMoodWordMaster.First(x => x.Id == moodId));
    }

    /// <summary>
    /// 同盟プロファイル経験種別変更.
    /// </summary>
    /// <param name="experienceId">経験種別ID.</param>
    public void UpdateExperience(int experienceId)
    {        
        // Same lookup as UpdateMood, against the experience word master. An unknown experienceId
        // makes First throw.
        SmallMasters master = GameModel.Current.Master.SmallMasters.Data;
        RecommendedAllianceExperienceSelectionView view
        = experienceSelectionView.GetComponent<RecommendedAllianceExperienceSelectionView>();
        view.RefreshView(
            master.AllianceExperienceWordMaster.First(x => x.Id == experienceId));
    }

    /// <summary>
    /// Sets the toggle text from flg: true gives the "display on" term, false the "display off"
    /// term.
    /// </summary>
    public void SetDisplayButton(bool flg) {
        Terms terms = TermDefinition.Instance;
        if (flg) {
            displayButton.Text = terms.RecommendedAllianceProfileIsDisplayOn;
        } else {
            displayButton.Text = terms.RecommendedAllianceProfileIsDisplayOff;
        }
    }

    /// <summary>
    /// Only activates the GameObject. The labels keep whatever Initialize and RefreshView last set.
    /// </summary>
    public void Open()
    {
        Utility.SetActiveSelf(gameObject, true);
    }
}
