/*
 * Converts one Inspector-configured login bonus entry into a LoginBonusItem. The value -1 is the
 * "absent" marker for image and card number, and it becomes null in the result. Copy and
 * RelativeGoalDays are not written into the item; LoginBonusMockObject reads them through the
 * public properties to repeat entries and to compute GoalDays.
 */
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.RPC;
using UnityEngine;

namespace Solleren.TSS.MockData
{
    /// <summary>
    /// ログインボーナス項目のモックデータクラス
    /// </summary>
    [CreateAssetMenu(menuName = "MockData/LoginBonus/LoginBonusItem")]
    public class LoginBonusItemMockObject : MockObject<LoginBonusItem>
    {
        /// <summary>
        /// The default of -1 means no image, and ToData maps it to a null ImageId.
        /// </summary>
        [SerializeField]
        private int imageId = -1;

        [SerializeField]
        private string itemName;

        [SerializeField]
        private LoginBonusItemState itemState = LoginBonusItemState.NotReceived;

        /// <summary>
        /// The number of days added to the running goal day total kept by LoginBonusMockObject. The
        /// default of 1 places each entry one day after the previous one.
        /// </summary>
        [SerializeField]
        private int relativeGoalDays = 1;

        [SerializeField]
        private int cardNumber = -1;

        /// <summary>
        /// The number of extra duplicates LoginBonusMockObject appends after this entry; zero or
        /// less adds none.
        /// </summary>
        [SerializeField]
        private int copy = 0;

        [SerializeField]
        private int quantity = 1;

        // カードおまけ用のスキルデータリスト
        [SerializeField]
        private List<SkillMockObject> skillList;

        public override LoginBonusItem ToData()
        {
            var data = new LoginBonusItem();
            data.ItemName = itemName;
            data.ItemState = itemState;
            // Assigned again by the -1 check below, and that later assignment decides the final
            // CardNumber.
            data.CardNumber = cardNumber;
            data.Quantity = quantity;

            // A null list leaves Skills at whatever LoginBonusItem's constructor sets, while an
            // empty list yields an empty Skills list.
            if (skillList != null)
            {
                data.Skills = skillList.Select(s => s.ToData()).ToList();
            }

            // Only -1 is mapped to null; any other value, including other negatives, is passed
            // through as is.
            if (imageId == -1)
            {
                data.ImageId = null;
            }
            else
            {
                data.ImageId = imageId;
            }

            if (cardNumber == -1)
            {
                data.CardNumber = null;
            }
            else
            {
                data.CardNumber = cardNumber;
            }

            return data;
        }

        public int Copy
        {
            get
            {
                return copy;
            }
        }

        public int RelativeGoalDays
        {
            get
            {
                return relativeGoalDays;
            }
        }
    }
}
