/*
 * Fills one world entry of the advanced world info page with a formatted name, a description and a
 * details button label, each text behind a color markup prefix; a missing name or description
 * falls back to an empty string.
 */
using Solleren.Extensions;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using System;
using UnityEngine;

public class AdvancedWorldInfoPageItem : MonoBehaviour 
{
    [SerializeField]
    UILabel worldName;

    [SerializeField]
    UILabel description;

    [SerializeField]
    NGUIButton detailButton;

    public void Initialize(WorldSimpleInfo info, Action worldDetailButtonClicked)
    {
        var terms = TermDefinition.Instance;
        var infoName = Utility.Try(info, i => i.WorldName) ?? string.Empty;
        var infoDescription = Utility.Try(info, i => i.Description) ?? string.Empty;

        worldName.text = "[000000]" + string.Format(terms.WorldSelectionNameFormat, infoName);
        description.text = "[000000]" + infoDescription;
        detailButton.Text = terms.ConfirmDetails;

        // The click handler is attached only when an entry exists, so a null entry gets a labelled
        // button with no handler attached here.
        if (info != null)
        {
            detailButton.SetOnClickDelegate(_ =>
            {
                worldDetailButtonClicked.TryInvoke();
            });
        }
    }
}
