/*
 * Maps a card's rarity, element and combat power rank to UV rectangles in texture atlases and
 * applies them to EZGUI SimpleSprites, so one atlas texture serves every thumbnail variant. Each
 * setter indexes a fixed table. Rarity and element use the value's Index() result as the index,
 * and rank is clamped at the top of its table.
 */
using Solleren.Extensions;
using Solleren.TSS.Master;
using Solleren.TSS.RPC;
using UnityEngine;

namespace Solleren.TSS.Constant
{
    using EZGUI;

    public static class CardThumb
    {
        /// <summary>
        /// The frame cells form a grid with a column step of 0.25, four on the first row and three
        /// on the row at v 0.3672, seven entries in all, so Index() must return 0 to 6.
        /// </summary>
        private static readonly Rect[] CardThumbFrameUVs =
            new Rect[]
            {
                new Rect(0, 0, 0.2422f, 0.3594f),
                new Rect(0.25f, 0, 0.2422f, 0.3594f),
                new Rect(0.5f, 0, 0.2422f, 0.3594f),
                new Rect(0.75f, 0, 0.2422f, 0.3594f),
                new Rect(0, 0 + 0.3672f, 0.2422f, 0.3594f),
                new Rect(0.25f, 0 + 0.3672f, 0.2422f, 0.3594f),
                new Rect(0.5f, 0 + 0.3672f, 0.2422f, 0.3594f)
            };

        private static readonly Rect[] CardThumbElementUVs =
            new Rect[]
            {
                new Rect(0, 0.75f, 0.0625f, 0.0625f),
                new Rect(0.0625f, 0.75f, 0.0625f, 0.0625f),
                new Rect(0.125f, 0.75f, 0.0625f, 0.0625f),
                new Rect(0.1875f, 0.75f, 0.0625f, 0.0625f),
                new Rect(0.25f, 0.75f, 0.0625f, 0.0625f),
                new Rect(0.3125f, 0.75f, 0.0625f, 0.0625f)
            };

        /// <summary>
        /// Five rank icons, index 0 to 4, starting at u 0.5 with a step of 0.0625.
        /// </summary>
        private static readonly Rect[] CardThumbCombatPowerUVs =
            new Rect[]
            {
                new Rect(0.5f, 0.75f, 0.03125f, 0.03125f),
                new Rect(0.5625f, 0.75f, 0.03125f, 0.03125f),
                new Rect(0.625f, 0.75f, 0.03125f, 0.03125f),
                new Rect(0.6875f, 0.75f, 0.03125f, 0.03125f),
                new Rect(0.75f, 0.75f, 0.03125f, 0.03125f)
            };

        /// <summary>
        /// カードの種類を示す枠画像をセットする
        /// </summary>
        public static void SetFrame(SimpleSprite frameSprite, Rarity rarity)
        {
            frameSprite.SetUVs(CardThumbFrameUVs[rarity.Index()]);
        }

        /// <summary>
        /// 属性画像をセットする
        /// </summary>
        public static void SetElement(SimpleSprite elementSprite, Element element)
        {
            elementSprite.SetUVs(CardThumbElementUVs[element.Index()]);
        }

        /// <summary>
        /// 戦闘力ランク画像をセットする
        /// </summary>
        public static void SetRank(SimpleSprite combatPowerRankSprite, int rank)
        {
            // Ranks above the table clamp to the last icon, so rank 7 shows index 4; negative
            // ranks are not clamped and throw IndexOutOfRangeException.
            if (rank >= CardThumbCombatPowerUVs.Length)
            {
                rank = CardThumbCombatPowerUVs.Length - 1;
            }
            combatPowerRankSprite.SetUVs(CardThumbCombatPowerUVs[rank]);
        }
    }
}
