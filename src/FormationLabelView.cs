/*
 * Sets a formation position label's text and its background colour from the position type. Each
 * colour can be set in the inspector and is grey by default. Any type other than the three handled
 * leaves the label and colour unchanged.
 */
using UnityEngine;
using EZGUI;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.Extensions;
using Solleren.SocialLib.Services;

public class FormationLabelView : MonoBehaviour
{
    [SerializeField]
    private SpriteText formationLabel;

    [SerializeField]
    private SimpleSprite background;

    [SerializeField]
    private Color AdvancedColor = Color.grey;

    [SerializeField]
    private Color MiddleColor = Color.grey;

    [SerializeField]
    private Color RearColor = Color.grey;

    public void SetParams(DuelModel.FormationPositionType type)
    {
        switch(type)
        {
        case DuelModel.FormationPositionType.AdvancedGuard:
            formationLabel.Text = TermDefinition.Instance.AdvancedGuard;
            background.SetColor(AdvancedColor);
            break;
        case DuelModel.FormationPositionType.MiddleGuard:
            formationLabel.Text = TermDefinition.Instance.MiddleGuard;
            background.SetColor(MiddleColor);
            break;
        case DuelModel.FormationPositionType.RearGuard:
            formationLabel.Text = TermDefinition.Instance.RearGuard;
            background.SetColor(RearColor);
            break;
        }
    }
}
