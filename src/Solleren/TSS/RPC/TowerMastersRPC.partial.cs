/*
 * Converts a TowerMasters object to text with its own ToString and back through
 * TowerMasters.Parse, as an IToStringSerializer.
 */
namespace Solleren.TSS.RPC
{
	public partial class TowerMasters : RpcApiSet<TowerMasters> {
	}

	public class TowerMastersSerializer : Solleren.TSS.Models.Tasks.IToStringSerializer<TowerMasters>
	{

		public string ToString(TowerMasters value)
		{
			return value.ToString();
		}

		public TowerMasters Parse(string serialized)
		{
			return TowerMasters.Parse(serialized);
		}
	}
}
