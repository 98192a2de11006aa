/*
 * Stores one binary blob per cache id on disk, beside the version file that StorageCacheBase
 * manages. BinaryStorageCacheBase reads and writes the whole file at the path a subclass returns
 * from GetDataPath, and its Clear deletes that file. AssetCache uses the "asset" extension and
 * exposes these members through IStorageCache<byte[]>.
 */
using System;
using System.IO;
using UnityEngine;

namespace Solleren.TSS.Models.Tasks
{
    public abstract class BinaryStorageCacheBase : StorageCacheBase
    {
		public abstract string GetDataPath();

		public BinaryStorageCacheBase(Func<string> dataPath, Func<string> worldId, Func<string> cacheId) : base(dataPath, worldId, cacheId)
		{
		}
		
        public byte[] Read()
        {
			string dataEncPath = GetDataPath();
			using (FileStream fsEnc = File.OpenRead(dataEncPath))
			{
				// The buffer is sized from the file length cast to int, so the whole file is read
				// into one array.
				int len = (int)fsEnc.Length;
				byte[] bytesEnc = new byte[len];
				fsEnc.Read(bytesEnc, 0, len);
				return bytesEnc;
			}
		}

        public void Write(byte[] data)
        {
			// Creates the cache folder first, so a write works even before any folder exists.
			CheckCacheFolder();

			string dataDecPath = GetDataPath();
            // FileMode.Create truncates any earlier file, so the file holds only the last blob
            // written.
            using (FileStream fsEnc = System.IO.File.Open(dataDecPath, FileMode.Create, FileAccess.Write, FileShare.None))
            {
				fsEnc.Write(data, 0, data.Length);
			}
		}

		public override void Clear()
		{
			string path = GetDataPath();
			if (File.Exists(path))
            {
                File.Delete(path);
            }
			else
			{
				Debug.Log("ファイルが見つからない " + path);
			}
			// The base Clear also deletes the version file, so the next version check sees null
			// and loads again.
			base.Clear();
		}
	}

	public class AssetCache : BinaryStorageCacheBase, IStorageCache<byte[]>
	{
		public AssetCache(Func<string> dataPath, Func<string> worldId, Func<string> cacheId) : base(dataPath, worldId, cacheId)
		{
		}

		public override string GetDataPath()
		{
			return GetPath("asset");
		}

		byte[] IStorageCache<byte[]>.Read()
		{
			return Read();
		}

		void IStorageCache<byte[]>.Write(byte[] obj)
		{
			Write(obj);
		}

		string IStorageCache<byte[]>.Version
		{
			get { return Version; }
			set { Version = value; }
		}
	}
}
