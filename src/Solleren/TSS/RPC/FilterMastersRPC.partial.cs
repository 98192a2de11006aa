/*
 * Turns a FilterMasters object into text with its own ToString and back with FilterMasters.Parse,
 * for use as an IToStringSerializer.
 */
namespace Solleren.TSS.RPC
{
	public partial class FilterMasters : RpcApiSet<FilterMasters>
	{
	}

	public class FilterMastersSerializer : Solleren.TSS.Models.Tasks.IToStringSerializer<FilterMasters>
	{

		public string ToString(FilterMasters value)
		{
			return value.ToString();
		}

		public FilterMasters Parse(string serialized)
		{
			return FilterMasters.Parse(serialized);
		}
	}
}
