/*
 * Holds the state of one asset bundle load: its resource info, URL, the task producing the
 * AssetBundle and the cache loader to use, with a running flag that starts false.
 */
using Solleren.IteratorTasks;
using UnityEngine;
using Solleren.TSS.RPC;
using Solleren.TSS.Models.Tasks;

namespace Solleren.TSS.Models
{
		internal class AssetBundleTaskHolder
		{
				#region properties

				public ResourceInfo Info;

				public Task<AssetBundle> Task;

				public string Url { get; set; }

				public bool IsRunning { get; set; }

				public AssetBundleTaskHolder (ResourceInfo info, string url, Task<AssetBundle> task, ICacheLoader cacheInterface)
				{
						Info = info;
						Task = task;
						Url = url;
						IsRunning = false;
						CacheInterface = cacheInterface;
				}

				public ICacheLoader CacheInterface { get; set; }
				#endregion

		}
}
