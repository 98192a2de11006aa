/*
 * Saves a SkillElementRestrictionMaster list by joining its items' ToString texts with commas
 * inside square brackets, so an empty list becomes "[]", and reads the text back through
 * SkillElementRestrictionMaster.ParseList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;

namespace Solleren.TSS.RPC
{
	public partial class SkillElementRestrictionMaster : RpcApiSet<SkillElementRestrictionMaster>
	{
		
	}

	public class SkillElementRestrictionMasterSerializer: Solleren.TSS.Models.Tasks.IToStringSerializer<List<SkillElementRestrictionMaster>>
	{

		public string ToString(List<SkillElementRestrictionMaster> value)
		{
			return "[" + String.Join(",", value.Select(x => x.ToString()).ToArray() ) + "]";
		}

		public List<SkillElementRestrictionMaster> Parse(string serialized)
		{
			return SkillElementRestrictionMaster.ParseList(serialized);
		}
		/// <summary>
		/// Gives the same result as Parse under the ParseList name.
		/// </summary>
		public List<SkillElementRestrictionMaster> ParseList(string serialized)
		{
			return SkillElementRestrictionMaster.ParseList(serialized);
		}
	}

}
