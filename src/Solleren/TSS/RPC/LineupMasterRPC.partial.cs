/*
 * Stores a LineupMaster list as the bracketed, comma-joined ToString text of its items and
 * restores it using LineupMaster.ParseList.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
	public class LineupMasterSerializer : Solleren.TSS.Models.Tasks.IToStringSerializer<List<LineupMaster>>
	{

		public string ToString(List<LineupMaster> value)
		{
			return "[" + String.Join(",", value.Select(x => x.ToString()).ToArray() ) + "]";
		}

		public List<LineupMaster> Parse(string serialized)
		{
			return LineupMaster.ParseList(serialized);
		}
	}

}
