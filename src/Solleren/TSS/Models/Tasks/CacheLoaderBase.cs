/*
 * Decides whether a value comes from the storage cache or from the loader. When the stored version
 * equals the requested one, the cached data is returned. Otherwise the loader runs, and its result
 * is written back with the version, or the cache is cleared if the load fails.
 */
using System;
using Solleren.IteratorTasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models.Tasks
{
    public class CacheLoaderBase<T> : ICacheLoader
	{
		protected readonly IStorageCache<T> _cache;
		protected readonly Func<Task<T>> _loader;

		public CacheLoaderBase(IStorageCache<T> cache, Func<Task<T>> loader)
		{
			_cache = cache;
			_loader = loader;
		}
		
		public Task<T> Load(string version)
		{
			return Load(version, true);
		}

		public Task<T> Load(string version, bool isUseCache)
		{
			if(!isUseCache)
			{
				_cache.Clear();
			}

			try
			{
				// A null version never matches, so it always goes to the loader, and WriteCache
				// then stores nothing. Any exception while reading the version or the data is
				// swallowed here and also falls through to the loader.
				if (version != null && version == _cache.Version)
				{
					if (isUseCache)
					{
						T cacheData = _cache.Read();
						return Task.Return(cacheData);
					}
				}
			}
			catch
			{
			}

			return _loader()
				.OnComplete(t =>
				{
					if(t.Error == null)
					{
						WriteCache(version, t.Result);
					}
					else
					{
						_cache.Clear();
					}
				});
		}

		public void WriteCache(string version, T data)
		{
			try
			{
				if (version != null)
				{
					// Data is written before the version, so if Write throws, the stored version
					// is not updated to claim the new data.
					_cache.Write(data);
					_cache.Version = version;
				}
			}
			catch (Exception ex)
			{
				// Any storage failure is rethrown as a RETENTION RpcoderException that carries the
				// file-access term and the original message.
				throw new RpcoderException(RpcoderException.ExceptionType.RETENTION.ToString(), TermDefinition.Instance.FileAccessViolation + "\n" + ex.Message, null);
			}
		}
		
		public void ClearCacheFile()
		{
			_cache.Clear();
		}
	}
}
