/*
 * Fills an EZGUI card detail panel from master data. Start sets the localized labels, places the
 * six element icons and connects both close buttons. SetData looks up a card by number and writes
 * its rarity icon, name and base stats, six element resistances as percentages, and its skill name
 * and level. It then passes the number and level to the detail illustration. Closing deactivates
 * the whole panel hierarchy.
 */
using System;
using Solleren.Extensions;
using EZGUI;
using UnityEngine;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class CardInfo : MonoBehaviour
{
    [SerializeField]
    private CardDetailIllust cardIllust;
    [SerializeField]
    private SimpleSprite raritySprite;
    [SerializeField]
    private SimpleSprite fireSprite;
    [SerializeField]
    private SimpleSprite waterSprite;
    [SerializeField]
    private SimpleSprite windSprite;
    [SerializeField]
    private SimpleSprite earthSprite;
    [SerializeField]
    private SimpleSprite lightSprite;
    [SerializeField]
    private SimpleSprite darkSprite;
    [SerializeField]
    private UIButton closeButton;
    [SerializeField]
    private UIButton panelCloseButton;    
    [SerializeField]
    private SpriteText nameValue;
    [SerializeField]
    private SpriteText hpLabel;
    [SerializeField]
    private SpriteText mpLabel;
    [SerializeField]
    private SpriteText attackLabel;
    [SerializeField]
    private SpriteText destroyLabel;
    [SerializeField]
    private SpriteText moveLabel;
    [SerializeField]
    private SpriteText speedLabel;
    [SerializeField]
    private SpriteText elementResistanceLabel;
    [SerializeField]
    private SpriteText skillLabel;
    [SerializeField]
    private SpriteText hpValue;
    [SerializeField]
    private SpriteText mpValue;
    [SerializeField]
    private SpriteText attackValue;
    [SerializeField]
    private SpriteText destroyValue;
    [SerializeField]
    private SpriteText moveValue;
    [SerializeField]
    private SpriteText speedValue;
    [SerializeField]
    private SpriteText fireValue;
    [SerializeField]
    private SpriteText waterValue;
    [SerializeField]
    private SpriteText windValue;
    [SerializeField]
    private SpriteText earthValue;
    [SerializeField]
    private SpriteText lightValue;
    [SerializeField]
    private SpriteText darkValue;
    [SerializeField]
    private SpriteText skillValue;
    [SerializeField]
    private SpriteText titleText;

    /// <summary>
    /// Forwards directly to the illustration component, so the panel reads and sets the same flag
    /// that CardDetailIllust uses.
    /// </summary>
    public bool UnloadCardIllustAsset
    {
        get { return cardIllust.UnloadCardIllustAsset; }
        set { cardIllust.UnloadCardIllustAsset = value; }
    }

    private void Start()
    {
        closeButton.Text = TermDefinition.Instance.Close;
        hpLabel.Text = TermDefinition.Instance.HP;
        mpLabel.Text = TermDefinition.Instance.MP;
        attackLabel.Text = TermDefinition.Instance.AttackPoint;
        destroyLabel.Text = TermDefinition.Instance.DestroyPower;
        moveLabel.Text = TermDefinition.Instance.MovePoint;
        speedLabel.Text = TermDefinition.Instance.SpeedPoint;
        elementResistanceLabel.Text = TermDefinition.Instance.Resistance;
        skillLabel.Text = TermDefinition.Instance.Skill;

        // Icon order 0 to 5 is fire, water, wind, earth, light, dark, the same indices used for
        // BaseElementResistance in SetData.
        fireSprite.SetUVs(Solleren.TSS.Constant.Constants.ElementIconUVs[0]);
        waterSprite.SetUVs(Solleren.TSS.Constant.Constants.ElementIconUVs[1]);
        windSprite.SetUVs(Solleren.TSS.Constant.Constants.ElementIconUVs[2]);
        earthSprite.SetUVs(Solleren.TSS.Constant.Constants.ElementIconUVs[3]);
        lightSprite.SetUVs(Solleren.TSS.Constant.Constants.ElementIconUVs[4]);
        darkSprite.SetUVs(Solleren.TSS.Constant.Constants.ElementIconUVs[5]);

        closeButton.SetInputDelegate(OnCloseButton);
        panelCloseButton.SetInputDelegate(OnCloseButton);
    }

    public void SetData(int cardNumber)
    {
        // Uses an empty title.
        SetData(cardNumber, string.Empty);
    }
    
    public void SetData(int cardNumber, string title)
    {
        titleText.Text = title;

        // The card number must exist in the master data, because the result is used below without
        // a null check.
        var cardMaster = GameModel.Current.Master.GetCardMaster(cardNumber);
		
        // Imageの設定
        raritySprite.SetUVs(Constants.RarityIconUVs[cardMaster.Rarity.Index()]);

        // Nameの設定
        nameValue.Text = cardMaster.CharacterName;

        // Paramの設定
        hpValue.Text = cardMaster.BaseMaxHp.ToString();
        // Every base stat is shown as a plain integer string with no formatting.
        mpValue.Text = cardMaster.BaseMaxMp.ToString();
        attackValue.Text = cardMaster.BaseAttack.ToString();
        speedValue.Text = cardMaster.BaseSpeed.ToString();
        destroyValue.Text = cardMaster.BaseDestroy.ToString();
        moveValue.Text = cardMaster.BaseMove.ToString();

        // Each resistance appears with a percent sign, for example a stored value of 25 becomes
        // "25%".
        fireValue.Text = string.Format("{0}%", cardMaster.BaseElementResistance[0]);
        waterValue.Text = string.Format("{0}%", cardMaster.BaseElementResistance[1]);
        windValue.Text = string.Format("{0}%", cardMaster.BaseElementResistance[2]);
        earthValue.Text = string.Format("{0}%", cardMaster.BaseElementResistance[3]);
        lightValue.Text = string.Format("{0}%", cardMaster.BaseElementResistance[4]);
        darkValue.Text = string.Format("{0}%", cardMaster.BaseElementResistance[5]);


        // Skillの設定
        var skillData = GameModel.Current.Master.GetSkillMaster(cardMaster.SkillId);
        // A card with no skill level is shown as Lv.1, and the illustration receives that same
        // level.
        int skillLevel = cardMaster.SkillLevel ?? 1;
        // The skill id must resolve in the master data, because skillData is read without a null
        // check.
        skillValue.Text = string.Format("{0} Lv.{1}", skillData.SkillName, skillLevel);

        // The Detail type selects the detail-view layout of the illustration for this card and
        // level.
        cardIllust.SetData(cardMaster.CardNumber, skillLevel, CardDetailIllust.IllustType.Detail);
    }
    
    /// <summary>
    /// The close button and the panel close button share this handler.
    /// </summary>
    public void OnCloseButton(ref POINTER_INFO ptr)
    {
        // Only tap events close the panel; all other pointer events are ignored.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Deactivates the panel and all of its children.
            Utility.SetActiveRecursively(gameObject, false);
        }
    }
}
