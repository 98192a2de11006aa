/*
 * Builds resource paths for village panel materials from a background id and level, and maps known
 * id-level pairs to a map panel material plus a sub-rectangle of its texture. The three methods
 * share no state, and the map lookup table is rebuilt on each call.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Solleren.TSS{
	/// <summary>
	/// パターンはここで。
	/// </summary>
	internal static class VillagePanelPatternAsset
	{
		/// <summary>
		/// Pairs a material name with the normalized rectangle of the texture region to use.
		/// </summary>
		private class MapPanelPattern{
			public string name;
			public Rect rect;
			public MapPanelPattern(string name, Rect rect){
				this.name = name;
				this.rect = rect;
			}
		}
		public static string GetCityBasePanelResourcePath(int backgroundId, int backgroundLevel, bool isExtraPanel){
			backgroundLevel = 1;
			string suffix = (isExtraPanel) ? "Extra" : string.Empty;
			// Id and level are each zero-padded to two digits, so id 3 without the extra flag
			// gives City/Materials/CityBasePanel_0301.
			var ret = "City/Materials/" + "CityBase" + suffix + "Panel_" + backgroundId.ToString("D2")+backgroundLevel.ToString("D2");
			return ret;
		}

		public static string GetCityUpperPanelResourcePath(int backgroundId, int backgroundLevel, bool isExtraPanel){
			backgroundId = 1;
			backgroundLevel = 1;
			string suffix = (isExtraPanel) ? "Extra" : string.Empty;
			var ret = "City/Materials/" + "CityUpper" + suffix + "Panel_" + backgroundId.ToString("D2")+backgroundLevel.ToString("D2");
			return ret;
		}

		public static string GetMapPanelPatternAssetName(int backgroundId, int backgroundLevel,out Rect? rect){
			// 1 - 946/1024 = 78/1024, so every rectangle is 946/1024 (about 0.924) wide and half
			// the texture high, starting at y 0 or y 0.5.
			var offset = 1f - 946f/1024f;
			// Id 2 with level 3 gives key 0203, which maps to MapPanelPattern_02 with y 0.5.
			var key = backgroundId.ToString("d2")+backgroundLevel.ToString("d2");
			var list = new Dictionary<string, MapPanelPattern>();
			list.Add("0001",new MapPanelPattern("MapPanelPattern_01",new Rect(0,0,1f-offset,0.5f)));
			list.Add("0101",new MapPanelPattern("MapPanelPattern_02",new Rect(0,0,1f-offset,0.5f)));
			list.Add("0102",new MapPanelPattern("MapPanelPattern_02",new Rect(0,0,1f-offset,0.5f)));
			list.Add("0103",new MapPanelPattern("MapPanelPattern_02",new Rect(0,0,1f-offset,0.5f)));
			list.Add("0201",new MapPanelPattern("MapPanelPattern_02",new Rect(0,0.5f,1f-offset,0.5f)));
			list.Add("0202",new MapPanelPattern("MapPanelPattern_02",new Rect(0,0.5f,1f-offset,0.5f)));
			list.Add("0203",new MapPanelPattern("MapPanelPattern_02",new Rect(0,0.5f,1f-offset,0.5f)));
			list.Add("0301",new MapPanelPattern("MapPanelPattern_05",new Rect(0,0.5f,1f-offset,0.5f)));
			list.Add("0302",new MapPanelPattern("MapPanelPattern_05",new Rect(0,0.5f,1f-offset,0.5f)));
			list.Add("0303",new MapPanelPattern("MapPanelPattern_05",new Rect(0,0.5f,1f-offset,0.5f)));
			list.Add("0401",new MapPanelPattern("MapPanelPattern_05",new Rect(0,0,1f-offset,0.5f)));
			list.Add("0402",new MapPanelPattern("MapPanelPattern_05",new Rect(0,0,1f-offset,0.5f)));
			list.Add("0403",new MapPanelPattern("MapPanelPattern_05",new Rect(0,0,1f-offset,0.5f)));

			if(list.ContainsKey(key)){
				rect = list[key].rect;
				return "Map/Materials/"+list[key].name;
			}
			// Pairs not in the table yield a null path and a null rect.
			rect = null;
			return null;
		}
	}
}
