/*
 * Expands an Inspector list of login bonus entries into a LoginBonus, assigning each item a
 * cumulative GoalDays and repeating entries by their Copy count. The item list is then capped at
 * 112 entries, or at 14 when a banner image id is set, and anything beyond the cap is dropped with
 * a warning.
 */
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.RPC;
using UnityEngine;

namespace Solleren.TSS.MockData
{
    /// <summary>
    /// ログインボーナスのモックデータクラス
    /// </summary>
    [CreateAssetMenu(menuName = "MockData/LoginBonus/LoginBonus")]
    public class LoginBonusMockObject : MockObject<LoginBonus>
    {
        [SerializeField]
        private string title;

        [SerializeField]
        private string bannerImageId;

        [SerializeField]
        private string term;

        [SerializeField]
        private int loggedInDays;

        [SerializeField, Multiline]
        private string comment = string.Empty;

        [SerializeField]
        private List<LoginBonusItemMockObject> loginBonusItemList;

        public override LoginBonus ToData()
        {
            // Writes the Inspector comment to the log each time ToData runs.
            Debug.Log("Comment: " + comment);

            // 112 items without a banner, reduced to 14 when bannerImageId is non-empty.
            var limitItemCount = 28 * 4;

            if (!string.IsNullOrEmpty(bannerImageId))
            {
                limitItemCount = 2 * 7;
            }

            var data = new LoginBonus();
            data.Title = title;
            data.BannerImageId = bannerImageId;
            data.Term = term;
            data.LoggedInDays = loggedInDays;

            var loginBonusItems = new List<LoginBonusItem>();

            var goalDays = 0;

            // A null loginBonusItemList throws here.
            foreach (var item in loginBonusItemList)
            {
                var loginBonusItem = item.ToData();
                // GoalDays is a running total. For example, if item A has RelativeGoalDays 1 and
                // Copy 2 and item B has RelativeGoalDays 3, A gets 1, its two copies get 2 and 3,
                // and B gets 6.
                loginBonusItem.GoalDays = goalDays + item.RelativeGoalDays;
                goalDays += item.RelativeGoalDays;

                loginBonusItems.Add(loginBonusItem);

                // コピー指定(コピー数が0以下の時はコピーしない)
                if (item.Copy > 0)
                {
                    for (var i = 0; i < item.Copy; i++)
                    {
                        // Each copy calls ToData again, so every copy is its own LoginBonusItem
                        // object with its own GoalDays.
                        var copyItem = item.ToData();
                        copyItem.GoalDays = goalDays + item.RelativeGoalDays;
                        goalDays += item.RelativeGoalDays;
                        loginBonusItems.Add(copyItem);
                    }
                }
            }

            if (loginBonusItems.Count > limitItemCount)
            {
                Debug.LogWarning(string.Format("アイテムの数({0})が最大値({1})を超えています。", loginBonusItems.Count, limitItemCount));
                // Keeps the first limitItemCount items in goal-day order; later entries are
                // discarded.
                loginBonusItems = loginBonusItems.GetRange(0, limitItemCount);
            }

            data.Items = loginBonusItems;

            return data;
        }
    }
}
