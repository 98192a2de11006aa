/*
 * Memoises one CacheLoaderBase load. Load returns the first task to every later call whatever
 * version it is given, while Reload always starts a new one, and completion stores the result in
 * Data.
 */
using Solleren.IteratorTasks;

namespace Solleren.TSS.Models.Tasks
{
	public class Cache<T> : IMockData<T>
	{
		protected readonly CacheLoaderBase<T> _loader;

		public Cache(CacheLoaderBase<T> loader)
		{
			_loader = loader;
		}

		void IMockData<T>.SetData(T data)
		{
			Data = data;
		}

		private Task<T> _task;

		public T Data { get; private set; }

		public Task<T> Load(string version)
		{
			if (_task != null)
			{
				return _task;
			}
			return Reload(version);
		}

		public Task<T> Reload(string version)
		{
			_task = _loader.Load(version)
			               .OnComplete(t => Data = t.Result);
			return _task;
		}
	}
}
