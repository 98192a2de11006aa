/*
 * Writes a CardAssistAbilityMaster list as the comma-joined ToString text of its items inside
 * square brackets, giving "[]" for an empty list, and restores it through
 * CardAssistAbilityMaster.ParseList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;

namespace Solleren.TSS.RPC
{
	public partial class CardAssistAbilityMaster : RpcApiSet<CardAssistAbilityMaster>
	{
		
	}

	public class CardAssistAbilityMasterSerializer : Solleren.TSS.Models.Tasks.IToStringSerializer<List<CardAssistAbilityMaster>>
	{
		
		public string ToString(List<CardAssistAbilityMaster> value)
		{
			return "[" + String.Join(",", value.Select(x => x.ToString()).ToArray() ) + "]";
		}
		
		public List<CardAssistAbilityMaster> Parse(string serialized)
		{
			return CardAssistAbilityMaster.ParseList(serialized);
		}
	}

}
