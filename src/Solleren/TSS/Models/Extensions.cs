/*
 * Adds lookups over a FacilityMaster's per-level entries. One finds the entry for an exact level,
 * and the other sums population across all levels up to a given one.
 */
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models
{
    public static class Extensions
    {
        /// <summary>
        /// リストから指定レベルのFacilityLevelMasterを取得します。
        /// </summary>
        /// <param name="level">レベル。</param>
        /// <returns>該当するFacilityLevelMaster。</returns>
        public static FacilityLevelMaster GetFacilityLevelMaster(this FacilityMaster master, int level)
        {
            // Returns the first entry with a matching Level, so a later duplicate level is never
            // returned. If no entry matches, the method returns null.
            foreach (var facilityLevelMaster in master.FacilityLevelMst)
            {
                if (facilityLevelMaster.Level == level)
                    return facilityLevelMaster;
            }
            return null;
        }

        /// <summary>
        /// 指定レベル以下の人口を合計して返却します。
        /// </summary>
        /// <returns>The total population.</returns>
        /// <param name="level">Level.</param>
        public static int GetTotalPopulation(this FacilityMaster master, int level)
        {
            int totalPopulation = 0;

            // Sums every entry whose Level is at or below level, in any list order. For example,
            // levels 1, 2 and 3 with populations 10, 20 and 30 give 30 for level 2. An empty list,
            // or a level below all entries, gives 0.
            foreach(var facilityLevelMaster in master.FacilityLevelMst)
            {
                if (facilityLevelMaster.Level <= level)
                    totalPopulation += facilityLevelMaster.Population;
            }

            return totalPopulation;
        }
    }
}
