/*
 * Holds a fixed set of 2D map points and a table of walking routes. Each route is an ordered list
 * of indices into the point array. GetPath returns a randomly chosen route as a sequence of
 * points. With isExtension true it draws from every route. With false it draws only from routes
 * whose points all lie left of half the panel pattern width, a subset that is filtered once and
 * cached in a static list. Routes are returned lazily, so the index lookup happens as the caller
 * enumerates them.
 */
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Models;

namespace Solleren.TSS.Views {
    /// <summary>
    /// 歩いている人の軌跡を管理するユーティリティクラス
    /// </summary>
    public static class CityPasserByAnimation {
        #region private
        /// <summary>
        /// Integer division halves this to 270, the x boundary for left-side routes. A route counts
        /// as left only if every point's X is below 270, so a single point at X 270 or more
        /// excludes the whole route.
        /// </summary>
        private const int panelPatternWidth = 540;
        
        // インデックスの元．
        readonly static Vector[] nodes = new[] {
            new Vector(-132, 39),new Vector(-104, 18),new Vector(-85, 16),new Vector(-32, 27),new Vector(-7, 14),
new Vector(28, 5),new Vector(81, -31),new Vector(92, -37),new Vector(119, -44),new Vector(139, -61),
new Vector(9, -12),new Vector(13, -30),new Vector(97, -20),new Vector(87, -2),new Vector(113, -9),
new Vector(144, -15),new Vector(193, 11),new Vector(77, 12),new Vector(78, 18),new Vector(114, 27),
new Vector(298, -2),new Vector(321, -16),new Vector(374, 6),new Vector(373, 32),new Vector(384, 32),
new Vector(394, 40),new Vector(450, 40),new Vector(464, 31),new Vector(516, 32),new Vector(615, 55),
new Vector(641, 66),new Vector(656, 87),new Vector(669, 108),new Vector(613, 109),new Vector(595, 107),
new Vector(582, 112),new Vector(567, 109),new Vector(535, 89),new Vector(548, 52),new Vector(556, 57),
new Vector(569, 29),new Vector(567, 17),new Vector(576, 11),new Vector(582, -4),new Vector(357, 51),
new Vector(354, 67),new Vector(337, 71),new Vector(337, 83),new Vector(346, -15),new Vector(353, -10),
new Vector(369, -26),new Vector(346, -41),new Vector(384, -19),new Vector(412, -35),new Vector(425, -17),
new Vector(1, 28),new Vector(13, 30),new Vector(27, 39),new Vector(-8, 69),new Vector(52, 59),
new Vector(65, 61),new Vector(63, 74),new Vector(115, 102),new Vector(134, 112),new Vector(174, 113),
new Vector(155, 97),new Vector(90, 128),new Vector(67, 142),new Vector(112, 110),new Vector(-87, -3),
new Vector(-96, -22),new Vector(-107, -32),new Vector(-121, -32),new Vector(-139, -23),new Vector(-153, -19),
new Vector(-163, -39),new Vector(139, -86),new Vector(121, -110),new Vector(127, -152),new Vector(156, -39),
new Vector(598, -10),new Vector(610, -17),new Vector(654, -6),new Vector(145, -33),new Vector(668, -15),
new Vector(328, 79),new Vector(183, 108),new Vector(2, 56),new Vector(101, 34),new Vector(6, -25),
new Vector(-174, -33),new Vector(432, -22),new Vector(550, 93),new Vector(630, 3),new Vector(621, 9),
new Vector(680, -18),new Vector(686, -7),new Vector(711, 15),new Vector(722, 16),new Vector(542, 23),
new Vector(532, 19),new Vector(528, 39),new Vector(644, -14),new Vector(603, -46),new Vector(587, -41),
new Vector(566, -53),new Vector(568, -61),new Vector(612, -34),
        };
        // パスのインデックスを保存する
        readonly static int[][] pathIndexes = new[] {
            new[] {
                98, 97, 96, 95, 84, 82, 81, 80, 43, 42, 41, 40, 38, 101, 28, 27, 26, 25, 24,
                23, 44, 45, 46, 85, 47,
            },
            new int[] {
                94, 93, 80, 43, 42, 41, 40, 38, 101, 28, 27, 26, 25, 24, 23, 22, 49, 48, 21,
                20, 16, 15, 14, 12, 6, 5, 10, 89, 11,
            },
            new int[] {
                100, 99, 101, 28, 27, 26, 25, 24, 23, 22, 49, 48, 21, 20, 16, 15, 83, 79,
            },
            new int[] {
                54, 91, 53, 52, 50, 49, 22, 23, 24, 25, 26, 27, 28, 101, 38, 40, 41, 42, 43,
                80, 93, 94,
            },
            new int[] {
                78, 77, 76, 9, 8, 7, 6, 5, 4, 3, 2, 1, 0,
            },
            new int[] {
                79, 83, 15, 14, 12, 6, 5, 10, 89, 11,
            },
            new int[] {
                37, 92, 36, 35, 34, 33, 31, 30, 29, 39, 38, 40, 41, 42, 43, 80, 81, 82, 84,
                95, 96, 97, 98,
            },
            new int[] {
                75, 90, 74, 73, 72, 71, 70, 69, 2, 3, 4, 5, 6, 12, 14, 15, 83, 79,
            },
            new int[] {
                32, 31, 30, 29, 39, 38, 101, 99, 100,
            },
            new int[] {
                100, 99, 101, 28, 27, 26, 25, 24, 23, 44, 45, 46, 85, 47,
            },
            new int[] {
                65, 86, 64, 63, 62, 61, 60, 59, 57, 56, 55, 4, 5, 6, 7, 8, 9, 76, 77, 78,
            },
            new int[] {
                37, 92, 36, 35, 34, 33, 31, 30, 29, 39, 38, 40, 41, 42, 43, 80, 81, 82, 84,
                102, 107, 103, 104, 105, 106,
            },
            new int[] {
                47, 85, 46, 45, 44, 23, 22, 49, 48, 21, 20, 16, 15, 14, 12, 13, 17, 18, 88,
                19,
            },
            new int[] {
                58, 87, 57, 56, 55, 4, 5, 6, 7, 8, 9, 76, 77, 78,
            },
            new int[] {
                79, 83, 15, 16, 20, 21, 48, 49, 22, 23, 24, 25, 26, 27, 28, 101, 38, 39, 29,
                30, 31, 33, 34, 35, 36, 92, 37,
            },
            new int[] {
                94, 93, 80, 43, 42, 41, 40, 38, 101, 28, 27, 26, 25, 24, 23, 22, 49, 48, 21,
                20, 16, 15, 83, 79,
            },
            new int[] {
                47, 85, 46, 45, 44, 23, 22, 49, 48, 21, 20, 16, 15, 14, 12, 6, 5, 10, 89, 11,
            },
            new int[] {
                67, 66, 68, 62, 61, 60, 59, 57, 56, 55, 4, 5, 6, 12, 14, 15, 16, 20, 21, 48,
                49, 22, 23, 44, 45, 46, 85, 47,
            },
            new int[] {
                106, 105, 104, 103, 107, 102, 84, 95, 96, 97, 98,
            },
            new int[] {
                11, 89, 10, 5, 6, 12, 14, 15, 16, 20, 21, 48, 49, 22, 23, 24, 25, 26, 27, 28,
                101, 99, 100,
            },
            new int[] {
                51, 50, 49, 22, 23, 24, 25, 26, 27, 28, 101, 99, 100,
            },
            new int[] {
                0, 1, 2, 3, 4, 5, 6, 12, 14, 15, 16, 20, 21, 48, 49, 22, 23, 24, 25, 26, 27,
                28, 101, 38, 39, 29, 30, 31, 32,
            },
            new int[] {
                75, 90, 74, 73, 72, 71, 70, 69, 2, 3, 4, 55, 56, 57, 59, 60, 61, 62, 63, 64,
                86, 65,
            },
            new int[] {
                58, 87, 57, 56, 55, 4, 5, 6, 12, 14, 15, 16, 20, 21, 48, 49, 50, 52, 53, 91,
                54,
            },
            new int[] {
                0, 1, 2, 3, 4, 5, 6, 12, 14, 15, 16, 20, 21, 48, 49, 22, 23, 24, 25, 26, 27,
                28, 101, 99, 100,
            },
            new int[] {
                58, 87, 57, 56, 55, 4, 5, 6, 12, 14, 15, 16, 20, 21, 48, 49, 22, 23, 44, 45,
                46, 85, 47,
            },
            new int[] {
                58, 87, 57, 56, 55, 4, 5, 10, 89, 11,
            },
            new int[] {
                75, 90, 74, 73, 72, 71, 70, 69, 2, 3, 4, 5, 6, 12, 13, 17, 18, 88, 19,
            },
            new int[] {
                51, 50, 49, 22, 23, 24, 25, 26, 27, 28, 101, 38, 39, 29, 30, 31, 33, 34, 35,
                36, 92, 37,
            },
            new int[] {
                51, 50, 49, 22, 23, 24, 25, 26, 27, 28, 101, 38, 39, 29, 30, 31, 32,
            },
            new int[] {
                98, 97, 96, 95, 84, 82, 81, 80, 43, 42, 41, 40, 38, 101, 28, 27, 26, 25, 24,
                23, 22, 49, 48, 21, 20, 16, 15, 83, 79,
            },
            new int[] {
                11, 89, 10, 5, 6, 12, 13, 17, 18, 88, 19,
            },
            new int[] {
                11, 89, 10, 5, 6, 12, 14, 15, 16, 20, 21, 48, 49, 50, 52, 53, 91, 54,
            },
            new int[] {
                100, 99, 101, 38, 39, 29, 30, 31, 32,
            },
            new int[] {
                37, 92, 36, 35, 34, 33, 31, 32,
            },
            new int[] {
                65, 86, 64, 63, 62, 61, 60, 59, 57, 56, 55, 4, 5, 6, 12, 14, 15, 16, 20, 21,
                48, 49, 22, 23, 44, 45, 46, 85, 47,
            },
            new int[] {
                58, 87, 57, 56, 55, 4, 5, 6, 12, 14, 15, 16, 20, 21, 48, 49, 22, 23, 24, 25,
                26, 27, 28, 101, 99, 100,
            },
            new int[] {
                47, 85, 46, 45, 44, 23, 24, 25, 26, 27, 28, 101, 38, 40, 41, 42, 43, 80, 93,
                94,
            },
            new int[] {
                0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 76, 77, 78,
            },
            new int[] {
                79, 83, 15, 14, 12, 6, 7, 8, 9, 76, 77, 78,
            },
            new int[] {
                11, 89, 10, 5, 4, 55, 56, 57, 87, 58,
            },
            new int[] {
                51, 50, 49, 48, 21, 20, 16, 15, 83, 79,
            },
            new int[] {
                79, 83, 15, 14, 12, 13, 17, 18, 88, 19,
            },
            new int[] {
                79, 83, 15, 16, 20, 21, 48, 49, 22, 23, 24, 25, 26, 27, 28, 101, 99, 100,
            },
            new int[] {
                51, 50, 49, 22, 23, 24, 25, 26, 27, 28, 101, 38, 40, 41, 42, 43, 80, 81, 82,
                84, 95, 96, 97, 98,
            },
            new int[] {
                0, 1, 2, 3, 4, 55, 56, 57, 59, 60, 61, 62, 63, 64, 86, 65,
            },
            new int[] {
                100, 99, 101, 28, 27, 26, 25, 24, 23, 22, 49, 50, 52, 53, 91, 54,
            },
            new int[] {
                98, 97, 96, 95, 84, 102, 107, 103, 104, 105, 106,
            },
            new int[] {
                94, 93, 80, 81, 82, 84, 102, 107, 103, 104, 105, 106,
            },
            new int[] {
                94, 93, 80, 43, 42, 41, 40, 38, 101, 28, 27, 26, 25, 24, 23, 44, 45, 46, 85,
                47,
            },
            new int[] {
                32, 31, 30, 29, 39, 38, 40, 41, 42, 43, 80, 93, 94,
            },
            new int[] {
                51, 50, 49, 22, 23, 24, 25, 26, 27, 28, 101, 38, 40, 41, 42, 43, 80, 81, 82,
                84, 102, 107, 103, 104, 105, 106,
            },
            new int[] {
                67, 66, 68, 62, 61, 60, 59, 57, 87, 58,
            },
            new int[] {
                11, 89, 10, 5, 6, 12, 14, 15, 16, 20, 21, 48, 49, 22, 23, 24, 25, 26, 27, 28,
                101, 38, 40, 41, 42, 43, 80, 93, 94,
            },
            new int[] {
                78, 77, 76, 9, 8, 7, 6, 12, 14, 15, 16, 20, 21, 48, 49, 22, 23, 24, 25, 26,
                27, 28, 101, 38, 39, 29, 30, 31, 32,
            },
            new int[] {
                19, 88, 18, 17, 13, 12, 6, 5, 4, 55, 56, 57, 59, 60, 61, 62, 63, 64, 86, 65,
            },
            new int[] {
                65, 86, 64, 63, 62, 68, 66, 67,
            },
            new int[] {
                47, 85, 46, 45, 44, 23, 24, 25, 26, 27, 28, 101, 38, 39, 29, 30, 31, 32,
            },
            new int[] {
                32, 31, 33, 34, 35, 36, 92, 37,
            },
            new int[] {
                19, 88, 18, 17, 13, 12, 6, 5, 4, 55, 56, 57, 59, 60, 61, 62, 68, 66, 67,
            },
            new int[] {
                100, 99, 101, 38, 40, 41, 42, 43, 80, 81, 82, 84, 95, 96, 97, 98,
            },
            new int[] {
                75, 90, 74, 73, 72, 71, 70, 69, 2, 3, 4, 5, 6, 12, 14, 15, 16, 20, 21, 48,
                49, 50, 51,
            },
            new int[] {
                79, 83, 15, 16, 20, 21, 48, 49, 50, 51,
            },
            new int[] {
                100, 99, 101, 28, 27, 26, 25, 24, 23, 22, 49, 48, 21, 20, 16, 15, 14, 12, 6,
                5, 4, 3, 2, 1, 0,
            },
            new int[] {
                32, 31, 30, 29, 39, 38, 101, 28, 27, 26, 25, 24, 23, 22, 49, 48, 21, 20, 16,
                15, 14, 12, 13, 17, 18, 88, 19,
            },
            new int[] {
                11, 89, 10, 5, 6, 12, 14, 15, 83, 79,
            },
            new int[] {
                98, 97, 96, 95, 84, 82, 81, 80, 43, 42, 41, 40, 38, 101, 99, 100,
            },
            new int[] {
                79, 83, 15, 14, 12, 6, 5, 4, 55, 56, 57, 59, 60, 61, 62, 68, 66, 67,
            },
            new int[] {
                51, 50, 49, 48, 21, 20, 16, 15, 14, 12, 6, 5, 10, 89, 11,
            },
            new int[] {
                58, 87, 57, 56, 55, 4, 5, 6, 12, 14, 15, 83, 79,
            },
            new int[] {
                0, 1, 2, 3, 4, 5, 6, 12, 14, 15, 16, 20, 21, 48, 49, 50, 52, 53, 91, 54,
            },
            new int[] {
                47, 85, 46, 45, 44, 23, 24, 25, 26, 27, 28, 101, 99, 100,
            },
            new int[] {
                79, 83, 15, 14, 12, 6, 5, 4, 55, 56, 57, 59, 60, 61, 62, 63, 64, 86, 65,
            },
            new int[] {
                78, 77, 76, 9, 8, 7, 6, 5, 4, 55, 56, 57, 59, 60, 61, 62, 68, 66, 67,
            },
            new int[] {
                37, 92, 36, 35, 34, 33, 31, 30, 29, 39, 38, 101, 28, 27, 26, 25, 24, 23, 22,
                49, 50, 51,
            },
            new int[] {
                67, 66, 68, 62, 61, 60, 59, 57, 56, 55, 4, 5, 10, 89, 11,
            },
            new int[] {
                54, 91, 53, 52, 50, 49, 48, 21, 20, 16, 15, 14, 12, 6, 5, 4, 55, 56, 57, 59,
                60, 61, 62, 68, 66, 67,
            },
            new int[] {
                37, 92, 36, 35, 34, 33, 31, 30, 29, 39, 38, 40, 41, 42, 43, 80, 93, 94,
            },
            new int[] {
                65, 86, 64, 63, 62, 61, 60, 59, 57, 56, 55, 4, 5, 6, 12, 13, 17, 18, 88, 19,
            },
            new int[] {
                0, 1, 2, 69, 70, 71, 72, 73, 74, 90, 75,
            },
            new int[] {
                98, 97, 96, 95, 84, 82, 81, 80, 93, 94,
            },
            new int[] {
                75, 90, 74, 73, 72, 71, 70, 69, 2, 3, 4, 5, 6, 12, 14, 15, 16, 20, 21, 48, 49,
                50, 52, 53, 91, 54,
            },
            new int[] {
                58, 87, 57, 56, 55, 4, 5, 6, 12, 14, 15, 16, 20, 21, 48, 49, 50, 51,
            },
            new int[] {
                54, 91, 53, 52, 50, 49, 22, 23, 24, 25, 26, 27, 28, 101, 99, 100,
            },
            new int[] {
                106, 105, 104, 103, 107, 102, 84, 82, 81, 80, 43, 42, 41, 40, 38, 101, 28,
                27, 26, 25, 24, 23, 22, 49, 50, 52, 53, 91, 54,
            },
            new int[] {
                94, 93, 80, 43, 42, 41, 40, 38, 101, 28, 27, 26, 25, 24, 23, 22, 49, 48, 21,
                20, 16, 15, 14, 12, 13, 17, 18, 88, 19,
            },
        };


        /// <summary>
        /// Pathの数を返します
        /// </summary>
        public static int Count {
            // Counts every route in the table, left-side or not, so it bounds indexing into
            // pathIndexes and not into the left subset. Many routes appear in both directions: one
            // runs 78, 77, 76, 9, 8 … 0 and another runs 0, 1 … 9, 76, 77, 78.
            get { return pathIndexes.Length; }
        }

        /// <summary>
        /// Null means the subset has not been built yet. After the first GetLeftPathIndexes call,
        /// it keeps the filtered routes for the rest of the run. The check is on null and not on
        /// emptiness, so an empty result would also stay cached. The stored int arrays are the same
        /// objects as those in pathIndexes.
        /// </summary>
        static List<int[]> leftPathIndexes = null;

        /// <summary>
        /// 左側に歩くPathのリスト
        /// </summary>
        /// <returns></returns>
        static int[][] GetLeftPathIndexes() {
            // The filter runs only on the first call; later calls reuse the list.
            if (leftPathIndexes == null) {
                leftPathIndexes = new List<int[]>();
                // Routes are scanned in table order, so the left subset keeps their original
                // relative order.
                for (var index = 0; index < CityPasserByAnimation.Count; index++) {
                    var list = pathIndexes[index];
                    // Route 78, 77, 76, 9 … 0 qualifies: its points run from (127, -152) through
                    // (139, -86) to (-132, 39), and all X values are below 270. The first route
                    // fails at once, because index 98 is (711, 15). All stops at the first point
                    // at or past the boundary.
                    if (list.All(x => nodes[x].X < panelPatternWidth / 2)) {
                        leftPathIndexes.Add(pathIndexes[index]);
                    }
                }
            }
            // ToArray builds a new outer array on every call, so rearranging the returned array
            // leaves the cache unchanged. The inner route arrays are still shared with pathIndexes
            // and the cache.
            return leftPathIndexes.ToArray();
        }
        #endregion

        #region Public
        /// <summary>
        /// Pathを返します
        /// </summary>
        /// <param name="rnd">乱数オブジェクト</param>
        /// <param name="isExtension">フルパスを返す場合はTrue</param>
        /// <returns></returns>
        public static IEnumerable<Vector> GetPath(System.Random rnd, bool isExtension) {
            // With false, the choice is limited to the left subset. With true, the whole table is
            // used, and that table includes the left routes, so a left route can be picked in
            // either mode.
            var list = isExtension ? pathIndexes : GetLeftPathIndexes();
            var maxIndex = list.Length;
            // Next excludes its upper bound, so each route has the same chance: with 10 routes,
            // the index is 0 to 9. An empty list would make Next(0, 0) return 0 and the indexing
            // below throw. The shown table holds at least one left route, such as 78 … 0, so the
            // left list is not empty.
            var index = rnd.Next(0, maxIndex);
            // A Random seeded the same way yields the same sequence of picks across calls.
            return CityPasserByAnimation.GetPath(list[index]);
        }

        /// <summary>
        /// IndexからPathを返します
        /// </summary>
        /// <param name="pathList">pathのIndex</param>
        /// <returns></returns>
        public static IEnumerable<Vector> GetPath(int[] pathList)
        {
            // Select is deferred: indices are resolved each time the result is enumerated. An
            // index outside the point array throws only during enumeration, not here. Consecutive
            // elements are consecutive waypoints of the route.
            return pathList.Select(x => nodes[x]);
        }
        #endregion
    }
}
