/*
 * Builds the resource paths for a facility's material, prefab and map resource prefab by appending
 * the facility id to a fixed folder.
 */
namespace Solleren.TSS
{
    internal static class FacilityPathFormatter
    {
        public static string GetMaterialPath(int? facilityId)
        {
            // A null id concatenates as an empty string, which leaves just the folder path ending
            // in a slash.
            var path = "Facility/Materials/" + facilityId;
            return path;
        }

        public static string GetPrefabPath(int? facilityId)
        {
            var path = "Facility/Prefabs/" + facilityId;
            return path;
        }

        public static string GetMapResourcePrefabPath(int? facilityId)
        {
            var path = "Facility/Prefabs/Resource/" + facilityId;
            return path;
        }
    }
}
