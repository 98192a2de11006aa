/*
 * Gives the shared guide panel the formation-effect dialog title.
 */
using UnityEngine;

public class FormationEffectDescriptionView : CommonGuidePanel
{
	protected override string GetBackgroundTitle()
	{
		return TermDefinition.Instance.FormationEffectDescriptionDialog;
	}
}
