/*
 * Alliance search dialog with mood and experience selections and a keyword field. Selected ids
 * live on the user model and are shown through UpdateMood/UpdateExperience, where 0 means no
 * condition. The keyword is trimmed as it is typed. On Search it is saved to the user, and the
 * callback passed to Open runs, unless the keyword is one character, in which case an error dialog
 * appears instead.
 */
using System;
using UnityEngine;
using System.Linq;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class RecommendedAllianceSearchDialogPanelView : NGUIBase
{
    [SerializeField] NGUIButton cancelButton = null;
    [SerializeField] NGUIButton excuteButton = null;
    
    [SerializeField] UILabel titleLabel = null;
    [SerializeField] UILabel moodTitleLabel = null;
    [SerializeField] UILabel experienceTitleLabel = null;
    [SerializeField] UILabel keywordSearchTitleLabel = null;

    [SerializeField] UIInputOpensAtRelease input;
    [SerializeField] UISprite inputBg;

    [SerializeField] RecommendedAllianceMoodSelectionView moodSelectionView;
    [SerializeField] RecommendedAllianceExperienceSelectionView experienceSelectionView;

    private Action excuteButtonDelegate;

    void Start()
    {
        cancelButton.SetOnClickDelegate(OnCancelButton);
        cancelButton.Text = TermDefinition.Instance.Cancel;
        excuteButton.SetOnClickDelegate(OnExcuteButton);
        excuteButton.Text = TermDefinition.Instance.Search;

        moodTitleLabel.text = TermDefinition.Instance.Mood;
        experienceTitleLabel.text = TermDefinition.Instance.Experience;
        keywordSearchTitleLabel.text = TermDefinition.Instance.KeywordSearch;
    }

    /// <summary>
    /// The event controller is handed to both selection views. The search callback is kept for
    /// OnExcuteButton.
    /// </summary>
    public void Open(RecommendedAllianceEventController eventInterface, Action excuteButtonDelegate)
    {
        NGUIRoot.Instance.RefreshEZGUIColliders();
        Utility.SetActiveSelf(gameObject, true);

        titleLabel.text = TermDefinition.Instance.SearchAlliance;
     
        input.characterLimit = 40;
        input.onReturnKey = UIInput.OnReturnKey.Submit;
        this.excuteButtonDelegate = excuteButtonDelegate;
        // Set replaces earlier onChange handlers, so reopening doesn't register onChangeDelegate
        // twice.
        EventDelegate.Set(input.onChange, onChangeDelegate);

        moodSelectionView.Initialize(eventInterface);
        experienceSelectionView.Initialize(eventInterface);
    }

    public void Close()
    {
        Utility.SetActive(gameObject, false);
        NGUIRoot.Instance.RefreshEZGUIColliders(false);
    }

    public void UpdateMood(int moodId)
    {
        var view = moodSelectionView.GetComponent<RecommendedAllianceMoodSelectionView>();
        // Id 0 isn't looked up in the master list and gets a NoCondition entry instead. Any other
        // id must exist in AllianceMoodWordMaster, or First throws.
        if (moodId == 0)
        {
            view.RefreshView(new AllianceWordMaster(0, TermDefinition.Instance.NoCondition));
            return;
        }
        var allianceMasters = GameModel.Current.Master.SmallMasters.Data;
        view.RefreshView(allianceMasters.AllianceMoodWordMaster.First(x => x.Id == moodId));
    }

    public void UpdateExperience(int experienceId)
    {
        var view = experienceSelectionView.GetComponent<RecommendedAllianceExperienceSelectionView>();
        
        // Same 0-means-NoCondition rule as UpdateMood, applied to the experience master list.
        if (experienceId == 0)
        {
            view.RefreshView(new AllianceWordMaster(0, TermDefinition.Instance.NoCondition));
            return;
        }
        var allianceMasters = GameModel.Current.Master.SmallMasters.Data;
        view.RefreshView(allianceMasters.AllianceExperienceWordMaster.First(x => x.Id == experienceId));
    }

    public void onChangeDelegate()
    {
        // スペースのみ入力で、length == 0 にならないケースがあるので、Trimしておく
        if (!string.IsNullOrEmpty(input.value))
        {
            // This also turns input that is only spaces into an empty string, which OnExcuteButton
            // then treats as no keyword.
            input.value = input.value.Trim();
        }
        UpdateInputLabelBGSize();
    }

    void OnCancelButton(NGUIButton button)
    {
        Close();
    }

    void OnExcuteButton(NGUIButton button)
    {
        //検索ワードが未入力か２文字以上の場合
        GameModel.Current.User.Keyword = !string.IsNullOrEmpty(input.value) ? input.value : null;
        // Searches when the keyword is null or at least two characters. For example, "a" shows the
        // error, while "ab" or an empty field searches.
        if (GameModel.Current.User.Keyword == null || GameModel.Current.User.Keyword.Length > 1)
        {
            excuteButtonDelegate();
        }
        //検索ワードが１文字の場合
        else
        {
            // The 2 fills the minimum-length placeholder in the message, matching the Length > 1
            // check above.
            var contents = string.Format(TermDefinition.Instance.RecommendedAllianceKeywordLengthNotEnough, 2);
            // Passing null as the second button leaves only the close button.
            GameModel.Current.ShowDialog(contents,
                                         new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, f => { GameModel.Current.CloseDialog(); }),
                                         null);
        }
    }

    // InputLabelBGサイズ更新
    private void UpdateInputLabelBGSize()
    {
        // Same sizing as the join-request dialog: the height is the label height plus one font
        // size, and the collider center is 40 minus half the label height.
        int lineHeight = input.label.fontSize;
        inputBg.height = input.label.height + lineHeight;

        BoxCollider boxCollider = input.GetComponent<BoxCollider>();
        boxCollider.size = new Vector3(boxCollider.size.x, inputBg.height, boxCollider.size.z);
        boxCollider.center = new Vector3(boxCollider.center.x, 40f - input.label.height / 2f, boxCollider.center.z);
    }
}
