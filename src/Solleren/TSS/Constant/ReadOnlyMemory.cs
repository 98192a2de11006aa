/*
 * Builds three read-only lookup tables on first access and caches them in static fields. Scene
 * titles and facility animation parameters are parsed from tab-separated text assets; the UV
 * rectangles for map tile sprites are computed from the MapTileSpriteType enum. After the first
 * build, each property returns the same dictionary.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.Views;

namespace Solleren.TSS.Constant
{
	/// <summary>
	/// 読み取り専用の表（シーンの見出し, 地図タイルの画像の位置, 施設のアニメーション）
	/// </summary>
	public static class ReadOnlyMemory
	{
		private const string SceneTitlePath = "Masters/scene_title";
		private const string FacilityAnimationPath = "Masters/facility_animation";

		/// <summary>地図タイルの画像を並べたアトラスの列数</summary>
		private const int SpriteColumns = 8;

		private static Dictionary<string, SceneTitle> _sceneTitleTable;
		private static Dictionary<MapTileSpriteType, Rect> _mapTileSpritePositionsTable;
		private static Dictionary<int, FacilityAnimationParameters> _facilityAnimationParametersTable;

		/// <summary>
		/// 施設 ID ごとのアニメーションの情報（Resources のタブ区切りの表: 施設 ID, フレーム数, フレームレート）
		/// </summary>
		public static Dictionary<int, FacilityAnimationParameters> FacilityAnimationParametersTable
		{
			get
			{
				if (_facilityAnimationParametersTable == null)
				{
					var table = new Dictionary<int, FacilityAnimationParameters>();
					foreach (var line in Resources.Load<TextAsset>(FacilityAnimationPath).text.Split('\n'))
					{
						var cols = line.TrimEnd('\r').Split('\t');
						// Only lines with exactly three columns are read, so blank or short lines
						// are skipped; the invariant culture makes a dot the decimal separator of
						// the frame rate on every locale.
						if (cols.Length == 3)
							table[int.Parse(cols[0])] = new FacilityAnimationParameters(int.Parse(cols[1]), float.Parse(cols[2], System.Globalization.CultureInfo.InvariantCulture));
					}
					_facilityAnimationParametersTable = table;
				}
				return _facilityAnimationParametersTable;
			}
		}

		/// <summary>
		/// シーン名ごとの見出し（Resources のタブ区切りの表: シーン名, 見出し, 小見出し）
		/// </summary>
		public static Dictionary<string, SceneTitle> SceneTitleTable
		{
			get
			{
				if (_sceneTitleTable == null)
				{
					var table = new Dictionary<string, SceneTitle>();
					var asset = Resources.Load<TextAsset>(SceneTitlePath);
					if (asset != null)
					{
						foreach (var line in asset.text.Split('\n'))
						{
							var row = line.TrimEnd('\r');
							// Blank lines and lines starting with # are skipped. A missing title
							// column makes the scene name the title, and a missing subtitle
							// becomes empty. A repeated scene name keeps its last row.
							if (row.Length == 0 || row.StartsWith("#"))
								continue;
							var cols = row.Split('\t');
							table[cols[0]] = new SceneTitle(cols.Length > 1 ? cols[1] : cols[0], cols.Length > 2 ? cols[2] : string.Empty);
						}
					}
					_sceneTitleTable = table;
				}
				return _sceneTitleTable;
			}
		}

		/// <summary>
		/// 地図タイルの種類ごとのアトラス上の UV（種類の順に左上から SpriteColumns 列で並ぶ）
		/// </summary>
		public static Dictionary<MapTileSpriteType, Rect> MapTileSpritePositionsTable
		{
			get
			{
				if (_mapTileSpritePositionsTable == null)
				{
					var types = (MapTileSpriteType[])System.Enum.GetValues(typeof(MapTileSpriteType));
					// Rows round up: with 20 types and 8 columns, rows is 3, and each cell is 1/8
					// wide and 1/3 high.
					int rows = (types.Length + SpriteColumns - 1) / SpriteColumns;
					float w = 1f / SpriteColumns;
					float h = 1f / rows;
					var table = new Dictionary<MapTileSpriteType, Rect>();
					for (int i = 0; i < types.Length; i++)
					{
						int col = i % SpriteColumns;
						int row = i / SpriteColumns;
						// UV y grows upward, so row 0 sits at the top. Example with that layout:
						// index 9 gives column 1, row 1 and Rect(0.125, 1 - 2/3, 0.125, 1/3).
						table[types[i]] = new Rect(col * w, 1f - (row + 1) * h, w, h);
					}
					_mapTileSpritePositionsTable = table;
				}
				return _mapTileSpritePositionsTable;
			}
		}
	}
}
