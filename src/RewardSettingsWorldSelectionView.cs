/*
 * Shows the selected reward world's name and forwards taps on the world select button to the
 * controller given to Initialize, which must be called before the button is tapped.
 */
using UnityEngine;

using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class RewardSettingsWorldSelectionView : MonoBehaviour
{
    [SerializeField]
    private UILabel selectedWorldNameLabel;
    [SerializeField]
    private NGUIButton worldSelectButton;
    
    private RewardSettingsEventController eventController;
    
    public void Initialize(RewardSettingsEventController controller)
    {
        eventController = controller;
        worldSelectButton.SetOnClickDelegate(OnWorldSelectionButton);
    }
    
    /// <summary>
    /// Only the label text changes; the controller is untouched.
    /// </summary>
    public void RefreshView(ReceiveRewardWorldInfo worldInfo)
    {
        selectedWorldNameLabel.text = worldInfo.WorldName;
    }
    
    private void OnWorldSelectionButton(NGUIButton button)
    {
        eventController.ShowWorldSelectionView();
    }
}
