/*
 * Fills one row of a lot draw result list with a drawn card's illustration, name, rarity, stats,
 * abilities and status icons. SetCardData must run first: it stores the drawn card, looks up its
 * master data by card number, and every later step reads those two properties. Each stat shows
 * base or limit values, chosen by IsMaximalStatus, and is tinted red when it equals its limit.
 * Sell state lives only in the checkbox sprite name, and tapping the card flips it only while that
 * checkbox is shown.
 */
using System;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class DrawResultCardInfoListItem : MonoBehaviour
{
    public CardCharacterMaster CardMasterData { get; private set; }
    public DrawnLotCard DrawnLotCardData { get; private set; }

    /// <summary>
    /// X positions for the indemnity icon: 168 when the card is new, 216 otherwise, chosen in
    /// SetCardData.
    /// </summary>
    private const float IndemnityIconSinglePositionX = 216.0f;
    private const float IndemnityIconSecondPositionX = 168.0f;

    [SerializeField] private CardDetailIllustForNGUI cardIllust;
    [SerializeField] private UISprite rarityRank;
    [SerializeField] private UILabel cardName;

    [SerializeField] private GameObject combatPower;
    [SerializeField] private GameObject hp;
    [SerializeField] private GameObject mp;
    [SerializeField] private GameObject attack;
    [SerializeField] private GameObject agility;
    [SerializeField] private GameObject move;
    [SerializeField] private GameObject destroy;
    [SerializeField] private UITexture abilityRank;
    [SerializeField] private UILabel abilityEffect;
    [SerializeField] private UILabel abilityHeader;
    [SerializeField] private UILabel assistAbilityEffect;
    [SerializeField] private UILabel assistAbilityHeader;
    [SerializeField] private UISprite indemnityIcon;
    [SerializeField] private UILabel indemnityIconText;
    [SerializeField] private UISprite newIcon;
    [SerializeField] private UILabel newIconText;
    [SerializeField] private UISprite presentBoxIcon;
    [SerializeField] private UISprite sellCheckBox;
    [SerializeField] private NGUIButton cardButton;

    /// <summary>
    /// Has no backing field: the checkbox sprite name is the state, so a missing checkbox reads as
    /// false and ignores writes.
    /// </summary>
    public bool IsSell
    {
        get
        {
            if (sellCheckBox == null)
            {
                return false;
            }

            return sellCheckBox.spriteName == "CheckBoxChecked";
        }
        set
        {
            if (sellCheckBox != null)
            {
                if (value)
                {
                    sellCheckBox.spriteName = "CheckBoxChecked";
                }
                else
                {
                    sellCheckBox.spriteName = "CheckBoxUnchecked";
                }
            }
        }
    }

    public void SetCardData(DrawnLotCard card, LotCategory lotcategory)
    {
        DrawnLotCardData = card;
        CardMasterData = GameModel.Current.Master.GetCardMaster(card.CardNumber);

        // The skill level label stays hidden until the illustration loads and calls LoadDelegate,
        // so the delegate is registered before the data that starts the load.
        Utility.SetActiveSelf(cardIllust.skillLevelLabel.gameObject, false);
        cardIllust.SetLoadDelegate(LoadDelegate);
        cardIllust.SetDataWithSetOnceLoadDelegate(CardMasterData, CardDetailIllustForNGUI.IllustType.Detail, card.SkillLevel, false);

        // Any tap on the card goes to OnTapCardIllust, which only flips the sell flag when the
        // checkbox is visible.
        cardButton.SetOnClickDelegate(button =>
        {
            OnTapCardIllust();
        });

        cardName.text = CardMasterData.CharacterName;

        rarityRank.GetComponent<RarityIconSpriteSwitcher>().Rarity = CardMasterData.Rarity;

        int comPow, hp, mp, atk, spd;
        double mov;
        int dest;
        // With maximal status every value equals its limit, so every stat turns red; with base
        // values only stats whose base already equals the limit turn red.
        if (card.IsMaximalStatus)
        {
            comPow = CardMasterData.GetLimitCombatPower();
            hp = CardMasterData.LimitMaxHp;
            mp = CardMasterData.LimitMaxMp;
            atk = CardMasterData.LimitAttack;
            spd = CardMasterData.LimitSpeed;
            mov = CardMasterData.LimitMove;
            dest = CardMasterData.LimitDestroy;
        }
        else
        {
            comPow = CardMasterData.GetBaseCombatPower();
            hp = CardMasterData.BaseMaxHp;
            mp = CardMasterData.BaseMaxMp;
            atk = CardMasterData.BaseAttack;
            spd = CardMasterData.BaseSpeed;
            mov = CardMasterData.BaseMove;
            dest = CardMasterData.BaseDestroy;
        }

        // Combat power is compared with the computed limit power, so it follows the same red rule
        // as the plain limit fields.
        SetStatusData(combatPower, TermDefinition.Instance.CombatPower, GetColoredStatusText(comPow, CardMasterData.GetLimitCombatPower()));
        SetStatusData(this.hp, TermDefinition.Instance.HP, GetColoredStatusText(hp, CardMasterData.LimitMaxHp));
        SetStatusData(this.mp, TermDefinition.Instance.MP, GetColoredStatusText(mp, CardMasterData.LimitMaxMp));
        SetStatusData(attack, TermDefinition.Instance.AttackPoint, GetColoredStatusText(atk, CardMasterData.LimitAttack));
        SetStatusData(agility, TermDefinition.Instance.SpeedPoint, GetColoredStatusText(spd, CardMasterData.LimitSpeed));
        SetStatusData(move, TermDefinition.Instance.MovePoint, GetColoredStatusText(mov, CardMasterData.LimitMove));
        SetStatusData(destroy, TermDefinition.Instance.DestroyPower, GetColoredStatusText(dest, CardMasterData.LimitDestroy));

        SetAbilityData(card.AbilityId);
        SetAssistAbilityData();

        // The sell checkbox is only shown for Rare cards from a Lite lot; hiding it otherwise also
        // makes card taps do nothing.
        if (lotcategory == LotCategory.Lite && CardMasterData.Rarity == Rarity.Rare)
        {
            Utility.SetActiveRecursively(sellCheckBox.gameObject, true);
            sellCheckBox.GetComponentInChildren<UILabel>().text = TermDefinition.Instance.Sell;
        }
        else
        {
            Utility.SetActiveRecursively(sellCheckBox.gameObject, false);
        }

        // The icon shows only for a non-null, non-empty message, but its position is set either
        // way.
        bool showIndemnityIcon = !string.IsNullOrEmpty(DrawnLotCardData.IndemnityMessage);
        Utility.SetActiveRecursively(indemnityIcon.gameObject, showIndemnityIcon);

        // 新規が出ていなかったら、アイコンの位置を変える
        float iconX = (DrawnLotCardData.IsNew == true) ? IndemnityIconSecondPositionX : IndemnityIconSinglePositionX;
        indemnityIcon.transform.localPosition = VecUtility.SetX(indemnityIcon.transform.localPosition, iconX);
        if (showIndemnityIcon)
        {
            indemnityIconText.text = DrawnLotCardData.IndemnityMessage;
        }

        // プレゼントボタン
        Utility.SetActiveRecursively(presentBoxIcon.gameObject, DrawnLotCardData.RewardId != null);

        // 新規にアイコンが表示されている
        Utility.SetActiveRecursively(newIcon.gameObject, DrawnLotCardData.IsNew == true);
        newIconText.text = TermDefinition.Instance.New;
    }

    private void LoadDelegate()
    {
        Utility.SetActiveSelf(cardIllust.skillLevelLabel.gameObject, true);
    }

    /// <summary>
    /// Prefixes the NGUI color tag when the value equals its limit: 500 against a limit of 500
    /// gives "[FF3C3C]500", 480 gives "480".
    /// </summary>
    private string GetColoredStatusText(int status, int limitStatus)
    {
        string text = (status != limitStatus) ? string.Empty : "[FF3C3C]";
        return text + status.ToString();
    }

    /// <summary>
    /// Move values are doubles, so equality goes through Utility.NearlyEquals rather than an exact
    /// compare; the output follows the same rule as the int overload.
    /// </summary>
    private string GetColoredStatusText(double status, double limitStatus)
    {
        string text = Utility.NearlyEquals(status, limitStatus) ? "[FF3C3C]" : string.Empty;
        return text + status;
    }

    /// <summary>
    /// Checks activeSelf, so the checkbox's own active flag, set by SetCardData, decides whether a
    /// tap counts.
    /// </summary>
    private void OnTapCardIllust()
    {
        if (sellCheckBox == null || !sellCheckBox.gameObject.activeSelf)
        {
            return;
        }

        IsSell = !IsSell;
    }

    /// <summary>
    /// The target must have children named "Label" and "Value", each with a UILabel; the label gets
    /// a trailing colon.
    /// </summary>
    private void SetStatusData(GameObject target, string label, string value)
    {
        target.transform.FindChild("Label").GetComponent<UILabel>().text = label + ":";
        target.transform.FindChild("Value").GetComponent<UILabel>().text = value;
    }

    /// <summary>
    /// The header is always set, but when no ability is found the rank icon and effect text keep
    /// whatever they showed before.
    /// </summary>
    private void SetAbilityData(int abilityID)
    {
        var ability = GameModel.Current.Master.GetAbilityMaster(abilityID);

        abilityHeader.text = TermDefinition.Instance.Ability + TermDefinition.Instance.Colon;

        if (ability != null)
        {
            // Integer division pairs ranks onto icons: ranks 1 and 2 give index 0, 3 and 4 give 1,
            // 5 gives 2.
            var index = (ability.AbilityRank - 1) / 2;
            abilityRank.uvRect = Constants.AbilityRankIconUVs[index];
            abilityEffect.text = ability.AbilityName;
        }
    }

    /// <summary>
    /// A fixed assist ability shows its name with level; otherwise a non-material card whose rarity
    /// lies in the random range shows "Random", and any other card shows "Nothing".
    /// </summary>
    private void SetAssistAbilityData()
    {
        assistAbilityHeader.text = TermDefinition.Instance.AssistAbility + TermDefinition.Instance.Colon;

        var assistSettingMaster = GameModel.Current.Master.SmallMasters.Data.AssistSettingMaster;
        CardAssistAbilityMaster assistAbility;
        if (DrawnLotCardData.AssistAbilityId != null)
        {
            // When an id is present the level is read with .Value, so a drawn card with an assist
            // id must also carry a level.
            assistAbility =
                GameModel.Current.Master.GetAssistAbilityMaster(DrawnLotCardData.AssistAbilityId.Value);
            assistAbilityEffect.text =
                assistAbility.GetAssistAbilityNameWithLevel(DrawnLotCardData.AssistAbilityLevel.Value);
        }
        else if (assistSettingMaster.MinRandomAbilityRarity <= CardMasterData.Rarity &&
                 CardMasterData.Rarity <= assistSettingMaster.MaxRandomAbilityRarity && !CardMasterData.IsMaterial)
        {
            assistAbilityEffect.text = TermDefinition.Instance.Random;
        }
        else
        {
            assistAbilityEffect.text = TermDefinition.Instance.Nothing;
        }
    }
}
