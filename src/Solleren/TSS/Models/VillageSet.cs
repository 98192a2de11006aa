/*
 * Stores villages as IVillage and gives typed access. GetById<T> converts one entry with
 * Convert.ChangeType, and GetList<T> casts every entry. If any village is not a T, the cast
 * throws.
 */
#pragma warning disable 1591

using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models
{
	//村リストとその参照先を作る。これで全村達が一所に管轄できる

	public class VillageSet : EntitySet<IVillage>
	{
		//村を情報を取り出すために、AddしているVillageを個々のVillageにキャストして返す
		public new T GetById<T>(int id)
		{
            return (T)System.Convert.ChangeType(GetById(id), typeof(T));
		}

        public new List<T> GetList<T>()
        {
            return this.Cast<T>().ToList();
        }
	}
}
