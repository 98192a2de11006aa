/*
 * Copies title, term and report strings from an Inspector asset into a new LoginBonusReport.
 */
using System.Collections.Generic;
using Solleren.TSS.MockData;
using Solleren.TSS.RPC;
using UnityEngine;

namespace Solleren.TSS.MockData
{
    /// <summary>
    /// ログインボーナスレポートのモックデータクラス
    /// </summary>
    [CreateAssetMenu(menuName = "MockData/LoginBonus/LoginBonusReport")]
    public class LoginBonusReportMockObject : MockObject<LoginBonusReport>
    {
        [SerializeField]
        private string title;

        [SerializeField]
        private string term;

        [SerializeField]
        private List<string> reports;

        public override LoginBonusReport ToData()
        {
            var data = new LoginBonusReport();
            data.Title = title;
            data.Term = term;
            // The list is assigned by reference, so changes made to the returned Reports also
            // change this asset's serialized list.
            data.Reports = reports;

            return data;
        }
    }
}
