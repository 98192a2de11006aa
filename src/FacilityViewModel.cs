/*
 * Offers static lookups on the current village's facilities and the facility queue, keyed by panel
 * id. GetFacilityId returns 0 and GetFacilityLevel returns "0" when a panel has no facility.
 * IsBuildingOrDestroying expects a facility on the panel, and IsMaterial expects a facility master
 * for the id.
 */
using System.Linq;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class FacilityViewModel {
    public static Facility GetFacility(int panelId) {
        var village = GameModel.Current.WorldMap.Village.CurrentVillage;
        return village.GetFacility(panelId);
    }

	public static int GetFacilityId(int panelId) {
        Facility facility = GetFacility(panelId);
        return facility == null ? 0 : facility.FacilityId;
    }

    public static string GetFacilityLevel(int panelId) {
        Facility facility = GetFacility(panelId);
        return facility == null ? "0" : facility.FacilityLevel.ToString();
    }

    /// <summary>
    /// Only the two bed facility ids count as home facilities.
    /// </summary>
    public static bool IsHomeFacility(int facilityId) {
        return facilityId == (int)FacilityMaster.FacilityIds.FACILITY_BED
            || facilityId == (int)FacilityMaster.FacilityIds.FACILITY_BEDWARES;
    }

    public static bool IsMaterial(int facilityId)
    {
        var fm = GameModel.Current.Master.GetFacilityMaster(facilityId);
        return fm.IsMaterial;
    }

    public static bool IsBuildingOrDestroying(int panelId) {
        Facility facility = GetFacility(panelId);
        return facility.IsBuilding || facility.IsRebuilding || facility.IsDestroying;
    }

    /// <summary>
    /// Returns the entry with the highest QueueId for this panel in the current village, or null
    /// when there is none.
    /// </summary>
    public static QueueFacility GetLastFacilityQueue(int panelId)
    {
        var queue = GameModel.Current.City.FacilityQueue
            .Where(x => x.VillageId == GameModel.Current.WorldMap.Village.CurrentVillageId && x.PanelId == panelId)
            .OrderBy(x => x.QueueId)
            .LastOrDefault();

        return queue;
    }
}
