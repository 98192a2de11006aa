/*
 * Serializes a WarTileDescriptionMaster list as its items' ToString texts joined by commas in
 * square brackets and parses it back using WarTileDescriptionMaster.ParseList.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
	public class WarTileDescriptionMasterSerializer : Solleren.TSS.Models.Tasks.IToStringSerializer<List<WarTileDescriptionMaster>>
	{

		public string ToString(List<WarTileDescriptionMaster> value)
		{
			return "[" + String.Join(",", value.Select(x => x.ToString()).ToArray() ) + "]";
		}

		public List<WarTileDescriptionMaster> Parse(string serialized)
		{
			return WarTileDescriptionMaster.ParseList(serialized);
		}
		/// <summary>
		/// Gives the same result as Parse, under the ParseList name.
		/// </summary>
		public List<WarTileDescriptionMaster> ParseList(string serialized)
		{
			return WarTileDescriptionMaster.ParseList(serialized);
		}
	}

}
