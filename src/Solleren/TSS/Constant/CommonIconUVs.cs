/*
 * Fixed UV rectangles for six common icons in a 4-by-2 atlas grid, each cell a quarter of the
 * width and half the height, with two icons on the second row.
 */
namespace Solleren.TSS.Constant
{
    using UnityEngine;

    public static class CommonIconUVs
    {
        public static readonly Rect Gold = new Rect(0, 0, 0.25f, 0.5f);
        public static readonly Rect Mana = new Rect(0.25f, 0, 0.25f, 0.5f);
        public static readonly Rect Crystal = new Rect(0.5f, 0, 0.25f, 0.5f);
        public static readonly Rect Population = new Rect(0.75f, 0, 0.25f, 0.5f);
        public static readonly Rect Time = new Rect(0, 0.5f, 0.25f, 0.5f);
        public static readonly Rect Caution = new Rect(0.25f, 0.5f, 0.25f, 0.5f);
    }
}
