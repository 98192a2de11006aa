/*
 * Turns enum values into zero-based indices and steps an enum value to the next declared value,
 * wrapping around.
 */
using UnityEngine;
using Solleren.TSS.RPC;

namespace Solleren.Extensions
{
    public static class EnumExtensions
    {
        public static int Index(this Rarity rarity)
        {
            // Shifts by one, so a value of 1 maps to index 0.
            return (int)rarity - 1;
        }

        public static int Index(this Element element)
        {
            return (int)element - 1;
        }

        public static T Next<T>(this T state)
        {
            T[] arr = (T[])System.Enum.GetValues(typeof(T));
            int cur = System.Array.IndexOf<T>(arr, state);
            int len = arr.Length;
            // The modulo wraps the last value back to the first. A value that is not found gives
            // IndexOf -1, which also yields the first value.
            int next = (cur + 1) % len;

            return (T)arr.GetValue(next);
        }
    }
}
