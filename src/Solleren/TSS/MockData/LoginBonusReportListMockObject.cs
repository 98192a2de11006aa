/*
 * Builds a GetLoginBonusReportListResponse by calling ToData on each LoginBonusReportMockObject in
 * list order. A null list throws, and a null entry throws when its ToData is called.
 */
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.MockData;
using Solleren.TSS.RPC;
using UnityEngine;

namespace Solleren.TSS.MockData
{
    /// <summary>
    /// ログインボーナスレポートリストのモックデータクラス
    /// </summary>
    [CreateAssetMenu(menuName = "MockData/LoginBonus/LoginBonusReportList")]
    public class LoginBonusReportListMockObject : MockObject<GetLoginBonusReportListResponse>
    {
        [SerializeField]
        private List<LoginBonusReportMockObject> loginBonusReportList;

        public override GetLoginBonusReportListResponse ToData()
        {
            var data = new GetLoginBonusReportListResponse();
            data.LoginBonusReportList = loginBonusReportList.Select(o =>
            {
                return o.ToData();
            }).ToList();

            return data;
        }
    }
}
