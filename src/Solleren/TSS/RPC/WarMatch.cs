/*
 * Holds one war match schedule entry read from JSON, with a JSON-style ToString for the same five
 * fields. Parsing goes through the LitJson-based Create extension, and CanEntry decides whether a
 * given entry method is allowed for this match.
 */
using System.Collections.Generic;
using Solleren.Extensions;
using Solleren.TSS.Models;
using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
	public class WarMatch : IJsonLoadable<WarMatch>
	{
		public WarMatch()
		{
		}

		public WarMatch(string matchingTime, string startTime, int scheduleId, bool isEntry, int createdTeamNum)
		{
			this.MatchingTime = matchingTime;
			this.StartTime = startTime;
			this.ScheduleId = scheduleId;
			this.IsEntry = isEntry;
			this.CreatedTeamNum = createdTeamNum;
		}

		/// <summary>
		/// Only SelectTeam is restricted: it needs at least one created team, so CreatedTeamNum 0
		/// returns false. Free entry, team creation and any other method return true.
		/// </summary>
		public bool CanEntry(StrifeModel.EntryMethods entryMethod)
		{
			switch (entryMethod)
			{
				case StrifeModel.EntryMethods.FreeEntry:
				case StrifeModel.EntryMethods.CreateTeam:
					return true;
				case StrifeModel.EntryMethods.SelectTeam:
					return 0 < CreatedTeamNum;
			}

			return true;
		}

		public string MatchingTime { get; set; }
		public string StartTime { get; set; }
		public int ScheduleId { get; set; }
		public bool IsEntry { get; set; }
		public int CreatedTeamNum { get; set; }

		public override string ToString()
		{
			var jsonParts = new []
			{
				"\"matching_time\":" + MatchingTime.ToJson(),
				"\"start_time\":" + StartTime.ToJson(),
				"\"schedule_id\":" + ScheduleId.ToJson(),
				"\"is_entry\":" + IsEntry.ToJson(),
				"\"created_team_num\":" + CreatedTeamNum.ToJson()
			};

			// Keys appear in constructor order, joined by commas inside one pair of braces.
			return "{" + string.Join( "," , jsonParts ) + "}";
		}

		#region IJsonLoadable<T>

		/// <summary>
		/// Does not fill this instance; it returns the result of Parse.
		/// </summary>
		public WarMatch LoadJson(JsonData json)
		{
			return Parse(json);
		}

		#endregion

		public static WarMatch Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		public static WarMatch Parse(JsonData jsonData)
		{
			return jsonData.Create<WarMatch>();
		}

		public static List<WarMatch> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create<List<WarMatch>>();
		}
	}
}
