/*
 * Holds one map tile and its position and turns them into display strings for the tile detail
 * screen. Village-related text comes from the tile's Detail: the owner, alliance and village name
 * fall back to fixed terms when no village can be read. Element text and icon both start from
 * MapTileViewModel.GetTileElement, and rank text from the world map's rank strings. The clipboard
 * text combines position, element name and rank into one formatted term.
 */
using Solleren.TSS;
using Solleren.TSS.Map;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;
using Solleren.TSS.Views;
using Solleren.TSS.Constant;

/// <summary>
/// 地図タイル詳細で使う ViewModel
/// </summary>
public class MapTileDetailViewModel
{
	/// <summary>
	/// タイル情報
	/// </summary>
	public MapTileData MapTile
	{
		get;
		set;
	}

	/// <summary>
	/// タイル位置
	/// </summary>
	public Point TilePos
	{
		get;
		set;
	}

	/// <summary>
	/// コピー用のテキスト
	/// </summary>
	public string TextForClipboard
	{
		get
		{
			var format = TermDefinition.Instance.TileInfomationTextForClipBoardCopy;

			// The term format receives the position text, element name and rank as arguments 0, 1
			// and 2, so each is computed fresh on every read.
			return string.Format(format, this.TilePosText, this.ElementName, this.TileRank);
		}
	}

	/// <summary>
	/// 村データ
	/// </summary>
	public SimpleVillage Village
	{
		get
		{
			// The result is null when the tile has no Detail, or when Detail.SimpleVillage is not
			// a SimpleVillage, because the "as" cast yields null.
			SimpleVillage result = null;

			if (this.MapTile.Detail != null)
			{
				result = this.MapTile.Detail.SimpleVillage as SimpleVillage;
			}

			return result;
		}
	}

	/// <summary>
	/// タイルにエレメントが存在するか
	/// </summary>
	public bool HasElement
	{
		// GetTileElement returns -1 for a tile without an element.
		get { return MapTileViewModel.GetTileElement(this.MapTile) != -1; }
	}

	/// <summary>
	/// 属性アイコンのUV値を
	/// </summary>
	public Rect ElementIconUVs
	{
		get
		{
			var index = MapTileViewModel.GetTileElement(this.MapTile);

			return Constants.ElementIconUVs[index];
		}
	}

	/// <summary>
	/// 属性名の取得
	/// </summary>
	public string ElementName
	{
		get
		{
			// The element index is shifted by one before the cast: an index of 0 becomes Element
			// value 1.
			var index = MapTileViewModel.GetTileElement(this.MapTile) + 1;

			return Constants.GetElementText(TermDefinition.Instance, (Element)index);
		}
	}

	/// <summary>
	/// タイルの位置ランクを取得
	/// </summary>
	public string TileRank
	{
		get
		{
			var rank = GameModel.Current.WorldMap.GetTileRankString(this.MapTile);
			// GetTileRankString returns a label at index 0 and a value at index 1; only the value
			// is used here.
			return rank[1];
		}
	}

	/// <summary>
	/// 村の名前
	/// </summary>
	public string VillageName
	{
		get
		{
			if (Village != null)
			{
				return Village.VillageName;
			}
			else
			{
				return TermDefinition.Instance.EmptyTile;
			}
		}
	}

	/// <summary>
	/// タイルの位置（X,Y）
	/// </summary>
	public string TilePosText
	{
		// For example, X = 12 and Y = 34 give "12,34".
		get { return this.TilePos.X + "," + this.TilePos.Y; }
	}

	/// <summary>
	/// タイルオーナーの名前
	/// </summary>
	public string OwnerName
	{
		get
		{
			if (Village != null)
			{
				return Village.User.UserName;
			}
			else
			{
				return TermDefinition.Instance.NPC;
			}
		}
	}

	/// <summary>
	/// タイルオーナーの国名
	/// </summary>
	public string AllianceName
	{
		get
		{
			if (Village != null)
			{
				return Village.Alliance.AllianceName;
			}
			else
			{
				return TermDefinition.Instance.NPC;
			}
		}
	}
}
