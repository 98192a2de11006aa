/*
 * Pairs a text StorageCache, serialised through the given IToStringSerializer, with a
 * caller-supplied loader, giving CacheLoaderBase a version-checked disk cache for any type T.
 */
using System;
using Solleren.IteratorTasks;

namespace Solleren.TSS.Models.Tasks
{
	public class CacheLoader<T> : CacheLoaderBase<T>
	{
		public CacheLoader(Func<string> dataPath, Func<string> worldId, string cacheId, Func<Task<T>> loader, IToStringSerializer<T> serializer)
			: this(dataPath, worldId, () => cacheId, loader, serializer)
		{}
		
		public CacheLoader(Func<string> dataPath, Func<string> worldId, Func<string> cacheId, Func<Task<T>> loader, IToStringSerializer<T> serializer)
			: base(new StorageCache<T>(dataPath, worldId, cacheId, serializer), loader)
		{}
	}
}
