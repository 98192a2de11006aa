/*
 * Holds one formation's id, name and positions, parsed from and written back to JSON. Each
 * position carries a list of FormationRatio entries indexed by parameter. The helpers read
 * parameter names from the first position and regroup ratios by parameter index across the first
 * three positions.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class FormationMaster : IJsonLoadable<FormationMaster>
	{
		public FormationMaster()
		{
			
		}

		public FormationMaster(
			int formationId,
			string formationName,
			List<FormationPosition> formationPositions)
		{
			FormationId = formationId;
			FormationName = formationName;
			FormationPositions = formationPositions;
		}

		/// <summary>
		/// Names come from position 0 only, and index must fall within its PositionRatio list.
		/// </summary>
		public string GetParameterName(int index)
		{
			return FormationPositions [ 0 ].PositionRatio [ index ].ParameterName;
		}

		/// <summary>
		/// Transposes position-major ratios into parameter-major columns of three. Example: with
		/// two parameters, column 0 holds parameter 0 of positions 0, 1 and 2. Requires at least
		/// three positions, each with at least as many ratios as position 0.
		/// </summary>
		public List<List<FormationRatio>> GetFormationRatioColumns()
		{
			List<List<FormationRatio>> columns = new List<List<FormationRatio>>();

			for (int i = 0; i < FormationPositions [ 0 ].PositionRatio.Count; i++)
			{
				columns.Add(
					new List<FormationRatio> {
						FormationPositions [ 0 ].PositionRatio [ i ],
						FormationPositions [ 1 ].PositionRatio [ i ],
						FormationPositions [ 2 ].PositionRatio [ i ]
					});
			}
			
			return columns;
		}

		public int FormationId { get; set; }
		public string FormationName { get; set; }
		public List<FormationPosition> FormationPositions { get; set; }

		public override string ToString()
		{
			var items = new List<string>
			{
				"\"formation_id\":" + this.FormationId.ToJson(),
				"\"formation_name\":" + this.FormationName.ToJson(),
				"\"formation_positions\":[" + string.Join(",",
					(from item in this.FormationPositions select ((FormationPosition)item).ToJson()).ToArray()) + "]"
			};
			return "{" + string.Join(",", items.ToArray()) + "}";
		}
		/// <summary>
		/// Returns a new parsed object rather than filling this one.
		/// </summary>
		public FormationMaster LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static FormationMaster Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		public static FormationMaster Parse(JsonData jsonData)
		{
			return jsonData.Create((FormationMaster)null);
		}

		public static List<FormationMaster> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create((List<FormationMaster>)null);
		}
	}
}
