/*
 * Shows one card that is being taken over as a row of labels, and opens a detail popup when the
 * card name is tapped. SetData fills the labels from a card and its master data. It also stores
 * the card and its world's character list on the name button. OnCardNameButton reads that pair
 * back on a tap and opens one of two views. Village cards go to a reusable village detail panel.
 * All other cards go to a CardDetailPanel prefab that is loaded on the first tap and destroyed
 * when its close callback runs.
 */
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Card;
using Solleren.TSS.RPC;
using UnityEngine;

public class TakeOverCardListItem : MonoBehaviour
{
    [SerializeField]
    EZGUI.SpriteText rarity;

    [SerializeField]
    EZGUI.UIButton cardNameButton;

    [SerializeField]
    EZGUI.SpriteText combatPower;

    [SerializeField]
    EZGUI.SpriteText ability;

    [SerializeField]
    EZGUI.SpriteText assist;

    [SerializeField]
    EZGUI.SpriteText skill;

    [SerializeField]
    List<EZGUI.SimpleSprite> backGrounds;

    /// <summary>
    /// Payload stored in the name button's Data by SetData and unboxed again in OnCardNameButton,
    /// so each row's tap handler knows which world and card it belongs to.
    /// </summary>
    struct SubWorldCardInfo
    {
        public List<CardCharacter> SubWorldCardCharacters;
        public CardMasterPair Pair;

        public SubWorldCardInfo(List<CardCharacter> subWorldCardCharacters, CardMasterPair pair)
        {
            SubWorldCardCharacters = subWorldCardCharacters;
            Pair = pair;
        }
    }

    /// <summary>
    /// Created on the first tap on a non-village card and destroyed by OnDetailCloseCallBack; null
    /// means the next tap must load the prefab again.
    /// </summary>
    GameObject cardDetailPanel;
    CardDetailPopupView detailPopUpView;
    /// <summary>
    /// Created lazily by ShowVillageCardDetail and reused for later taps; unlike cardDetailPanel it
    /// is never destroyed here.
    /// </summary>
    VillageCardDetailPanelController villageCardDetailPanelController;

    public EZGUI.SpriteText Rarity
    {
        get { return rarity; }
    }
    public EZGUI.UIButton CardNameButton
    {
        get { return cardNameButton; }
    }
    public EZGUI.SpriteText CombatPower
    {
        get { return combatPower; }
    }
    public EZGUI.SpriteText Ability
    {
        get { return ability; }
    }
    public List<EZGUI.SimpleSprite> BackGrounds
    {
        get
        {
            return backGrounds;
        }
    }

    /// <summary>
    /// Fills every label of the row from the card's master data and sets up the tap handler; it
    /// must run before the row can react to taps.
    /// </summary>
    public void SetData(List<CardCharacter> subWorldCardCharacter, CardMasterPair pair)
    {
        var model = GameModel.Current;
        var ability_master = model.Master.GetAbilityMaster(pair.Card.AbilityId);

        // Each label text is prefixed with the same color tag so that all rows render in one text
        // color.
        Rarity.Text = "[#24162A]" + pair.Master.RarityDisplay;
        CardNameButton.Text = pair.Master.CharacterName;
        CardNameButton.Data = new SubWorldCardInfo(subWorldCardCharacter, pair);
        CardNameButton.SetInputDelegate(OnCardNameButton);

        CombatPower.Text =
            "[#24162A]" + TermDefinition.Instance.CombatPower + "\n" +
            "[#24162A]" + pair.Card.GetCombatPower(false);
        Ability.Text = "[#24162A]" + ability_master.AbilityName;
        skill.Text = string.Empty;
        // i counts the skills already written so the newline is added after every skill except the
        // last. With two skills the text becomes "A Lv1\nB Lv3" (each part with the color tag) and
        // has no trailing newline.
        int i = 0;
        foreach (var skill in pair.Card.Skill)
        {
            i++;
            // The loop variable named skill hides the field, so the label is reached through
            // this.skill.
            this.skill.Text += "[#24162A]" +
                               model.Master.GetSkillMaster(skill.SkillId).SkillName +
                               "Lv" + skill.SkillLevel;
            this.skill.Text += (pair.Card.Skill.Count != i) ? "\n" : string.Empty;
        }

        var assist_text = string.Empty;
        var assist_info = pair.Card.AssistAbility;
        // A card without an assist ability shows the shared "nothing" term instead of a name.
        if (assist_info != null)
        {
            int assist_lv = pair.Card.AssistAbility.AssistAbilityLevel;
            CardAssistAbilityMaster assist_master = model.Master.GetAssistAbilityMaster(assist_info.AssistAbilityId);
            assist_text = assist_master.GetAssistAbilityNameWithLevel(assist_lv);
        }
        else
        {
            assist_text = TermDefinition.Instance.Nothing;
        }

        assist.Text = "[#24162A]" + assist_text;
        
    }

    /// <summary>
    /// Closes the popup and then destroys its panel; clearing the field makes the next tap
    /// instantiate a fresh panel.
    /// </summary>
    void OnDetailCloseCallBack()
    {
        detailPopUpView.ClosePopup();
        Destroy(cardDetailPanel);
        cardDetailPanel = null;
    }

    void OnCardNameButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            // ptr.targetObj is the name button, whose Data holds the SubWorldCardInfo set in
            // SetData.
            var cardInfo = (SubWorldCardInfo)((EZGUI.IEZDragDrop)ptr.targetObj).Data;
            // The shared card collection is filled with this row's world before a detail view
            // opens. The confirmation screen re-initializes it once per world, so at tap time it
            // may still hold another world's list.
            GameModel.Current.Card.Cards.Init(cardInfo.SubWorldCardCharacters);

            if (cardInfo.Pair.Master.IsVillageCard)
            {
                ShowVillageCardDetail(cardInfo.Pair);
            }
            else
            {
                if (cardDetailPanel == null)
                {
                    UnityEngine.Object obj = Resources.Load("Card/Prefabs/CardDetailPanel");
                    // The panel is placed at z = -50 so it draws in front of the list.
                    cardDetailPanel = Instantiate(obj, new Vector3(0, 0, -50), Quaternion.identity) as GameObject;
                    cardDetailPanel.name = "CardDetailPanel";
                }

                var viewStatus = new CardDetailViewStatus(CardDetailType.TakeOver);
                detailPopUpView = cardDetailPanel.GetComponent<CardDetailPopupView>();
                // The null arguments are optional callbacks that the take-over flow does not use;
                // only the close callback is supplied.
                detailPopUpView.PopupFromCardList(
                    cardInfo.Pair,
                    GameModel.Current.Card,
                    GameModel.Current.WorldMap,
                    null,
                    OnDetailCloseCallBack,
                    null,
                    viewStatus);
            }
        }
    }

    private void ShowVillageCardDetail(CardMasterPair pair)
    {
        if (villageCardDetailPanelController == null)
        {
            villageCardDetailPanelController = VillageCardDetailPanelController.Instantiate(true);
        }

        villageCardDetailPanelController.Open(pair, GameModel.Current.Card);
    }
}
