/*
 * Turns a FacilityMaster list into text by wrapping the comma-joined ToString of each item in
 * square brackets, with "[]" for no items, and rebuilds it with FacilityMaster.ParseList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;

namespace Solleren.TSS.RPC
{
	public partial class FacilityMaster : RpcApiSet<FacilityMaster>
	{
		
	}

	public class FacilityMasterSerializer: Solleren.TSS.Models.Tasks.IToStringSerializer<List<FacilityMaster>>
	{

		public string ToString(List<FacilityMaster> value)
		{
			return "[" + String.Join(",", value.Select(x => x.ToString()).ToArray() ) + "]";
		}

		public List<FacilityMaster> Parse(string serialized)
		{
			return FacilityMaster.ParseList(serialized);
		}
	}
}
