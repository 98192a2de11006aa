/*
 * Holds Inspector-edited settings in a ScriptableObject asset that can be created from the
 * "MockData/CommonMock" menu. Each private serialized field is exposed only through a read-only
 * property, so code can read the values but only the asset can change them.
 */
using System.Collections.Generic;
using Solleren.TSS.MockData;
using UnityEngine;

namespace Solleren.TSS.MockData
{
    [CreateAssetMenu(menuName = "MockData/CommonMock")]
    public class CommonMockObject : MockObject
    {
        /// <summary>
        /// Defaults to false because no initializer is given.
        /// </summary>
        [SerializeField]
        private bool isPreOpenLimitedMode;
        public bool IsPreOpenLimitedMode {
            get {
                return isPreOpenLimitedMode;
            }
        }

        /// <summary>
        /// The property returns this same list instance, so callers who add to or remove from it
        /// change the asset's data; it may be null when nothing is assigned.
        /// </summary>
        [SerializeField]
        private List<TakingOverWorldInfoMockObject> takingOverWorldInfoList;
        public List<TakingOverWorldInfoMockObject> TakingOverWorldInfoList
        {
            get
            {
                return takingOverWorldInfoList;
            }
        }

        /// <summary>
        /// Both world flags default to true when the asset is created.
        /// </summary>
        [SerializeField]
        private bool canRegistWorldH = true;
        public bool CanRegistWorldH
        {
            get
            {
                return canRegistWorldH;
            }
        }

        [SerializeField]
        private bool canRegistWorldM = true;
        public bool CanRegistWorldM
        {
            get
            {
                return canRegistWorldM;
            }
        }

        /// <summary>
        /// Defaults to 30; the unit is whatever the code reading TowerStaminaRecoveryDuration
        /// applies.
        /// </summary>
        [SerializeField]
        private int towerStaminaRecoveryDuration = 30;
        public int TowerStaminaRecoveryDuration
        {
            get
            {
                return towerStaminaRecoveryDuration;
            }
        }

        /// <summary>
        /// Defaults to 5 when the asset is created.
        /// </summary>
        [SerializeField]
        private int towerStaminaMax = 5;
        public int TowerStaminaMax
        {
            get
            {
                return towerStaminaMax;
            }
        }
    }
}
