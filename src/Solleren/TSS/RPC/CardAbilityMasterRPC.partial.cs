/*
 * Saves a CardAbilityMaster list by joining each item's ToString text with commas inside square
 * brackets, so an empty list becomes "[]", and reads it back with CardAbilityMaster.ParseList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;

namespace Solleren.TSS.RPC
{
	public partial class CardAbilityMaster : RpcApiSet<CardAbilityMaster>
	{
		
	}

	public class CardAbilityMasterSerializer : Solleren.TSS.Models.Tasks.IToStringSerializer<List<CardAbilityMaster>>
	{
		
		public string ToString(List<CardAbilityMaster> value)
		{
			return "[" + String.Join(",", value.Select(x => x.ToString()).ToArray() ) + "]";
		}
		
		public List<CardAbilityMaster> Parse(string serialized)
		{
			return CardAbilityMaster.ParseList(serialized);
		}
	}

}
