using System.Collections.Generic;
using LitJson.Solleren;
using System.Linq;

namespace Solleren.TSS.RPC
{
	/// <summary>
	/// 計算式
	/// Expression 
	/// </summary>
	public class Expression : IJsonLoadable<Expression>
	{
        /// <summary>
        /// Parameterless constructor, for code that builds the object before filling its
        /// properties.
        /// </summary>
        public Expression() { }
		public Expression(int expressionId, List<ExpressionParameter> parametersByLevel) {
			this.ExpressionId = expressionId;
			this.ParametersByLevel = parametersByLevel;
		}

        /// <summary>
        /// 計算式ID
        /// Expression ID
        /// </summary>
		public int ExpressionId { get; set; }
        /// <summary>
        /// スキルレベルごとの計算パラメータ群
        /// Calculation parameter, such as for each skill level
        /// </summary>
		public List<ExpressionParameter> ParametersByLevel { get; set; }
		
		/// <summary>
		/// ParametersByLevel must be non-null, because Select throws on a null source. Each entry
		/// is written through its own ToJson, in list order.
		/// </summary>
		public override string ToString() {
			var memberList = new string[] {
"\"expression_id\":" + ExpressionId.ToJson(),
"\"parameters_by_level\":[" + string.Join(",", ParametersByLevel.Select(i => i.ToJson()).ToArray()) + "]"
			};
			// An empty list gives {"expression_id":..,"parameters_by_level":[]}.
			return "{" + string.Join(",", memberList) + "}";
		}
		
		/// <summary>
		/// JsonData を Expression に変換
		/// </summary>
		public Expression LoadJson(JsonData json)
		{
			// Ignores this instance and returns a newly parsed object, so the return value must be
			// used.
			return( Parse ( json) );
		}

		/// <summary>
		/// jsonからExpression(このクラス) のインスタンスにして返します
		/// </summary>
		public static Expression Parse(string json)
		{
			// Parses the text into a JsonData tree, then maps that tree.
			return( Parse( JsonMapper.ToObject(json) ) );
		}

        /// <summary>
        /// JsonDataからExpression(このクラス) のデータを作ってくるよ
        /// </summary>
        public static Expression Parse(JsonData jsonData)
        {
			// The typed null only picks the overload of Create that yields an Expression.
			return JsonExtensions.Create(jsonData, (Expression)null);
        }

        /// <summary>
        /// jsonからExpression(このクラス)のリストを生成して返します
        /// </summary>
        public static List<Expression> ParseList(string json)
        {
			// The root of the text must be a JSON array for this to produce a list.
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<Expression>)null);
        }
	}
}
