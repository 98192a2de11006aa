/*
 * Builds cache file paths of the form <dataPath>/Cache[/<worldId>]/<cacheId>.<extension> and keeps
 * a text version file beside each entry. StorageCacheBase owns the paths, the version file, folder
 * creation and deletion. StorageCache<T> adds a ".txt" data file whose text comes from an
 * IToStringSerializer. The delegates are called on every path build, so changing the data path,
 * world id or cache id moves all later reads and writes.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Solleren.IteratorTasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models.Tasks
{
	public class StorageCacheBase
	{
		private readonly Func<string> _dataPath;
		private readonly Func<string> _cacheId;
		private readonly Func<string> _worldId;
		
		public StorageCacheBase(Func<string> dataPath, Func<string> worldId, Func<string> cacheId)
		{
			_dataPath = dataPath;
			_cacheId = cacheId;
			_worldId = worldId;
		}

		/// <summary>
		/// Creates the same folders that GetPath points into, adding the world subfolder only when
		/// the world id is non-empty.
		/// </summary>
		protected void CheckCacheFolder()
		{
			string folderPath = Path.Combine(_dataPath(), "Cache");
			if (!Directory.Exists(folderPath))
			{
				Directory.CreateDirectory(folderPath);
			}

			string worldId = _worldId();
			if (!string.IsNullOrEmpty(worldId))
			{
				string worldFolderPath = Path.Combine(folderPath, worldId);
				if (!Directory.Exists(worldFolderPath))
				{
					Directory.CreateDirectory(worldFolderPath);
				}
			}
		}

		protected string GetPath(string extension)
		{
			string folderPath = Path.Combine(_dataPath(), "Cache");
			string worldId = _worldId();
			if (!string.IsNullOrEmpty(worldId))
			{
				folderPath = Path.Combine(folderPath, worldId);
			}
			
			// Example: data path "D", world "3", cache id "skill" and extension "ver" give
			// D/Cache/3/skill.ver, while an empty world id gives D/Cache/skill.ver.
			var path = Path.Combine(folderPath, _cacheId() + "." + extension);
			return path;
		}

		private string GetVersionPath()
		{
			return GetPath("ver");
		}

		public string Version
		{
			// Returns null when the file is missing or reading hits one of the caught errors, so
			// such a version never equals a requested one. The text comes back whole, with no
			// trimming.
			get
			{
				string path = GetVersionPath();
				try
				{
					if (!File.Exists(path))
					{
						return null;
					}

					using (StreamReader sr = new StreamReader(File.OpenRead(path), Encoding.UTF8))
					{
						return sr.ReadToEnd();
					}
				}
				catch (System.IO.FileNotFoundException)
				{
					return null;
				}
				catch (System.IO.IOException)
				{
					return null;
				}
				catch (AccessViolationException)
				{
					return null;
				}
			}
			// The setter creates no folder. In WriteCache, the data Write has already created it.
			// The caught I/O errors are ignored.
			set
			{
				string path = GetVersionPath();
				try
				{
					using (StreamWriter sw = new StreamWriter(File.Open(path, FileMode.Create, FileAccess.Write, FileShare.None), Encoding.UTF8))
					{
						sw.Write(value);
					}
				}
				catch (System.IO.FileNotFoundException)
				{
					return;
				}
				catch (System.IO.IOException)
				{
					return;
				}
				catch (AccessViolationException)
				{
					return;
				}
			}
		}

		public long ByteSize { get; protected set; }

		public virtual void Clear()
		{
			
			string path = GetVersionPath();
			if (File.Exists(path))
            {
                File.Delete(path);
            }
			else
			{
				UnityEngine.Debug.Log("ファイルが見つからない " + path);
			}
		}
		
		/// <summary>
		/// Recursively deletes the whole Cache folder, covering every world and every cache id, not
		/// just this entry.
		/// </summary>
		public void ClearAllCache()
		{
			string folderPath = Path.Combine(_dataPath(), "Cache");

			if (Directory.Exists(folderPath))
			{
				Directory.Delete(folderPath, true);
			}
		}
	}

	public class StorageCache<T> : StorageCacheBase, IStorageCache<T>
	{
		private IToStringSerializer<T> _serializer;

		public StorageCache(Func<string> dataPath, Func<string> worldId, Func<string> cacheId, IToStringSerializer<T> serializer) 
			:base(dataPath, worldId, cacheId)
		{
			_serializer = serializer;
		}
		
		private string GetDataPath()
		{
			return GetPath("txt");
		}

		/// <summary>
		/// Throws when the data file is missing. CacheLoaderBase reads only after a version match
		/// and swallows that exception.
		/// </summary>
		public T Read()
		{
			string path = GetDataPath();

			using (StreamReader sr = new StreamReader(File.OpenRead(path), Encoding.UTF8))
			{
				return _serializer.Parse(sr.ReadToEnd());
			}
		}

		public void Write(T obj)
		{
			CheckCacheFolder();

			string path = GetDataPath();

			using (StreamWriter sw = new StreamWriter(File.Open(path, FileMode.Create, FileAccess.Write, FileShare.None), Encoding.UTF8))
			{
				string json = _serializer.ToString(obj);
				sw.Write(json);
			}
		}

		public override void Clear()
		{
			string path = GetDataPath();
			if (File.Exists(path))
			{
				File.Delete(path);
			}
			base.Clear();
		}

		string IStorageCache<T>.Version
		{
			get { return Version; }
			set { Version = value; }
		}
	}
}
