/*
 * Copies a list.
 */
using System.Collections.Generic;

namespace Solleren.Extensions
{
    public static class ListExtensions
    {
        public static List<T> Clone<T>(this List<T> list)
        {
            // The new list holds the same element references, so reference-type items are shared
            // with the original.
            return new List<T>(list);
        }
    }
}
