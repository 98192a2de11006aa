/*
 * Typed storage cache: read and write a T, tag it with a version string, and clear it.
 */
namespace Solleren.TSS.Models.Tasks
{
    /// <summary>
    /// Cacheのインターフェース
    /// </summary>
    public interface IStorageCache<T>
    {
        T Read();
        void Write(T obj);
        string Version { get; set; }
        void Clear();
    }
}
