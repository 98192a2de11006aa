namespace Solleren.TSS.Models.Tasks{
	/// <summary>
	/// Clears the cache files.
	/// </summary>
	public interface ICacheLoader{
        /// <summary>
        /// Clean Cache
        /// </summary>
		void ClearCacheFile();
	}
}
