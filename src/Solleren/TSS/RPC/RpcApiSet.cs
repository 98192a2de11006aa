namespace Solleren.TSS.RPC
{
    /// <summary>
    /// Base of the master tables that are fetched as one RPC answer and cached as a whole
    /// (FacilityMaster, SmallMasters, TowerMasters ...). T is the table's own type; the table
    /// brings its own Parse/ParseList and a serializer for the cache.
    /// </summary>
    public abstract class RpcApiSet<T> where T : RpcApiSet<T>
    {
    }
}
