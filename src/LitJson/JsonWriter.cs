using System.Text;

namespace LitJson.Solleren
{
    /// <summary>
    /// Writes JSON text token by token into a StringBuilder.
    /// </summary>
    public class JsonWriter : global::LitJson.JsonWriter
    {
        public JsonWriter(StringBuilder sb) : base(sb) { }
    }
}
