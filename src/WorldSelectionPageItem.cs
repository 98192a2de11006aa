/*
 * Fills one world choice card with its name, description, button captions and a recommended
 * balloon, then wires the detail and selection buttons to the given callbacks. Null info gives an
 * empty name and description, no balloon and no detail handler, and leaves the selection button's
 * enabled state unchanged.
 */
using System;
using System.Linq;
using UnityEngine;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using Solleren.Extensions;
using DelegateExtensions = Solleren.Extensions.DelegateExtensions;

public class WorldSelectionPageItem : MonoBehaviour
{
    [SerializeField] private UILabel worldName;
    [SerializeField] private UILabel description;
    [SerializeField] private NGUIButton detailButton;
    [SerializeField] private NGUIToggleButton selectionButton;
    [SerializeField] private GameObject balloon;
    [SerializeField] private UILabel balloonLabel;
    
    public NGUIToggleButton SelectionButton
    {
        get { return selectionButton; }
    }

    public void Initialize(WorldSimpleInfo info, int? recommendedWorldId, Action selectionButtonClicked, Action worldDetailButtonClicked)
    {
        var terms = TermDefinition.Instance;
        
        var name = info.Try(i => i.WorldName) ?? string.Empty;
        var desc = info.Try(i => i.Description) ?? string.Empty;
        
        this.worldName.text = "[000000]" + string.Format(terms.WorldSelectionNameFormat, name);
        this.description.text = "[000000]" + desc;
        this.detailButton.Text = terms.ConfirmDetails;
        this.selectionButton.Text = name + terms.WorldPlayStartIn;
        this.balloonLabel.text = "[000000]" + terms.RecommendedBalloonText;
        
        // The balloon shows only when info exists and its WorldId equals recommendedWorldId; a
        // null id hides it.
        bool isRecommended = info != null && 
            recommendedWorldId.HasValue && info.WorldId == recommendedWorldId.Value;
        Utility.SetActive(balloon, isRecommended);

        if (info != null)
        {
            detailButton.SetOnClickDelegate(_ => worldDetailButtonClicked.TryInvoke());

            var worldInfo = GameModel.Current.GameWorlds.FirstOrDefault(w => w.WorldId == info.WorldId);
            
            // Selection is enabled only for a world found in GameWorlds whose RegistFlg is false.
            this.selectionButton.Button.isEnabled = worldInfo != null && !worldInfo.RegistFlg;
        }
        
        // This is wired even when info is null, so the callback can fire for an empty card.
        selectionButton.SetOnClickDelegate(_ => selectionButtonClicked.TryInvoke());
    }
}
