/*
 * Saves a UnitUnlockMaster list as the comma-joined ToString text of its items inside square
 * brackets and restores it with UnitUnlockMaster.ParseList.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
	public class UnitUnlockMasterSerializer : Solleren.TSS.Models.Tasks.IToStringSerializer<List<UnitUnlockMaster>>
	{

		public string ToString(List<UnitUnlockMaster> value)
		{
			return "[" + String.Join(",", value.Select(x => x.ToString()).ToArray() ) + "]";
		}

		public List<UnitUnlockMaster> Parse(string serialized)
		{
			return UnitUnlockMaster.ParseList(serialized);
		}
	}

}
