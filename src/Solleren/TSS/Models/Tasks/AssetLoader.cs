/*
 * Joins an AssetCache to a loader that fetches bytes from one fixed web URL, so CacheLoaderBase
 * can serve asset bytes from disk or from the network.
 */
using System;
using Solleren.IteratorTasks;

namespace Solleren.TSS.Models.Tasks
{
	public class AssetLoader : CacheLoaderBase<byte[]>
	{
		/// <summary>
		/// Wraps the fixed cache id in a lambda so that both constructors share one path.
		/// </summary>
		public AssetLoader(Func<string> dataPath, Func<string> worldId, string cacheId, string webUrl, Func<string, Task<byte[]>> loader)
			: this(dataPath, worldId, () => cacheId, webUrl, loader)
		{ }

		public AssetLoader(Func<string> dataPath, Func<string> worldId, Func<string> cacheId, string webUrl, Func<string, Task<byte[]>> loader)
			: base(new AssetCache(dataPath, worldId, cacheId), () => loader(webUrl)) { }
	}
}
