/*
 * Holds JSON-loadable data types. ResourceInfo pairs a V and a U string, parses them through the
 * LitJson helpers and writes them back as a two-key object. CardThumbnailIndex turns a character
 * id into a 1-based Number and a cell Index on a 1024 by 1024 grid of 128 by 157 cells.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class ResourceInfo : IJsonLoadable<ResourceInfo>
	{
		private string _name;

		public ResourceInfo()
		{
		}

		public ResourceInfo(string v, string u)
		{
			V = v;
			U = u;
		}

		public string Name
		{
			get
			{
				// The name is cached on first read, so later changes to U do not update it; an
				// empty result is recomputed on each read.
				if (string.IsNullOrEmpty(_name))
					_name = Path.GetFileNameWithoutExtension(U);
				return _name;
			}
		}

		public string V { get; set; }
		public string U { get; set; }

		public override string ToString()
		{
			string[] items =
				{
					"\"v\":" + V.ToJson(),
					"\"u\":" + U.ToJson(),
				};
			return '{' + string.Join(",", items) + '}';
		}

		/// <summary>
		/// Ignores this instance and returns a new object from Parse.
		/// </summary>
		public ResourceInfo LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static ResourceInfo Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		public static ResourceInfo Parse(JsonData jsonData)
		{
			return jsonData.Create((ResourceInfo)null);
		}

		public static List<ResourceInfo> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create((List<ResourceInfo>) null);
		}
	}

	public struct CardThumbnailIndex
	{
		public const int IllustTextureWidth = 1024;
		public const int IllustTextureHeight = 1024;
		public const int CardIllustX = 128;
		public const int CardIllustY = 157;
		/// <summary>
		/// Integer division gives 8 columns, 6 rows (1024 / 157) and 48 cells per texture.
		/// </summary>
		private const int cardIllustXNum = IllustTextureWidth / CardIllustX;
		private const int cardIllustYNum = IllustTextureHeight / CardIllustY;
		private const int cardIllustTotalNum = cardIllustXNum * cardIllustYNum;

		private readonly short _number;
		private readonly short _index;
		private int charecterId;

		public CardThumbnailIndex(int charecterId) {
			this.charecterId = charecterId;

			// Ids are treated as 1-based here. The decrement changes only the parameter, so
			// CharecterId keeps the id as passed. E.g. id 50 gives Number 2, Index 1, U 0.125 and
			// V 0, while ids 0 and 1 both map to Number 1, Index 0.
			if( charecterId > 0 ) {
				--charecterId;
			}
			_number = (short) ((charecterId / cardIllustTotalNum) + 1);
			_index = (short) (charecterId % cardIllustTotalNum);
		}

		public int Number {
			get { return _number; }
		}

		public int Index {
			get { return _index; }
		}

		public int CharecterId {
			get { return charecterId; }
		}

		public float U {
			get { return (_index % cardIllustXNum) * CardIllustX / (float)IllustTextureWidth; }
		}

		public float V {
			get { return (_index / cardIllustXNum) * CardIllustY / (float)IllustTextureHeight; }
		}

		/// <summary>
		/// Equals CardIllustX / IllustTextureWidth; Height likewise matches 157 / 1024.
		/// </summary>
		public float Width {
			get { return 0.125f; }
		}

		public float Height {
			get { return 0.15332031f; }
		}
	}
}
