/*
 * Serializes a ChargeItemMaster list as its items' ToString texts joined by commas in square
 * brackets and parses it back with ChargeItemMaster.ParseList.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
	public class ChargeItemMasterSerializer : Solleren.TSS.Models.Tasks.IToStringSerializer<List<ChargeItemMaster>>
	{

		public string ToString(List<ChargeItemMaster> value)
		{
			return "[" + String.Join(",", value.Select(x => x.ToString()).ToArray() ) + "]";
		}

		public List<ChargeItemMaster> Parse(string serialized)
		{
			return ChargeItemMaster.ParseList(serialized);
		}
	}

}
