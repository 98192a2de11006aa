/*
 * Holds one deck from a chain duel report and converts it to and from JSON. The deck carries a
 * total combat power, a formation ID, a special order name and a list of ChainDuelReportCard
 * entries. ToString writes the four values as a JSON object with snake_case keys. Each Parse
 * overload turns text into JsonData through JsonMapper and then into an object through
 * JsonExtensions.Create.
 */
using LitJson.Solleren;

using System.Linq;
using System.Collections.Generic;

using UnityEngine;

namespace Solleren.TSS.RPC {
	// =================================
	// ChainDuelReportDeck
	// =================================
	//
	// チェインデュエルレポートのデッキ
	//
	public class ChainDuelReportDeck : IJsonLoadable<ChainDuelReportDeck> {
		public ChainDuelReportDeck() {}
		
		public ChainDuelReportDeck(int combatPower, int formationId, string orderName, List<ChainDuelReportCard> card) {
			CombatPower = combatPower;
			FormationId = formationId;
			OrderName = orderName;
			Card = card;
		}
		
		/// <summary>
		/// 総戦力
		/// </summary>	
		public int CombatPower {
			get;
			set;
		}
		
		/// <summary>
		/// 編成ID
		/// </summary>	
		public int FormationId {
			get;
			set;
		}
		
		/// <summary>
		/// 特殊命令名
		/// </summary>	
		public string OrderName {
			get;
			set;
		}
		
		/// <summary>
		/// カード
		/// </summary>	
		public List<ChainDuelReportCard> Card {
			get;
			set;
		}
		
		public override string ToString(){			
			// Card has no null guard, so ToString needs Card to be set, because LINQ Select on a
			// null list throws; an empty list gives "card":[] and two cards give
			// "card":[{...},{...}].
			var elements = new string[]{
				"\"combat_power\":" + JsonExtensions.ToJson(CombatPower),
				"\"formation_id\":" + JsonExtensions.ToJson(FormationId),
				"\"order_name\":" + JsonExtensions.ToJson(OrderName),
				"\"card\":[" + string.Join(",", Card.Select(i=>JsonExtensions.ToJson(i)).ToArray())+"]"
			};
			return "{" + string.Join(",", elements) + "}";
		}
		
		/// <summary>
		/// Satisfies IJsonLoadable by handing off to the static Parse; this instance is left
		/// untouched, so callers must keep the returned object.
		/// </summary>
		public ChainDuelReportDeck LoadJson(JsonData json) {
			return Parse(json);	
		}
		
	  	public static ChainDuelReportDeck Parse(string json) {
      		return Parse(JsonMapper.ToObject(json));
    	}
		
		public static ChainDuelReportDeck Parse(JsonData jsonData) {	
			// The null cast holds no value: its static type only decides which
			// JsonExtensions.Create overload the compiler binds.
			return JsonExtensions.Create(jsonData, (ChainDuelReportDeck)null);
		}
		
		public static List<ChainDuelReportDeck> ParseList(string json) {
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<ChainDuelReportDeck>)null);
		}
	}
	
}
