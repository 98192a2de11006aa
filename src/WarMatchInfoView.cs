/*
 * Fills the own and opponent match cards of the war information screen from the current war model.
 */
using UnityEngine;

using Solleren.TSS.RPC;
using Solleren.TSS.Models;

using EZGUI;

public class WarMatchInfoView : MonoBehaviour
{
    #region Inspector
    [SerializeField]
    private MatchInfoItemView ownMatchInfoItemView;
    [SerializeField]
    private MatchInfoItemView opponentMatchInfoItemView;
    #endregion

    public void Initialize(WarInformationController controller)
    {
        
    }

    public void SetParams()
    {
        var warModel = GameModel.Current.War;
        // Each alliance goes to the own card when its id equals the war group id and to the
        // opponent card otherwise, so if more than one other alliance is listed, the last one
        // listed stays shown. Both cards get the same result, which MatchInfoItemView flips for
        // the opponent.
        foreach (var allianceWarInfo in GameModel.Current.War.AllianceWarList)
        {
            if (allianceWarInfo.AllianceId == GameModel.Current.War.WarGroupId)
            {
                ownMatchInfoItemView.SetData(allianceWarInfo, warModel.WarResult);
            }
            else
            {
                opponentMatchInfoItemView.SetData(allianceWarInfo, warModel.WarResult);
            }
        }
    }

    public void Open()
    {
        Utility.SetActiveRecursively(gameObject, true);
    }

    public void Close()
    {
        Utility.SetActiveRecursively(gameObject, false);
    }
}
