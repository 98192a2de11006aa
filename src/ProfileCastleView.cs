/*
 * Castle section of a profile. Initialize sets the fixed header texts and binds the castle-name
 * button to open the castle detail view. RefreshView writes the village name, total population and
 * village count from a profile response.
 */
using UnityEngine;
using Solleren.TSS.RPC;

public class ProfileCastleView : MonoBehaviour
{
    [SerializeField]
    private UILabel castleNameHeaderLabel = null;

    [SerializeField]
    private NGUIButton castleNameButton = null;

    [SerializeField]
    private UILabel populationHeaderLabel = null;

    [SerializeField]
    private UILabel populationLabel = null;

    [SerializeField]
    private UILabel territoryNumberHeaderLabel = null;

    [SerializeField]
    private UILabel territoryNumberLabel = null;

    private IProfileViewEvent eventInterface;
    
    public void Initialize(IProfileViewEvent eventInterface)
    {
        this.eventInterface = eventInterface;

        this.castleNameHeaderLabel.text = TermDefinition.Instance.CastleName;
        this.castleNameButton.SetOnClickDelegate(this.OnCastleNameButton);
        this.populationHeaderLabel.text = TermDefinition.Instance.Population;
        this.territoryNumberHeaderLabel.text = TermDefinition.Instance.TerritoryNumber;
    }

    public void RefreshView(GetUserProfileResponse profileData)
    {
        // The button's own text shows the village name, and clicking it opens the castle detail.
        this.castleNameButton.Text = profileData.VillageName;
        // The counts use ToString with no format, so 12345 shows as 12345 with no separators.
        this.populationLabel.text = profileData.UserTotalPopulation.ToString();
        this.territoryNumberLabel.text = profileData.VillageCount.ToString();
    }

    private void OnCastleNameButton(NGUIButton obj)
    {
        this.eventInterface.ShowCastleDetailView();
    }
}
