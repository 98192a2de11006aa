/*
 * Wraps either a normal or an area dungeon record under one Id, with IsAreaDungeon telling which
 * kind it holds.
 */
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models
{
    public class DungeonData
    {
        /// <summary>
        /// ダンジョンデータコンストラクタ
        /// </summary>
        /// <param name="normalDungeonData"></param>
        /// <param name="areaDungeonData"></param>
        public DungeonData(Dungeon normalDungeonData, AreaDungeon areaDungeonData)
        {
            NormalDungeonData = normalDungeonData;
            AreaDungeonData = areaDungeonData;

            // 通常ダンジョンの場合はダンジョンIDから
            // エリアダンジョンの場合はマイナスエリアダンジョンIDを入れる

            if (normalDungeonData == null)
            {
                // Area dungeons get their id negated, e.g. area dungeon 12 gets Id -12. With both
                // arguments null this line throws NullReferenceException.
                Id = -areaDungeonData.DungeonId;
            }
            else
            {
                // When both records are given the normal dungeon id is used, yet IsAreaDungeon
                // still returns true because AreaDungeonData is set.
                Id = normalDungeonData.DungeonId;
            }

        }
        /// <summary>
        /// ID
        /// </summary>
        public int Id { get; private set; }

        /// <summary>
        /// 通常ダンジョンデータ
        /// </summary>
        public Dungeon NormalDungeonData { get; set; }

        /// <summary>
        /// エリアダンジョンデータ
        /// </summary>
        public AreaDungeon AreaDungeonData { get; set; }

        /// <summary>
        /// エリアダンジョンかどうか
        /// </summary>
        public bool IsAreaDungeon { get { return AreaDungeonData != null; } }
    }
}
