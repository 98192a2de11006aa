/*
 * Shows one skill's experience-gain row: name, EXP, previous and current level, and an arrow.
 * SetData clears every field, writes the colour tags for the enchantment state, and then appends
 * the text, so any tag sits in front of its field's text.
 */
using UnityEngine;

public class SkillDetailColumn : MonoBehaviour
{
    [SerializeField]
    protected EZGUI.SpriteText skillName;

    [SerializeField]
    protected EZGUI.SpriteText skilleExp;

    [SerializeField]
    protected EZGUI.SpriteText skillBeforeLv;

    [SerializeField]
    protected EZGUI.SpriteText skillAfterLv;

    [SerializeField]
    protected EZGUI.SpriteText arrow;

    public void SetData(string name, int exp, int previousLv, int currentLv,
		bool hasEnchantedBefore, bool hasEnchantedAfter)
    {
		// Reset is needed because the lines below append with +=. Without it, text from an earlier
		// call would pile up.
		Reset();
		if (hasEnchantedBefore)
			skillBeforeLv.Text = "[#FF3C3C]";
		if (hasEnchantedAfter)
		{
			skillName.Text = "[#FF3C3C]";
			skillAfterLv.Text = "[#FF3C3C]";
		}

		// The arrow is red only when the skill was enchanted both before and after.
		arrow.Text = (hasEnchantedBefore && hasEnchantedAfter) ? "[#FF3C3C]" : string.Empty;
		skillName.Text += name;
		skilleExp.Text += string.Format(TermDefinition.Instance.EXPPlus, exp);
		skillBeforeLv.Text += string.Format(TermDefinition.Instance.Lv, previousLv);
        arrow.Text += TermDefinition.Instance.DesignRightArrow;
		// A level rise, such as from 4 to 5, adds a red tag to the after-level. If the skill was
		// enchanted after, that field then holds two tags before its text.
		skillAfterLv.Text += currentLv > previousLv ? "[#FF3C3C]" : string.Empty;
		skillAfterLv.Text += string.Format(TermDefinition.Instance.Lv, currentLv);
    }

	public void Reset()
	{
		skillName.Text = string.Empty;
		skilleExp.Text = string.Empty;
		skillBeforeLv.Text = string.Empty;
		skillAfterLv.Text = string.Empty;
		arrow.Text = string.Empty;
	}
}
