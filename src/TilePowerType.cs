/// <summary>
/// タイルの強さ（MapTileData.TilePower の値）。0 はまだ読み込んでいないタイル, 1 は一番弱いタイル（農村）
/// </summary>
public enum TilePowerType
{
	NO_DATA = 0,
	TILE_POWER_1 = 1,
}
