/*
 * Shows the village card slot: card image, skill name and level, the set condition, and either the
 * effect end date or the remaining time. Initialize must be called first. It fills the texts,
 * reads the VillageCard model, wires the change and display toggle buttons, and starts the
 * once-a-second CountDown coroutine. Each tick calls UpdateEffectEndDate, which stops the
 * countdown and asks the model to synchronize once the end time has passed.
 */
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using System.Collections;
using UnityEngine;

/// <summary>
/// 城スキル表示エリアを管理するクラスです。
/// </summary>
public class VillageSkillInfoView : EventDrivenBehavior
{
    /// <summary>
    /// 村発動スキルテキスト
    /// </summary>
    [SerializeField]
    private SpriteText villageCardText;
    /// <summary>
    /// 効果終了テキスト
    /// </summary>
    [SerializeField]
    private SpriteText effectEndDateText;
    /// <summary>
    /// 発動スキルテキスト
    /// </summary>
    [SerializeField]
    private SpriteText skillTitleText;
    /// <summary>
    /// 発動スキル名テキスト
    /// </summary>
    [SerializeField]
    private SpriteText skillNameText;
    [SerializeField]
    private SpriteText cardSetConditionText;
    [SerializeField]
    private CardImageIconView cardImageIcon;
    /// <summary>
    /// カード設定ボタン
    /// </summary>
    [SerializeField]
    private CommonUIButton cardSetButton;
    /// <summary>
    /// 時間表示切替ボタン
    /// </summary>
    [SerializeField]
    private CommonUIButton displayChangeButton;
    /// <summary>
    /// 完了時刻
    /// </summary>
    [SerializeField]
    private ResourceTimeView completionTime;

    /// <summary>
    /// False shows the absolute end date and true shows the remaining time. The display toggle
    /// button flips it.
    /// </summary>
    private bool isDisplayRestEffectTime = false;
    /// <summary>
    /// Set to make the next UpdateEffectEndDate write the end date, which is otherwise not
    /// rewritten every tick.
    /// </summary>
    private bool displayRestEffectTimeChanged;
    private VillageCardModel villageCardModel;

    public void Initialize()
    {
        Terms term = TermDefinition.Instance;

        villageCardText.Text = term.VillageCard;
        effectEndDateText.Text = term.EffectEndDate;
        skillTitleText.Text = term.EffectualSkill;
        skillNameText.Text = "[#008DE6]" + term.Nothing;
        cardSetConditionText.Text = GetSetEnableString();

        villageCardModel = GameModel.Current.VillageCard;
        UpdateCardInfo();

        cardSetButton.Text = term.Change;
        cardSetButton.SetInputDelegate((ref POINTER_INFO ptr) =>
        {
            if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
            {
                // When a card is already set, a warning dialog guards the move to the deck screen.
                // When none is set, the change goes straight there.
                if (villageCardModel.VillageCardId != null)
                {
                    GameModel.Current.ShowDialog(term.VillageCardChangeWarning,
                        new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Change, s =>
                        {
                            GameModel.Current.SceneChanger.Change("VillageDeck");
                            GameModel.Current.CloseDialog();
                        }, null),
                        new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Back, s =>
                        {
                            GameModel.Current.CloseDialog();
                        }, null));
                }
                else
                {
                    GameModel.Current.SceneChanger.Change("VillageDeck");
                }
            }
        });

        displayChangeButton.Text = term.SwitchQueueButtonText;
        displayChangeButton.SetInputDelegate((ref POINTER_INFO ptr) =>
        {
            bool dummy = true;
            if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
            {
                // XOR with true flips the flag on each tap. The update then redraws at once
                // instead of waiting for the next tick.
                isDisplayRestEffectTime = isDisplayRestEffectTime ^ dummy;
                displayRestEffectTimeChanged = true;
                UpdateEffectEndDate(villageCardModel.EffectEndDate);
            }
        });

        // Started by name so that StopCoroutine with the same string can stop it. Stopping first
        // keeps a second Initialize from running two countdowns.
        StopCoroutine("CountDown");
        StartCoroutine("CountDown");
    }

    private string GetSetEnableString()
    {
        Village village = (Village)GameModel.Current.WorldMap.Village.CurrentVillage;
        // Only the first facility with id 200 or 201 counts. With neither present, the condition
        // text is empty.
        foreach (Facility facility in village.Facility)
        {
            if (facility.FacilityId == 200 || facility.FacilityId == 201)
            {
                //{0}以下(SuperRare) {1}(天守施設x以下かつ拠点施設x以下)
                string noSkill = "[#FF3C3C]";
                if (facility.FacilityId == 200)//天守
                {
                    noSkill += TermDefinition.Instance.Castle;
                }
                else
                {
                    noSkill += TermDefinition.Instance.TerritoryBase;
                }
                // Facility level sets the limit. Level 3 gives 5 with SuperRare, level 7 gives 10
                // with UltraRare, and level 12 gives 15 with GeruRare. Level 15 or more switches
                // to the second message, which also drops the facility name.
                if (facility.FacilityLevel < 5)
                {
                    noSkill += string.Format(TermDefinition.Instance.VillageSetConditionMessage1,
                        5, TermDefinition.Instance.RaritySuperRare);
                }
                else if (facility.FacilityLevel < 10)
                {
                    noSkill += string.Format(TermDefinition.Instance.VillageSetConditionMessage1,
                        10, TermDefinition.Instance.RarityUltraRare);
                }
                else if (facility.FacilityLevel < 15)
                {
                    noSkill += string.Format(TermDefinition.Instance.VillageSetConditionMessage1,
                        15, TermDefinition.Instance.RarityGeruRare);
                }
                else
                {
                    noSkill = "[#FF3C3C]" + string.Format(TermDefinition.Instance.VillageSetConditionMessage2,
                        TermDefinition.Instance.RaritySuperRare, TermDefinition.Instance.RarityGeruRare);
                }


                return noSkill;
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// カード画像およびスキル名の更新
    /// </summary>
    private void UpdateCardInfo()
    {
        int? cardId = villageCardModel.VillageCardId;
        string effectEndDateString = villageCardModel.EffectEndDate;
        if (cardId != null)
        {
            CardMasterPair cardAndMaster = GameModel.Current.Card.Cards.GetCardAndMaster(cardId.Value);
            cardImageIcon.SetImage(cardAndMaster.Master.CharacterId);

            // Only the first skill of the card is shown.
            Skill skill = cardAndMaster.Card.Skill[0];
            SkillMaster skillMaster = skill.GetSkillMaster();
            skillNameText.Text = "[#008DE6]" + skillMaster.SkillName +
                " Lv." + skill.SkillLevel;
        }
        else
        {
            cardImageIcon.HideImageIcon();
            skillNameText.Text = "[#008DE6]" + TermDefinition.Instance.Nothing;
            completionTime.SetData("[#24162A]--:--:--  ");
        }


        // Forcing the flag makes end-date mode rewrite the completion time for the current card.
        displayRestEffectTimeChanged = true;
        UpdateEffectEndDate(effectEndDateString);
    }

    private IEnumerator CountDown()
    {
        while (true)
        {
            UpdateEffectEndDate(villageCardModel.EffectEndDate);
            yield return new WaitForSeconds(1);
        }
    }

    /// <summary>
    /// 完了時刻残り時間の更新
    /// </summary>
    private void UpdateEffectEndDate(string effectEndDateString)
    {
        Terms term = TermDefinition.Instance;

        //もし、スキル効果の終了日時を指定しているのに、設定が切れていれば、処理を止めて、サーバで通信する
        if (effectEndDateString != null &&
            Utility.RemainingTimeIsZero(effectEndDateString, GameModel.Current.Now))
        {
            // Once the end time is reached, the countdown stops and the local string is nulled, so
            // the placeholders below are shown while Synchronize refreshes the model.
            StopCoroutine("CountDown");
            ///更新を止める
            effectEndDateString = null;
            //スキルを終了する通知を行うように、サーバに通信処理リロードを行う
            GameModel.Current.Synchronize();
        }

        // Remaining-time mode rewrites the text on every call, which makes the countdown tick.
        // End-date mode writes only when the flag was set, since the end date does not change
        // between ticks.
        if (isDisplayRestEffectTime)
        {
            effectEndDateText.Text = term.RestEffectTime;
            if (effectEndDateString != null)
            {
                completionTime.SetData("[#24162A]" +
                    Utility.GetRemainingTimeString(effectEndDateString, GameModel.Current.Now));

            }
            else
            {
                completionTime.SetData("[#24162A]--:--:--  ");
            }
        }
        else
        {
            effectEndDateText.Text = term.EffectEndDate;
            if (displayRestEffectTimeChanged)
            {
                if (effectEndDateString != null)
                {
                    completionTime.SetData("[#24162A]" +
                        Utility.GetCompletionTimeString(GameModel.Current.Now,
                        Utility.GetRemainingTime(effectEndDateString, GameModel.Current.Now)));
                }
                else
                {
                    completionTime.SetData("[#24162A]--/-- --:--:--  ");

                }
            }
        }
        // Cleared after every call, so the end date is written once per card update or toggle.
        displayRestEffectTimeChanged = false;
    }

}
