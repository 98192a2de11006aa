/*
 * Turns CardCharacterMaster lists into text for StorageCache by joining each element's ToString
 * inside square brackets, and parses the text back with CardCharacterMaster.ParseList.
 */
using System.Collections.Generic;
using System.Linq;
using Solleren.Sonic;

namespace Solleren.TSS.RPC
{
	public class CardCharacterMasterSerializer : Models.Tasks.IToStringSerializer<List<CardCharacterMaster>>
	{
		public string ToString(List<CardCharacterMaster> value)
		{
			return "[" + string.Join(",", value.Select(x => x.ToString()).ToArray()) + "]";
		}

		public List<CardCharacterMaster> Parse(string serialized)
		{
			return CardCharacterMaster.ParseList(serialized);
		}
	}
}
