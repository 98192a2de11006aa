/*
 * Converts Inspector world settings into a TakingOverWorldInfo. Scalar fields are copied directly,
 * and each TakingOverWorldItemMockObject in takingOverItems becomes a TakingOverWorldItem made
 * from its name and count.
 */
using System.Collections.Generic;
using Solleren.TSS.RPC;
using UnityEngine;

namespace Solleren.TSS.MockData
{
    /// <summary>
    /// 世界攻略マップ選択時に表示する世界の情報を取得するAPIのモックデータを保持するクラス。
    /// </summary>
    [CreateAssetMenu(menuName = "MockData/World/TakingOverWorldInfo")]
    public class TakingOverWorldInfoMockObject : MockObject<TakingOverWorldInfo>
    {
        [SerializeField]
        private int worldId;
        [SerializeField]
        private string worldName = string.Empty;
        [SerializeField]
        private string userName = string.Empty;
        /// <summary>
        /// Defaults to true when the asset is created.
        /// </summary>
        [SerializeField]
        private bool registFlg = true;
        [SerializeField]
        private int cardCount;
        [SerializeField]
        private int cp;
        [SerializeField]
        private List<TakingOverWorldItemMockObject> takingOverItems;

        public override TakingOverWorldInfo ToData()
        {
            var data = new TakingOverWorldInfo
            {
                WorldId = worldId,
                WorldName = worldName,
                UserName = userName,
                RegistFlg = registFlg,
                CardCount = cardCount,
                Cp = cp
            };

            // A null list leaves TakingOverItems as TakingOverWorldInfo initializes it, while an
            // empty list produces an empty list.
            if (takingOverItems != null)
            {
                data.TakingOverItems = new List<TakingOverWorldItem>();
                foreach (var item in takingOverItems)
                {
                    // Items are added in the same order as the serialized list.
                    data.TakingOverItems.Add(new TakingOverWorldItem(item.name, item.count));
                }
            }

            return data;
        }
    }
}
