/*
 * Stores a SkillLearnMaster list as its items' ToString texts joined by commas inside square
 * brackets and restores it through SkillLearnMaster.ParseList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;

namespace Solleren.TSS.RPC
{
	public partial class SkillLearnMaster : RpcApiSet<SkillLearnMaster>
	{
		
	}

	public class SkillLearnMasterSerializer: Solleren.TSS.Models.Tasks.IToStringSerializer<List<SkillLearnMaster>>
	{

		public string ToString(List<SkillLearnMaster> value)
		{
			return "[" + String.Join(",", value.Select(x => x.ToString()).ToArray() ) + "]";
		}

		public List<SkillLearnMaster> Parse(string serialized)
		{
			return SkillLearnMaster.ParseList(serialized);
		}
		/// <summary>
		/// Gives the same list as Parse for the same text.
		/// </summary>
		public List<SkillLearnMaster> ParseList(string serialized)
		{
			return SkillLearnMaster.ParseList(serialized);
		}
	}

}
