/*
 * Serialises SkillMaster lists as comma-joined element strings inside brackets, so an empty list
 * gives "[]". Parse and the extra ParseList both delegate to SkillMaster.ParseList.
 */
using System.Collections.Generic;
using System.Linq;
using Solleren.Sonic;
using Solleren.TSS.Models.Tasks;

namespace Solleren.TSS.RPC
{
	public class SkillMasterSerializer : IToStringSerializer<List<SkillMaster>>
	{
		public string ToString(List<SkillMaster> value)
		{
			return "[" + string.Join(",", value.Select(x => x.ToString()).ToArray()) + "]";
		}

		public List<SkillMaster> Parse(string serialized)
		{
			return SkillMaster.ParseList(serialized);
		}

        public List<SkillMaster> ParseList(string serialized)
        {
			return SkillMaster.ParseList(serialized);
		}
    }
}
