/*
 * Fills the assist ability panel of a card detail with the ability name and level, the experience
 * needed for the next level, and the description. The three public SetData overloads start from a
 * card pair, a character master or a bare id and level. Each looks up the assist ability master
 * and passes it to a matching InternalSetData. Each InternalSetData clears the fields first and
 * falls back to placeholder text when no ability or master is found.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using System;
using UnityEngine;

public class AssistDetail : AbilityDetail
{
    [SerializeField]
    private SpriteText nextLevelExp; // アサストアビリティの次Level EXP

    public override void SetData(CardMasterPair pair)
    {
        var assistMaster = pair.Card.GetAssistAbilityMaster();
        var assistAbility = pair.Card.AssistAbility;

        InternalSetData(assistAbility, assistMaster);
    }

    public void SetData(CardCharacterMaster master)
    {
        var assistAbility = master.AssistAbility;
        // Stays null when the character has no assist ability, which sends InternalSetData to the
        // placeholder name.
        CardAssistAbilityMaster assistMaster = null;
        if (assistAbility != null)
        {
            assistMaster = GameModel.Current.Master.GetAssistAbilityMaster(assistAbility.AssistAbilityId);
        }

        InternalSetData(master, assistMaster);
    }

    public void SetData(int assistAbilityId, int assistAbilityLevel)
    {
        var assistMaster = GameModel.Current.Master.GetAssistAbilityMaster(assistAbilityId);
        InternalSetData(assistAbilityLevel, assistMaster);
    }

    private void SetEmptyAssistAbilityName(Rarity rarity, bool isMaterial)
    {
        var setting = GameModel.Current.Master.SmallMasters.Data.AssistSettingMaster;
        // Shows the Random term only for non-material cards whose rarity lies in the configured
        // random-ability range, inclusive at both ends; every other case shows Nothing.
        if (setting.MinRandomAbilityRarity <= rarity && rarity <= setting.MaxRandomAbilityRarity && !isMaterial)
        {
            abilityName.Text = TermDefinition.Instance.Random;
        }
        else
        {
            abilityName.Text = TermDefinition.Instance.Nothing;
        }
    }

    private void InternalSetData(CardCharacterMaster master, CardAssistAbilityMaster assistMaster)
    {
        var assistAbility = master.AssistAbility;
        Clear();
        if (assistAbility == null || assistMaster == null)
        {
            // Unlike the other overloads, the character case can say a random ability will be
            // given instead of just Nothing.
            SetEmptyAssistAbilityName(master.Rarity, master.IsMaterial);
            return;
        }
        abilityName.Text = assistMaster.GetAssistAbilityNameWithLevel(assistAbility.AssistAbilityLevel);
        nextLevelExp.Text = assistMaster.GetNextLevelExpText(assistAbility);
        comment.Text = assistMaster.GetAssistDetailText(assistAbility.AssistAbilityLevel);
    }

    private void InternalSetData(AssistAbility assistAbility, CardAssistAbilityMaster assistMaster)
    {
        Clear();
        if (assistAbility == null || assistMaster == null)
        {
            abilityName.Text = TermDefinition.Instance.Nothing;
            return;
        }
        abilityName.Text = assistMaster.GetAssistAbilityNameWithLevel(assistAbility.AssistAbilityLevel);
        nextLevelExp.Text = assistMaster.GetNextLevelExpText(assistAbility);
        comment.Text = assistMaster.GetAssistDetailText(assistAbility.AssistAbilityLevel);
    }

    private void InternalSetData(int assistAbilityLevel, CardAssistAbilityMaster assistMaster)
    {
        Clear();
        if (assistMaster == null)
        {
            abilityName.Text = TermDefinition.Instance.Nothing;
            return;
        }
        abilityName.Text = assistMaster.GetAssistAbilityNameWithLevel(assistAbilityLevel);
        // レベルと経験値は線形と仮定して1Lv前の経験値情報で補完をかけて次のLVまでの必要経験値を計算する
        var beforeOfExp = assistAbilityLevel <= 1 ? 0 : assistMaster.Exp[assistAbilityLevel - 2];
        nextLevelExp.Text = assistMaster.GetNextLevelExpText(assistAbilityLevel, beforeOfExp);
        comment.Text = assistMaster.GetAssistDetailText(assistAbilityLevel);
    }

    protected override void Clear()
    {
        // Extends the base reset with nextLevelExp, so empty results leave no stale experience
        // text.
        base.Clear();
        nextLevelExp.Text = string.Empty;
    }
}
