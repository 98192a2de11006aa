/*
 * Wires a MapOutlineStorageCache and a text loader into CacheLoaderBase; fetched text is parsed as
 * comma-separated hex into a BlockSize ushort array.
 */
using System;
using Solleren.IteratorTasks;

namespace Solleren.TSS.Models.Tasks {
	public class MapOutlinePanelLoader : CacheLoaderBase<ushort[]> {
		public MapOutlinePanelLoader(Func<string> dataPath, Func<string> worldId, string cacheId, Func<Task<string>> loader)
			: base(
				new MapOutlineStorageCache(dataPath, worldId, cacheId),
				() => loader().Select(x => ParseCommaSeparatedHex(x, MapOutlinePanel.BlockSize))
			)
		{
		}

		/// <summary>
		/// Spaces are skipped, each comma stores the running value, and the last value is stored
		/// after the loop: "1a, ff" gives 0x1A and 0xFF with later entries 0. More values than
		/// blockSize throw IndexOutOfRangeException.
		/// </summary>
		private static ushort[] ParseCommaSeparatedHex(string text, int blockSize)
		{
			var v = 0;
			var blockData = new ushort[blockSize];
			var i = 0;
			foreach (var c in text) {
				// 空白を読み飛ばす
				if (c == ' ') {
					continue;
				}

				// カンマでマップセルの区切り
				if (c == ',') {
					blockData[i] = (ushort)v;
					i++;
					v = 0;
					continue;
				}

				int u = HexCharToInt(c);
				v = v * 16 + u;
			}

			blockData[i] = (ushort)v;
			return blockData;
		}

		private static int HexCharToInt(char c)
		{
			switch (c) {
			case '0':
			case '1':
			case '2':
			case '3':
			case '4':
			case '5':
			case '6':
			case '7':
			case '8':
			case '9':
				return c - '0';
			case 'a':
			case 'b':
			case 'c':
			case 'd':
			case 'e':
			case 'f':
				return c - 'a' + 10;
			case 'A':
			case 'B':
			case 'C':
			case 'D':
			case 'E':
			case 'F':
				return c - 'A' + 10;
			default:
				return -1;
			}
		}
	}
}
