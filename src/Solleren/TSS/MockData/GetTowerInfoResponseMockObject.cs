/*
 * Builds a GetTowerInfoResponse from Inspector-set values. ToData pairs the two parallel lists
 * into TowerClearedLevel entries. It turns a relative second count into an absolute time string
 * based on the current game clock, so the result depends on when it is called.
 */
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.RPC;

namespace Solleren.TSS.MockData
{
    [CreateAssetMenu(menuName = "MockData/Tower/GetTowerInfoResponse")]
    public class GetTowerInfoResponseMockObject : MockObject<GetTowerInfoResponse>
    {
        /// <summary>
        /// Indexed together with clearedLevelList, so entry i of both lists describes one tower.
        /// </summary>
        [SerializeField]
        private List<int> towerIdList;

        [SerializeField]
        private List<int> clearedLevelList;

        [SerializeField]
        private int startRecoveredStamina;

        /// <summary>
        /// An offset in seconds from GameModel.Current.Now, not an absolute time. For example, 60
        /// yields a time one minute after the call, and a negative value yields a time in the past.
        /// </summary>
        [SerializeField]
        private int startRecoveredTime;

        public override GetTowerInfoResponse ToData()
        {
            var data = new GetTowerInfoResponse();
            data.TowerClearedLevel = new List<TowerClearedLevel>();
            // The loop runs over towerIdList's count, so a shorter clearedLevelList throws
            // ArgumentOutOfRangeException, while extra cleared levels are ignored.
            for (var i = 0; i < towerIdList.Count; ++i)
            {
                var tcl = new TowerClearedLevel();
                tcl.TowerId = towerIdList[i];
                tcl.ClearedLevel = clearedLevelList[i];
                data.TowerClearedLevel.Add(tcl);
            }
            data.StartRecoveredStamina = startRecoveredStamina;

            var strTime = Models.GameModel.Current.Now.AddSeconds(startRecoveredTime);
            // The time is formatted with its default ToString, so the text follows that type's
            // default format.
            data.StartRecoveredTime = strTime.ToString();

            return data;
        }
    }
}
