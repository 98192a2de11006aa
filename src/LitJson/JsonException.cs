using System;

namespace LitJson.Solleren
{
    /// <summary>
    /// Thrown when JSON text cannot be parsed.
    /// </summary>
    public class JsonException : ApplicationException
    {
        public JsonException(string message, Exception innerException) : base(message, innerException) { }
    }
}
