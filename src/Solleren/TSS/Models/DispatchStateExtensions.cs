/*
 * Groups DispatchState values: IsEnemy covers enemy and antagonist attacks, and EqualsAttackState
 * also counts friend attacks.
 */
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models
{
    static internal class DispatchStateExtensions
    {
        public static bool IsEnemy(this DispatchState state)
        {
            return state == DispatchState.EnemyAttack || state == DispatchState.AntagonistAttack;
        }

        public static bool EqualsAttackState(this DispatchState state)
        {
            return state == DispatchState.EnemyAttack || state == DispatchState.FriendAttack || state == DispatchState.AntagonistAttack;
        }
    }
}
