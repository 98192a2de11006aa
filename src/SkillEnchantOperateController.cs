/*
 * Handles removing a skill's enchant from the skill detail screen. Initialize stores the card
 * model and a deletion callback, then gives the view a delete action and a help action. The delete
 * action runs a confirmation dialog, the server call, a completion dialog and closing the view, in
 * that order. It is replaced by an explanatory dialog when the skill level does not allow removal.
 * On success, DeleteEnchant writes the returned skill into the card model before notifying the
 * callback.
 */
using Solleren.IteratorTasks;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;
using System;
using UnityEngine;
using Term = Solleren.TSS.Models.Terms;

/// <summary>
/// スキル詳細画面用のコントローラ
/// </summary>
class SkillEnchantOperateController : MonoBehaviour
{
    [SerializeField]
    private SkillEnchantOperateView view;

    private CardModelBase cardModel;
    private Action<Skill> onEnchantDeleted;

    /// <summary>
    /// 初期化
    /// </summary>
    public void Initialize(
        CardModelBase cardModel,
        int index,
        CardMasterPair pair,
        Skill selectedSkill,
        Action<Skill> onEnchantDeleted)
    {
        // Stored for DeleteEnchant, which runs later from a dialog callback and finds the card
        // through this model.
        this.cardModel = cardModel;
        this.onEnchantDeleted = onEnchantDeleted;

        CardCharacter card = pair.Card;

        // Assumes index is within the card's skill list and that the skill has an enchant master,
        // since its name is needed for the dialogs.
        Skill skill = card.Skill[index];
        SkillEnchantMaster enchantMaster = skill.GetSkillEnchantMaster();

        view.SetDetail(
            cardModel,
            index,
            pair,
            selectedSkill,
            GetDeleteButtonAction(
                card.CardId,
                skill.SkillId,
                skill.SkillLevel,
                enchantMaster.NameWithLevel(skill.EnchantLevel)),
            OpenHelp);
    }

    /// <summary>
    /// 魔法をリセット
    /// </summary>
    public Action GetDeleteButtonAction(int cardId, int skillId, int skillLevel, string enchantName)
    {
        // For example, a skill at level 11 gets the default-level dialog, and so does a skill at
        // DefaultSkillMaxLevel + 1. A skill at SecondSkillMaxLevel + 1 gets the second-level
        // dialog; any other level gets the deletion flow.
        const int unableToEnchantLevel = 12;
        Term term = TermDefinition.Instance;

        // Built before the level checks, but only returned when no dialog applies. Failed requests
        // end silently here; on success the completion dialog shows the returned skill's name and
        // level, and closing it closes the view.
        Action act = () => this.view.ConfirmEnchantDeletion(
            enchantName,
            () => DeleteEnchant(cardId, skillId).OnComplete(
                t =>
                {
                    if (t.Error != null)
                    {
                        return;
                    }

                    Skill skill = t.Result.Skill;

                    this.view.OpenDeletionHasCompletedDialog(
                        string.Format(term.SkillText, skill.GetSkillMaster().SkillName, skill.SkillLevel),
                        enchantName,
                        () => this.view.Close());
                }));

        // 魔法解除できるスロットレベルに達していない場合
        if (skillLevel < unableToEnchantLevel
            || skillLevel == GameModel.Current.Master.SmallMasters.Data.DefaultSkillMaxLevel + 1)
        {
            // A method group converted to Action, so the button opens the dialog directly without
            // confirmation.
            return this.view.OpenInsufficientDefaultEnchantLevelDialog;
        }
        else if (skillLevel == GameModel.Current.Master.SmallMasters.Data.SecondSkillMaxLevel + 1)
        {
            return this.view.OpenInsufficientSecondEnchantLevelDialog;
        }

        return act;
    }

    private Task<DeleteSkillEnchantResponse> DeleteEnchant(int cardId, int skillId)
    {
        // The indicator starts before the request, and EndIndicator runs on both success and
        // error.
        GameModel.Current.IndicatorController.BeginIndicator();

        var task = GameModel.Current.Api.DeleteSkillEnchantAsync(skillId, cardId)
            .OnComplete(t =>
            {
                GameModel.Current.IndicatorController.EndIndicator();

                if (t.Error != null)
                {
                    return;
                }

                CardCharacter card = cardModel.Cards.GetById(cardId);
                // The skill is located by SkillId in the cached card, then replaced with the
                // server's copy so the model matches the server state.
                int cardPosition = card.Skill.FindIndex(s => s.SkillId == t.Result.Skill.SkillId);

                card.Skill[cardPosition] = t.Result.Skill;

                if (this.onEnchantDeleted != null)
                {
                    this.onEnchantDeleted(t.Result.Skill);
                }
            });

        // The task is both started here and returned, so callers attach more completion handlers
        // to the same running task.
        GameModel.Current.StartTask(task);
        return task;
    }

    /// <summary>
    /// Webビュー起動
    /// </summary>
    public void OpenHelp()
    {
        // The help page URL combines the base URL, the user's TssID and a fixed page query. It is
        // stored on GameModel before the scene change so the Help scene can read it.
        GameModel.Current.TargetHelpURL = GameModel.Current.HtmlBaseURL + "/help/detail.php?TSSID=" + GameModel.Current.User.TssID + "&cid=4&page_name=card12";
        GameModel.Current.SceneChanger.Change("Help");
    }

    public void Open()
    {
        this.view.Open();
    }

    public void Close()
    {
        this.view.Close();
    }
}
