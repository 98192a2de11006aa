/*
 * Converts a SmallMasters object to text with its own ToString and back with SmallMasters.Parse,
 * for use as an IToStringSerializer.
 */
namespace Solleren.TSS.RPC
{
	public partial class SmallMasters : RpcApiSet<SmallMasters> { }

	public class SmallMastersSerializer : Solleren.TSS.Models.Tasks.IToStringSerializer<SmallMasters>
	{

		public string ToString(SmallMasters value)
		{
			return value.ToString();
		}

		public SmallMasters Parse(string serialized)
		{
			return SmallMasters.Parse(serialized);
		}
	}
}
