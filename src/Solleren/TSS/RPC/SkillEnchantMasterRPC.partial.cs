/*
 * Serializes a SkillEnchantMaster list as the comma-joined ToString text of its items in square
 * brackets and parses it back with SkillEnchantMaster.ParseList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;

namespace Solleren.TSS.RPC
{
	public partial class SkillEnchantMaster : RpcApiSet<SkillEnchantMaster>
	{
		
	}

	public class SkillEnchantMasterSerializer: Solleren.TSS.Models.Tasks.IToStringSerializer<List<SkillEnchantMaster>>
	{

		public string ToString(List<SkillEnchantMaster> value)
		{
			return "[" + String.Join(",", value.Select(x => x.ToString()).ToArray() ) + "]";
		}

		public List<SkillEnchantMaster> Parse(string serialized)
		{
			return SkillEnchantMaster.ParseList(serialized);
		}
		/// <summary>
		/// Returns exactly what Parse returns for the same text.
		/// </summary>
		public List<SkillEnchantMaster> ParseList(string serialized)
		{
			return SkillEnchantMaster.ParseList(serialized);
		}
	}

}
