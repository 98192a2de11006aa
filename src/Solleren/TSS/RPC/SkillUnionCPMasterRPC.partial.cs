/*
 * Writes a SkillUnionCPMaster list as the bracketed, comma-joined ToString of each item, with "[]"
 * for none, and reads it back using SkillUnionCPMaster.ParseList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;

namespace Solleren.TSS.RPC
{
	public partial class SkillUnionCPMaster : RpcApiSet<SkillUnionCPMaster>
	{
		
	}

	public class SkillUnionCPMasterSerializer: Solleren.TSS.Models.Tasks.IToStringSerializer<List<SkillUnionCPMaster>>
	{

		public string ToString(List<SkillUnionCPMaster> value)
		{
			return "[" + String.Join(",", value.Select(x => x.ToString()).ToArray() ) + "]";
		}

		public List<SkillUnionCPMaster> Parse(string serialized)
		{
			return SkillUnionCPMaster.ParseList(serialized);
		}
		/// <summary>
		/// Returns the same result as Parse.
		/// </summary>
		public List<SkillUnionCPMaster> ParseList(string serialized)
		{
			return SkillUnionCPMaster.ParseList(serialized);
		}
	}

}
