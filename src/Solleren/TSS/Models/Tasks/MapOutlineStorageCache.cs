/*
 * Stores ushort arrays in the binary cache as raw bytes, two per value in the machine's byte
 * order, with the file path from GetPath("dat").
 */
using System;

namespace Solleren.TSS.Models.Tasks {
	public class MapOutlineStorageCache : BinaryStorageCacheBase, IStorageCache<ushort[]> {
		public MapOutlineStorageCache(Func<string> dataPath, Func<string> worldId, string cacheId)
			: this(dataPath, worldId, () => cacheId)
		{
		}

		public MapOutlineStorageCache(Func<string> dataPath, Func<string> worldId, Func<string> cacheId)
			: base(dataPath, worldId, cacheId)
		{
		}

		public override string GetDataPath()
		{
			return GetPath("dat");
		}

		/// <summary>
		/// Reads buffer.Length / 2 values; an odd-length buffer makes BlockCopy throw
		/// ArgumentException, as it would copy more bytes than the array holds.
		/// </summary>
		public ushort[] Read()
		{
			var buffer = base.Read();
			var data = new ushort[buffer.Length / 2];
			Buffer.BlockCopy(buffer, 0, data, 0, buffer.Length);
			return data;
		}

		public void Write(ushort[] obj)
		{
			var buffer = new byte[obj.Length * 2];
			Buffer.BlockCopy(obj, 0, buffer, 0, buffer.Length);
			base.Write(buffer);
		}

		string IStorageCache<ushort[]>.Version {
			get {
				return Version;
			}
			set {
				Version = value;
			}
		}
	}
}
