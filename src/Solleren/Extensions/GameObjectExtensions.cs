/*
 * Gets a GameObject's components from its descendants while leaving out the object's own
 * components.
 */
using System.Linq;
using UnityEngine;
using Solleren.IteratorTasks;
using Solleren.TSS.Models.Tasks;

namespace Solleren.Extensions
{
    public static class GameObjectExtensions
    {
        public static T[] GetComponentsInChildrenWithoutSelf<T>(this GameObject self) where T : Component
        {
            // Passes false, so components on inactive children are skipped.
            return GetComponentsInChildrenWithoutSelf<T>(self, false);
        }

        public static T[] GetComponentsInChildrenWithoutSelf<T>(this GameObject self, bool includeInactive) where T : Component
        {
            // GetComponentsInChildren also returns components on self, so the filter drops any
            // whose gameObject is self.
            return self.GetComponentsInChildren<T>(includeInactive).Where(c => self != c.gameObject).ToArray();
        }
    }
}
