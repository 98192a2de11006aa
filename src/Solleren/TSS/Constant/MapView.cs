/*
 * UV rectangles for map tile labels, element badges and colored arrows, each a region of a texture
 * atlas, plus a position offset for arrow objects.
 */
namespace Solleren.TSS.Constant
{
    using UnityEngine;

    public static class MapTileLabel
    {
        /// <summary>
        /// The relationship labels share a strip 0.125 wide and 0.45 high along the top of the
        /// atlas; only the antagonist label sits on the lower row at v 0.07, under the enemy
        /// label's column.
        /// </summary>
        public static readonly Rect ownLabelUV = new Rect(0, 0.55f, 0.125f, 0.45f);

        public static readonly Rect allianceLabelUV = new Rect(0.125f, 0.55f, 0.125f, 0.45f);

        public static readonly Rect friendLabelUV = new Rect(0.25f, 0.55f, 0.125f, 0.45f);

        public static readonly Rect enemyLabelUV = new Rect(0.375f, 0.55f, 0.125f, 0.45f);

        public static readonly Rect antagonistLabelUV = new Rect(0.375f, 0.07f, 0.125f, 0.45f);

        /// <summary>
        /// Element badges are 0.117 wide: four on the upper row starting at u 0.5 and three on the
        /// lower row starting at u 0.
        /// </summary>
        public static readonly Rect fireElementUV = new Rect(0.500f, 0.52f, 0.117f, 0.48f);

        public static readonly Rect waterElementUV = new Rect(0.617f, 0.52f, 0.117f, 0.48f);

        public static readonly Rect windElementUV = new Rect(0.734f, 0.52f, 0.117f, 0.48f);

        public static readonly Rect earthElementUV = new Rect(0.851f, 0.52f, 0.117f, 0.48f);

        public static readonly Rect lightElementUV = new Rect(0.000f, 0.05f, 0.117f, 0.48f);

        public static readonly Rect darkElementUV = new Rect(0.117f, 0.05f, 0.117f, 0.48f);

        public static readonly Rect npcPowerElementUV = new Rect(0.234f, 0.05f, 0.117f, 0.48f);
    }

    public static class MapArrowObject
    {
        /// <summary>
        /// All arrows share the same width and height and differ only in their v offset.
        /// </summary>
        public static readonly Rect blueArrowUV = new Rect(0, 0.825f, 0.8125f, 0.125f);
        public static readonly Rect redArrowUV = new Rect(0, 0.670f, 0.8125f, 0.125f);
        public static readonly Rect greenArrowUV = new Rect(0, 0.500f, 0.8125f, 0.125f);
        public static readonly Rect yellowArrowUV = new Rect(0, 0.340f, 0.8125f, 0.125f);
        public static readonly Rect blackArrowUV = new Rect(0, 0.175f, 0.8125f, 0.125f);
        public static readonly float MapArrowObjectOffset = -10f;
    }
}
