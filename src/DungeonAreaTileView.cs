/*
 * Draws one dungeon area tile from a DungeonArea and a StyleOption. The lock state picks the
 * outline and ground colors. The style picks the tile sprite and which pooled goal, flag or player
 * marker items the tile borrows from an AreaItemPooler. The given depths set the drawing order of
 * the tile parts and those items. Initialize must run before Coord is read, and
 * DeallocatePooledItem hands the borrowed items back to the pool.
 */
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

/// <summary>
/// ダンジョンエリアの駒のビューの制御
/// </summary>
class DungeonAreaTileView : MonoBehaviour
{
    /// <summary>
    /// 駒画像の指定が無いときに 設定するIDの定数
    /// </summary>
    private const int EmptyImageId = 0;
   
    /// <summary>
    /// Depth offsets above panelDepth: the outline is drawn one step over the ground, and the area
    /// sprite two steps over it.
    /// </summary>
    private const int OutlineDepthOffset = 0x01;
    
    private const int AreaSpriteDepthOffset = 0x02;

    [SerializeField]
    private UIWidget ground;
    [SerializeField]
    private UISprite areaSprite;
    [SerializeField]
    private UITexture outline;

    /// <summary>
    /// 対応するデータそのもの
    /// </summary>
    private DungeonArea area;

    /// <summary>
    /// Outline colors, one per lock state; the Locked color is also the fallback for any other
    /// state.
    /// </summary>
    readonly Color LockedAreaColor = Utility.GetColor(134, 33, 33);
    readonly Color UnlockedAreaColor = Utility.GetColor(255, 174, 0);
    readonly Color HuntedAreaColor = Utility.GetColor(0, 127, 255);

    /// <summary>
    /// Tint shared by the ground and the area sprite: white once unlocked or hunted, gray while
    /// locked.
    /// </summary>
    readonly Color EnabledAreaColor = Utility.GetColor(255, 255, 255);
    readonly Color DisabledAreaColor = Utility.GetColor(160, 160, 160);
    
    private AreaItemPooler itemPool;
    
    /// <summary>
    /// Items borrowed from itemPool; each stays null while this tile holds none of that kind.
    /// </summary>
    private GameObject goalItem;
    private GameObject flagItem;

    private GameObject playerItem;

    /// <summary>
    /// Order matters: the index is the image id minus one, so id 1 is the small gold tile and id 6
    /// the large mana tile.
    /// </summary>
    static readonly List<string> spriteNames = new List<string>
    {
        "AreaTileGoldSmall", "AreaTileGoldMedium", "AreaTileGoldLarge",
        "AreaTileManaSmall", "AreaTileManaMedium", "AreaTileManaLarge"
    };
    /// <summary>
    /// Builds a new Point from the area's position, so area must already be set by Initialize.
    /// </summary>
    public Point Coord { get { return new Point(area.Position.X, area.Position.Y); } }

    public void Initialize(DungeonArea area, IAreaDungeonAction actionInterface, AreaItemPooler itemPool,
        StyleOption style, int panelDepth, int backgroundItemDepth, int foregroundItemDepth)
    {
        // area and itemPool are stored first because the color, style and depth steps below read
        // them; depths are adjusted last so they reach items allocated by InitializeStyle.
        this.area = area;
        this.itemPool = itemPool;

        SetAreaColorDetail(area.LockStatus);
        InitializeStyle(style, actionInterface);
        AdjustDepths(panelDepth, backgroundItemDepth, foregroundItemDepth);
    }

    private void InitializeStyle(StyleOption style, IAreaDungeonAction actionInterface)
    {
        // ゴールマス
        if (style.isGoalArea)
        {
            UpdateTileSprite(EmptyImageId);
            // Goal tiles hide the tile sprite; ?? keeps an item already held instead of taking a
            // second one from the pool.
            goalItem = goalItem ?? itemPool.AllocateGoal(gameObject);
        }
        else
        {
            UpdateTileSprite(style.tileImageId);
        }

        // HuntState.None matches no case, so no flag or player marker is allocated.
        switch (style.status)
        {
            // 未発見 = 何もしない

            case StyleOption.HuntState.Routed:
                flagItem = flagItem ?? itemPool.AllocateFlag(gameObject);
                break;
            case StyleOption.HuntState.Hunting:
                playerItem = playerItem ?? itemPool.AllocatePlayer(gameObject);
                NGUITextureAnimation component = playerItem.GetComponent<NGUITextureAnimation>();
                // The marker stays hidden and stopped until the callback given to
                // LoadPlayerMarkerAnimation shows and plays it.
                component.HideAndStop();
                actionInterface.LoadPlayerMarkerAnimation(component, () => component.ShowAndPlay());
                break;
        }
    }

    private void AdjustDepths(int panelDepth, int backgroundItemDepth, int foregroundItemDepth)
    {
        ground.depth = panelDepth;
        // Example: panelDepth 10 gives ground 10, outline 11 and area sprite 12; a goal item is
        // then normalized to 12, the area sprite's depth.
        outline.depth = panelDepth + OutlineDepthOffset;
        areaSprite.depth = panelDepth + AreaSpriteDepthOffset;
        Utility.Try<GameObject>(goalItem, 
            goal => NGUIUtility.NormalizeWidgetDepth(goal, areaSprite.depth));
        Utility.Try<GameObject>(flagItem,
            flag => NGUIUtility.NormalizeWidgetDepth(flag, foregroundItemDepth));
        Utility.Try<GameObject>(playerItem,
            player => NGUIUtility.NormalizeWidgetDepth(player, backgroundItemDepth));
    }

    private void UpdateTileSprite(int tileImageId)
    {
        string spriteName = GetSpriteName(tileImageId);

        // A null name, from EmptyImageId, hides the sprite object rather than leaving an earlier
        // sprite shown.
        if (string.IsNullOrEmpty(spriteName))
        {
            Utility.SetActiveSelf(areaSprite.gameObject, false);
        }
        else
        {
            Utility.SetActiveSelf(areaSprite.gameObject, true);
            areaSprite.spriteName = spriteName;
        }
    }

    /// <summary>
    /// 与えられた画像ID に応じた画像名を返す
    /// </summary>
    string GetSpriteName(int imageId)
    {
        // 対応する画像が無い場合
        if (imageId == EmptyImageId)
            return null;

        // Ids must lie from 1 to 6 to index spriteNames.
        int index = ConvertImageIdToIndex(imageId);
        string spriteName = spriteNames[index];

        return spriteName;
    }

    /// <summary>
    /// 画像index は、List における画像名の順序に対応している。
    /// 画像idから画像indexを計算する
    /// </summary>
    private int ConvertImageIdToIndex(int imageId)
    {
        return imageId - 1;
    }

    void SetAreaColorDetail(DungeonAreaLockState lockState)
    {
        // エリアの枠線の色は、状態に応じて変える
        outline.color = GetAreaOutlineColor(area.LockStatus);

        // エリアの色は、状態に応じて変えている  
        Color areaColor = GetGroundSpriteColor(area.LockStatus);
        ground.color = areaColor;
        areaSprite.color = areaColor;
    }

    Color GetAreaOutlineColor(DungeonAreaLockState lockState)
    {
        switch (lockState)
        {
            case DungeonAreaLockState.Locked:
                return LockedAreaColor;

            case DungeonAreaLockState.Unlocked:
                return UnlockedAreaColor;
            
            case DungeonAreaLockState.Hunted:
                return HuntedAreaColor;
        }
        return LockedAreaColor;
    }

    Color GetGroundSpriteColor(DungeonAreaLockState lockState)
    {
        switch (lockState)
        {
            case DungeonAreaLockState.Locked:
                return DisabledAreaColor;

            // タイルの画像色は、解錠前後で変わらない    
            case DungeonAreaLockState.Unlocked:
            case DungeonAreaLockState.Hunted:
                return EnabledAreaColor;
        }
        
        return DisabledAreaColor;
    }

    public void DeallocatePooledItem()
    {
        Utility.Try<GameObject>(goalItem, g => itemPool.DeallocateGoal(g));
        // Each field is cleared after its item is returned, so a later Initialize allocates new
        // items instead of reusing, through ??, ones already given back.
        goalItem = null;
        Utility.Try<GameObject>(flagItem, f => itemPool.DeallocateFlag(f));
        flagItem = null;
        Utility.Try<GameObject>(playerItem, p => itemPool.DeallocatePlayer(p));
        playerItem = null;
    }

    /// <summary>
    /// Per-tile display options passed to Initialize: tile image id, whether the tile is the goal,
    /// and hunt state.
    /// </summary>
    public struct StyleOption
    {
        public enum HuntState
        {
            None = 0,
            Routed,
            Hunting,
        }
        
        public int tileImageId;
        public bool isGoalArea;
        public HuntState status;
    }
}
