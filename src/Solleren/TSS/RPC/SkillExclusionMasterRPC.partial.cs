/*
 * Turns a SkillExclusionMaster list into bracketed, comma-separated item texts and rebuilds it
 * with SkillExclusionMaster.ParseList, giving "[]" for an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;

namespace Solleren.TSS.RPC
{
	public partial class SkillExclusionMaster : RpcApiSet<SkillExclusionMaster>
	{
		
	}

	public class SkillExclusionMasterSerializer: Solleren.TSS.Models.Tasks.IToStringSerializer<List<SkillExclusionMaster>>
	{

		public string ToString(List<SkillExclusionMaster> value)
		{
			return "[" + String.Join(",", value.Select(x => x.ToString()).ToArray() ) + "]";
		}

		public List<SkillExclusionMaster> Parse(string serialized)
		{
			return SkillExclusionMaster.ParseList(serialized);
		}
		/// <summary>
		/// Same parse as Parse, offered under the ParseList name.
		/// </summary>
		public List<SkillExclusionMaster> ParseList(string serialized)
		{
			return SkillExclusionMaster.ParseList(serialized);
		}
	}

}
