/*
 * Serialises NPCCardCharacterMaster lists for StorageCache. Element strings are joined with commas
 * inside brackets, so two items give "[a,b]", and parsing goes through
 * NPCCardCharacterMaster.ParseList.
 */
using System.Collections.Generic;
using System.Linq;
using Solleren.Sonic;

namespace Solleren.TSS.RPC
{
	public class NPCCardCharacterMasterSerializer : Models.Tasks.IToStringSerializer<List<NPCCardCharacterMaster>>
	{
		public string ToString(List<NPCCardCharacterMaster> value)
		{
			return "[" + string.Join(",", value.Select(x => x.ToString()).ToArray()) + "]";
		}

		public List<NPCCardCharacterMaster> Parse(string serialized)
		{
			return NPCCardCharacterMaster.ParseList(serialized);
		}
	}
}
