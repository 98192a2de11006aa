/// <summary>
/// Tile label mode: village, alliance or user name, or empty-tile detail.
/// </summary>
public enum TileDisplayMode
{
    SHOW_VILLAGE_NAME = 0,
    SHOW_ALLIANCE_NAME = 1,
    SHOW_EMPTY_TILE_DETAIL = 2,
    SHOW_USER_NAME = 3,
}
