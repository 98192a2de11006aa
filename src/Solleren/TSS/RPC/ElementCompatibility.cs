using System;
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	/// <summary>
	/// 属性相性
	/// Attribute Compatibility 
	/// </summary>
	public class ElementCompatibility : IJsonLoadable<ElementCompatibility>
	{
        /// <summary>
        /// Parameterless constructor, for code that builds the object before filling its
        /// properties.
        /// </summary>
        public ElementCompatibility() { }
		public ElementCompatibility(Element element, Element weakElement) {
			this.Element = element;
			this.WeakElement = weakElement;
		}

        /// <summary>
        /// 属性
        /// The element
        /// </summary>
		public Element Element { get; set; }
        /// <summary>
        /// 相性の悪い属性
        /// Attributes for bad compatibility
        /// </summary>
		public Element WeakElement { get; set; }
		
		/// <summary>
		/// The "this." prefix is needed because the property Element has the same name as its type
		/// Element; without it the name would resolve to the type.
		/// </summary>
		public override string ToString() {
			var memberList = new string[] {
"\"element\":" + this.Element.ToJson(),
"\"weak_element\":" + WeakElement.ToJson()
			};
			// The output has the shape {"element":..,"weak_element":..}.
			return "{" + string.Join(",", memberList) + "}";
		}
		
		/// <summary>
		/// JsonData を ElementCompatibility に変換
		/// </summary>
		public ElementCompatibility LoadJson(JsonData json)
		{
			// Ignores this instance and returns a newly parsed object, so the return value must be
			// used.
			return( Parse ( json) );
		}

		/// <summary>
		/// jsonからElementCompatibility(このクラス) のインスタンスにして返します
		/// </summary>
		public static ElementCompatibility Parse(string json)
		{
			// Parses the text into a JsonData tree, then maps that tree.
			return( Parse( JsonMapper.ToObject(json) ) );
		}

        /// <summary>
        /// JsonDataからElementCompatibility(このクラス) のデータを作ってくるよ
        /// </summary>
        public static ElementCompatibility Parse(JsonData jsonData)
        {
			// The typed null only picks the overload of Create that yields an
			// ElementCompatibility.
			return JsonExtensions.Create(jsonData, (ElementCompatibility)null);
        }

        /// <summary>
        /// jsonからElementCompatibility(このクラス)のリストを生成して返します
        /// </summary>
        public static List<ElementCompatibility> ParseList(string json)
        {
			// The root of the text must be a JSON array for this to produce a list.
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<ElementCompatibility>)null);
        }
	}
}
