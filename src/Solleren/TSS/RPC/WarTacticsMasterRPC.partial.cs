/*
 * Writes a WarTacticsMaster list as bracketed, comma-separated item texts, with "[]" for an empty
 * list, and reads it back through WarTacticsMaster.ParseList.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
	public class WarTacticsMasterSerializer : Solleren.TSS.Models.Tasks.IToStringSerializer<List<WarTacticsMaster>>
	{

		public string ToString(List<WarTacticsMaster> value)
		{
			return "[" + String.Join(",", value.Select(x => x.ToString()).ToArray() ) + "]";
		}

		public List<WarTacticsMaster> Parse(string serialized)
		{
			return WarTacticsMaster.ParseList(serialized);
		}
		/// <summary>
		/// Returns the same list as Parse.
		/// </summary>
		public List<WarTacticsMaster> ParseList(string serialized)
		{
			return WarTacticsMaster.ParseList(serialized);
		}
	}

}
