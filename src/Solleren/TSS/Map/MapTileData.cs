/*
 * Holds one map cell: its grid position, a packed outline value and optional detail. Properties
 * decode the outline value into type, element and power, and the castle and fortress checks and
 * sprite lookups build on those decoded values. A negative outline value marks a cell outside the
 * map and decodes to Unknown, None and 0. The open and clear-point queries read the detail and
 * have fixed answers when there is none.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Views;

namespace Solleren.TSS.Map
{
    /// <summary>
    /// マップの1マスの情報。
    /// OutlineID はマスの概要データ（上位8bitが種類、次の4bitが属性、下位4bitが強さ）で、
    /// Detail は集落などの詳細（空き地なら null）。
    /// </summary>
    public class MapTileData
    {
        /// <summary>
        /// マスの種類（値は MapTileType と同じ番号から始まる）
        /// </summary>
        public enum Type
        {
            /// <summary>
            /// The numbers must match bits 8 to 15 of OutlineID, because TileType casts that field
            /// straight to this enum.
            /// </summary>
            Unknown = 0,
            Composite = 1,
            Money = 2,
            Mana = 3,
            Crystal = 4,
            Barren = 5,
            Castle = 6,
            NpcCastle = 7,
            NpcFort = 8,
            Cathedral = 9,
            Temple = 10,
            BuffTemple = 11,
            NoEntry = 12,
            ManaFountain = 13,
            ManaAlter = 14,
            CIC = 15,
            Treasure = 16,
            ArtOfWar = 17,
            Neutral = 18,
        }

        /// <summary>
        /// マスの属性（値は MapTileElement と同じ）
        /// </summary>
        public enum Element
        {
            Fire = 1,
            Water = 2,
            Wind = 3,
            Earth = 4,
            Light = 5,
            Dark = 6,
            /// <summary>
            /// 0x0f is the largest 4-bit value; None is also what TileElement returns for a
            /// negative OutlineID.
            /// </summary>
            None = 0x0f,
        }

        /// <summary>概要データ（-1 はマップの外）</summary>
        public int OutlineID { get; set; }

        /// <summary>集落などの詳細（無ければ null）</summary>
        public IMapTile Detail { get; set; }

        /// <summary>詳細を読み込み済みか</summary>
        public bool IsLoaded { get; set; }

        public int MapTileX { get; set; }

        public int MapTileY { get; set; }

        public Type TileType
        {
            // Example: OutlineID 0x0713 decodes to type 7 (NpcCastle), element 1 (Fire) and power
            // 3. A value with no matching member still casts without error.
            get { return OutlineID < 0 ? Type.Unknown : (Type)((OutlineID & 0xff00) >> 8); }
        }

        public Element TileElement
        {
            get { return OutlineID < 0 ? Element.None : (Element)((OutlineID & 0x00f0) >> 4); }
        }

        public int TilePower
        {
            get { return OutlineID < 0 ? 0 : (OutlineID & 0x000f); }
        }

        /// <summary>侵入できないマスか</summary>
        public bool IsNoEntry()
        {
            return TileType == Type.NoEntry;
        }

        /// <summary>NPC の本拠地か（属性を持たない古城は除く）</summary>
        public bool IsNpcCastle()
        {
            // One tile type is split by element: None means an ancient castle, and any other
            // element means a regular NPC castle.
            return TileType == Type.NpcCastle && TileElement != Element.None;
        }

        /// <summary>古城（属性を持たない NPC 本拠地）か</summary>
        public bool IsAncientCastle()
        {
            return TileType == Type.NpcCastle && TileElement == Element.None;
        }

        /// <summary>属性を持つ NPC の砦か</summary>
        public bool IsFortress()
        {
            return TileType == Type.NpcFort && TileElement != Element.None;
        }

        public MapTileSpriteType GetNpcCastleSpriteType()
        {
            // Elements other than the six named ones, None included, fall to the default sprite.
            switch (TileElement)
            {
                case Element.Fire: return MapTileSpriteType.NpcCastleRed;
                case Element.Water: return MapTileSpriteType.NpcCastleBlue;
                case Element.Wind: return MapTileSpriteType.NpcCastleGreen;
                case Element.Earth: return MapTileSpriteType.NpcCastleYellow;
                case Element.Light: return MapTileSpriteType.NpcCastleHoly;
                case Element.Dark: return MapTileSpriteType.NpcCastleDark;
                default: return MapTileSpriteType.NpcCastleKing;
            }
        }

        public MapTileSpriteType GetAncientCastleSpriteType()
        {
            return MapTileSpriteType.NpcAncientCastle;
        }

        public MapTileSpriteType GetFortressSpriteType()
        {
            // Uses the same element mapping as the castle sprites, with NpcFort as the default.
            switch (TileElement)
            {
                case Element.Fire: return MapTileSpriteType.NpcFortressFire;
                case Element.Water: return MapTileSpriteType.NpcFortressWater;
                case Element.Wind: return MapTileSpriteType.NpcFortressWind;
                case Element.Earth: return MapTileSpriteType.NpcFortressEarth;
                case Element.Light: return MapTileSpriteType.NpcFortressLight;
                case Element.Dark: return MapTileSpriteType.NpcFortressDark;
                default: return MapTileSpriteType.NpcFort;
            }
        }

        /// <summary>開放されているか（詳細が無い、または閉じていない）</summary>
        public bool IsOpen
        {
            // Comparing with false means only an explicit false from the detail closes the cell; a
            // cell without detail is open.
            get { return Detail == null || Detail.IsOpen != false; }
        }

        /// <summary>制圧ポイントのマスか</summary>
        public bool IsClearPoint
        {
            // Likewise, only an explicit true counts, and a cell without detail is never a clear
            // point.
            get { return Detail != null && Detail.IsClearPoint == true; }
        }

        /// <summary>制圧ポイントの合計（表示する文字列）</summary>
        public string TotalClearPoint
        {
            // Gives an empty string rather than null when there is no detail.
            get { return Detail == null ? string.Empty : Detail.TotalClearPoint.ToString(); }
        }

        public int? ClearPoint
        {
            get { return Detail == null ? null : Detail.ClearPoint; }
        }

        public int? ClearPointMinutes
        {
            get { return Detail == null ? null : Detail.ClearPointMinutes; }
        }
    }
}
