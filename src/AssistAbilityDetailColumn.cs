/*
 * Fills a skill-detail row with a name, gained experience and the level before and after, clearing
 * the inherited text fields first.
 */
using UnityEngine;

public class AssistAbilityDetailColumn : SkillDetailColumn {
	/// <summary>
	/// 固有スキルデータをセットする
	/// </summary>
	/// <param name="name">The name.</param>
	/// <param name="exp">Exp.</param>
	/// <param name="previousLv">Previous lv.</param>
	/// <param name="currentLv">Current lv.</param>
	public void SetData( string name, int exp, int previousLv, int currentLv ) {
		Reset();
		
		skillName.Text = name;
		skilleExp.Text = string.Format( TermDefinition.Instance.EXPPlus, exp );
		skillBeforeLv.Text = string.Format( TermDefinition.Instance.Lv, previousLv );
		arrow.Text = TermDefinition.Instance.DesignRightArrow;
		// The after-level gets the colour tag only when the level rose; e.g. 3 to 4 is tinted,
		// while 4 to 4 stays plain.
		if( currentLv <= previousLv ) {
			skillAfterLv.Text = string.Empty;
		} else {
			skillAfterLv.Text = "[#FF3C3C]";
		}
		skillAfterLv.Text += string.Format( TermDefinition.Instance.Lv, currentLv );
	}
}
