/*
 * Builds a GetLoginBonusListResponse whose bonuses are chosen and ordered by index.
 * loginBonusOrder holds positions into loginBonusList, and each referenced asset is converted with
 * its own ToData.
 */
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.RPC;
using UnityEngine;

namespace Solleren.TSS.MockData
{
    /// <summary>
    /// ログインボーナスリストのモックデータクラス
    /// </summary>
    [CreateAssetMenu(menuName = "MockData/LoginBonus/LoginBonusList")]
    public class LoginBonusListMockObject : MockObject<GetLoginBonusListResponse>
    {
        [SerializeField]
        private string updateDt;

        /// <summary>
        /// For example, [2, 0] yields the third bonus and then the first. An index can repeat to
        /// include a bonus twice. An index outside loginBonusList throws, and a null list throws
        /// when Select runs.
        /// </summary>
        [SerializeField]
        private List<int> loginBonusOrder;

        [SerializeField]
        private List<LoginBonusMockObject> loginBonusList;

        public override GetLoginBonusListResponse ToData()
        {
            var data = new GetLoginBonusListResponse();
            data.LoginBonusList = loginBonusOrder.Select(order =>
            {
                return loginBonusList[order].ToData();
            }).ToList();
            data.UpdateDt = updateDt;

            return data;
        }
    }
}
