/*
 * Adds writing to a cache: Save casts the loader, which the constructor requires to be a
 * WritableCacheLoader, and hands it the version and object, and that loader writes through storage
 * built from the supplied path, world id, cache id and serializer.
 */
using Solleren.TSS.RPC;
using Solleren.IteratorTasks;
using Solleren.GeneratedDataBase;
using Mono.Data.Sqlite;
using System;

namespace Solleren.TSS.Models.Tasks
{
	public class WritableCache<T> : Cache<T>
	{
		public WritableCache(WritableCacheLoader<T> loader) : base(loader) { }

		public void Save(string version, T obj)
		{
			var casedLoader = (WritableCacheLoader<T>)_loader;

			casedLoader.Write(version, obj); //loader関数を使う
		}
	}

	public class WritableCacheLoader<T> : CacheLoaderBase<T>
	{
		public WritableCacheLoader(
			Func<string> dataPath,
			Func<string> worldId,
			Func<string> cacheId,
			Func<Task<T>> loader,
			IToStringSerializer<T> serializer
			) : base(new StorageCache<T>(dataPath, worldId, cacheId, serializer), loader) { }

		public void Write(string version, T obj)
		{
			WriteCache(version, obj);
		}
	}
}
