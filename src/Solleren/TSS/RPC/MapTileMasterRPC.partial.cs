/*
 * Serializes a MapTileMaster list as the items' ToString texts joined by commas in square brackets
 * and parses it back through MapTileMaster.ParseList.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
	public class MapTileMasterSerializer : Solleren.TSS.Models.Tasks.IToStringSerializer<List<MapTileMaster>>
	{

		public string ToString(List<MapTileMaster> value)
		{
			return "[" + String.Join(",", value.Select(x => x.ToString()).ToArray() ) + "]";
		}

		public List<MapTileMaster> Parse(string serialized)
		{
			return MapTileMaster.ParseList(serialized);
		}
	}

}
