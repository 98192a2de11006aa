using System.Collections.Generic;
using LitJson.Solleren;
using System.Linq;

namespace Solleren.TSS.RPC
{
	/// <summary>
	/// 計算式のパラメータ
	/// The calculation formula parameters
	/// </summary>
	public class ExpressionParameter : IJsonLoadable<ExpressionParameter>
	{
        /// <summary>
        /// Parameterless constructor, for code that builds the object before filling its
        /// properties.
        /// </summary>
        public ExpressionParameter() { }
		public ExpressionParameter(List<double> coefficients) {
			this.Coefficients = coefficients;
		}

        /// <summary>
        /// 係数の配列
        /// An array of coefficients
        /// </summary>
		public List<double> Coefficients { get; set; }
		
		/// <summary>
		/// Coefficients must be non-null, because Select throws on a null source. Each double is
		/// written through ToJson, in list order.
		/// </summary>
		public override string ToString() {
			var memberList = new string[] {
"\"coefficients\":[" + string.Join(",", Coefficients.Select(i => i.ToJson()).ToArray()) + "]"
			};
			// Two coefficients give {"coefficients":[a,b]}; an empty list gives
			// {"coefficients":[]}.
			return "{" + string.Join(",", memberList) + "}";
		}
		
		/// <summary>
		/// JsonData を ExpressionParameter に変換
		/// </summary>
		public ExpressionParameter LoadJson(JsonData json)
		{
			// Ignores this instance and returns a newly parsed object, so the return value must be
			// used.
			return( Parse ( json) );
		}

		/// <summary>
		/// jsonからExpressionParameter(このクラス) のインスタンスにして返します
		/// </summary>
		public static ExpressionParameter Parse(string json)
		{
			// Parses the text into a JsonData tree, then maps that tree.
			return( Parse( JsonMapper.ToObject(json) ) );
		}

        /// <summary>
        /// JsonDataからExpressionParameter(このクラス) のデータを作ってくるよ
        /// </summary>
        public static ExpressionParameter Parse(JsonData jsonData)
        {
			// The typed null only picks the overload of Create that yields an ExpressionParameter.
			return JsonExtensions.Create(jsonData, (ExpressionParameter)null);
        }

        /// <summary>
        /// jsonからExpressionParameter(このクラス)のリストを生成して返します
        /// </summary>
        public static List<ExpressionParameter> ParseList(string json)
        {
			// The root of the text must be a JSON array for this to produce a list.
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<ExpressionParameter>)null);
        }
	}
}
