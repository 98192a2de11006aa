/*
 * Writes a PanelQuestMaster list as a bracketed, comma-separated string of each item's ToString
 * and reads it back with PanelQuestMaster.ParseList.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
	public class PanelQuestMasterSerializer : Solleren.TSS.Models.Tasks.IToStringSerializer<List<PanelQuestMaster>>
	{

		public string ToString(List<PanelQuestMaster> value)
		{
			return "[" + String.Join(",", value.Select(x => x.ToString()).ToArray() ) + "]";
		}

		public List<PanelQuestMaster> Parse(string serialized)
		{
			return PanelQuestMaster.ParseList(serialized);
		}
	}

}
