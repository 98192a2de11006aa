/*
 * Adds enchant name and comment labels to the skill panel and switches between a short and a tall
 * background depending on whether those labels display anything. Every clear (SetEmptyParams) and
 * every enchant update (SetEnchantData) ends in AdjustLayout, which reads the labels' displayed
 * text and calls one of two virtual layout methods. Those methods resize the background and
 * reposition the button and enchant labels from one serialized base Y. The button is shown and
 * hidden by activating its GameObject.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using UnityEngine;
using Term = Solleren.TSS.Models.Terms;

public class SkillDetailListItem : SkillDetail
{
    public const float BackgroundHeightWithoutEnchant = 71.0f;
    public const float BackgroundHeightWithEnchant = 84.0f;
    /// <summary>
    /// Equals BackgroundHeightWithEnchant minus BackgroundHeightWithoutEnchant (84 − 71 = 13).
    /// Changing one height without the others throws the background offset off.
    /// </summary>
    public const float DifferenceBackgroundHeight = 13.0f;

    [SerializeField]
    private SpriteText enchantName;

    [SerializeField]
    private SpriteText enchantComment;

    [SerializeField]
    private float backgroundYWithoutEnchant;

    private Color buttonDefaultColor = Color.white;

    protected float BackgroundYWithoutEnchant
    {
        get
        {
            return this.backgroundYWithoutEnchant;
        }
    }

    protected float BackgroundYWithEnchant
    {
        get
        {
            // Moves the taller background down by half the extra height. For example, a base Y of
            // 0 gives −6.5.
            return this.backgroundYWithoutEnchant - DifferenceBackgroundHeight / 2;
        }
    }

    protected float EnchantTextPositionY
    {
        get
        {
            // Enchant labels sit a fixed 32 units below the base Y. For example, a base Y of 0
            // puts them at −32.
            return this.backgroundYWithoutEnchant - 32;
        }
    }

    /// <summary>
    /// Hides by deactivating the GameObject instead of calling Hide. Showing also resets the button
    /// to white, so a colour set elsewhere does not carry over to the next skill.
    /// </summary>
    public override void SetButtonHide(bool hidesButton)
    {
        if (hidesButton)
        {
            this.button.gameObject.SetActiveSelf(false);
        }
        else
        {
            this.button.SetColor(this.buttonDefaultColor);
            this.button.gameObject.SetActiveSelf(true);
        }
    }


    public override void SetData(CardModelBase cardModel, int index, CardMasterPair pair)
    {
        // Base SetData runs first: its cleared labels and resulting layout are in place before the
        // enchant text is written. Out-of-range indexes stop there, with the no-enchant layout
        // already applied.
        base.SetData(cardModel, index, pair);

        if (index < pair.Card.Skill.Count)
        {
            string enchantText = string.Empty;
            string enchantDetailText = string.Empty;

            Skill skill = pair.Card.Skill[index];
            if (skill.HasEnchanted())
            {
                SkillEnchantMaster master = skill.GetSkillEnchantMaster();
                var level = skill.EnchantLevel;
                enchantText = master.NameWithLevel(level);
                enchantDetailText = master.Comment(level);
            }

            // Called even for a skill without an enchant, with empty strings, so the layout is
            // recalculated for every slot.
            SetEnchantData(enchantText, enchantDetailText);
        }
    }

    /// <summary>
    /// Both labels get a colour tag prefix, even when the text is empty. The layout is then chosen
    /// from what the labels display, not from the arguments.
    /// </summary>
    public void SetEnchantData(string enchantNameText, string enchantCommentText)
    {
        if (this.enchantName != null)
        {
            this.enchantName.Text = "[#FF3C3C]" + enchantNameText;
        }
        if (this.enchantComment != null)
        {
            this.enchantComment.Text = "[#FF3C3C]" + enchantCommentText;
        }

        AdjustLayout();
    }


    private void AdjustLayout()
    {
        // The no-enchant layout applies only when both enchant labels are missing or show nothing;
        // either label with visible text selects the enchant layout.
        if ((this.enchantName == null || string.IsNullOrEmpty(this.enchantName.DisplayString))
            && (this.enchantComment == null || string.IsNullOrEmpty(this.enchantComment.DisplayString)))
        {
            AdjustLayoutWithoutEnchant();
        }
        else
        {
            AdjustLayoutWithEnchant();
        }
    }

    /// <summary>
    /// Besides shrinking the background, this parks the enchant labels at the base Y and
    /// deactivates them.
    /// </summary>
    protected virtual void AdjustLayoutWithoutEnchant()
    {
        // ベース位置と余白分大きさを調整
        this.background.SetSize(this.background.width, BackgroundHeightWithoutEnchant);
        // The button shares the background's Y, so it stays aligned with the resized background.
        var backGroundTransform = this.background.transform;
        backGroundTransform.localPosition = backGroundTransform.localPosition.SetY(this.BackgroundYWithoutEnchant);

        if (this.button != null)
        {
            var buttonTransform = this.button.transform;
            buttonTransform.localPosition = buttonTransform.localPosition.SetY(this.BackgroundYWithoutEnchant);
        }

        // 魔法スロットに名前と詳細を配置
        if (this.enchantName != null)
        {
            var effectNameTransform = this.enchantName.transform;
            effectNameTransform.localPosition = effectNameTransform.localPosition.SetY(this.BackgroundYWithoutEnchant);
            this.enchantName.gameObject.SetActiveSelf(false);
        }

        if (this.enchantComment != null)
        {
            var effectTransform = this.enchantComment.transform;
            effectTransform.localPosition = effectTransform.localPosition.SetY(this.BackgroundYWithoutEnchant);
            this.enchantComment.gameObject.SetActiveSelf(false);
        }
    }

    /// <summary>
    /// Mirrors the no-enchant layout at the lower background Y. Both enchant labels are moved to
    /// EnchantTextPositionY and reactivated. Unlike the no-enchant path, these labels are used
    /// without a null check.
    /// </summary>
    protected virtual void AdjustLayoutWithEnchant()
    {
        // ベース位置と余白分大きさを調整
        this.background.SetSize(this.background.width, BackgroundHeightWithEnchant);
        var backGroundTransform = this.background.transform;
        backGroundTransform.localPosition = backGroundTransform.localPosition.SetY(this.BackgroundYWithEnchant);

        if (this.button != null)
        {
            var buttonTransform = this.button.transform;
            buttonTransform.localPosition = buttonTransform.localPosition.SetY(this.BackgroundYWithEnchant);
        }

        // 魔法スロットに名前と詳細を配置
        var enchantNameTransform = this.enchantName.transform;
        enchantNameTransform.localPosition = enchantNameTransform.localPosition.SetY(this.EnchantTextPositionY);
        this.enchantName.gameObject.SetActiveSelf(true);

        var enchantCommentTransform = this.enchantComment.transform;
        enchantCommentTransform.localPosition = enchantCommentTransform.localPosition.SetY(this.EnchantTextPositionY);
        this.enchantComment.gameObject.SetActiveSelf(true);
    }

    /// <summary>
    /// After the base blanks every label, AdjustLayout sees empty enchant labels and selects the
    /// no-enchant layout.
    /// </summary>
    protected override void SetEmptyParams()
    {
        base.SetEmptyParams();
        AdjustLayout();
    }
}
