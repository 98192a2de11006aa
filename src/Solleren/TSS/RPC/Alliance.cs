/*
 * Holds an alliance's id and name. It writes them to JSON through ToString and reads them back
 * through Parse and LoadJson, which delegate to JsonExtensions.Create. ClampAllianceName shortens
 * the name for display.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class Alliance : IJsonLoadable<Alliance>
    {
        #region Constructor
        public Alliance()
        {
        }

        public Alliance(int allianceId,string allianceName)
        {
            AllianceId = allianceId;
            AllianceName = allianceName;
        }

        #endregion

        #region Methods


        public string ClampAllianceName()
        {
            // Uses a default limit of 5 characters.
            return ClampAllianceName(5);
        }

        /// <summary>
        /// AllianceName must be non-null, and a limit below 1 throws when the name is longer. For
        /// example, with a limit of 5, "ABCDEFG" (length 7) becomes "ABCD" followed by the ellipsis
        /// term; a name of length 5 or less is returned unchanged.
        /// </summary>
        public string ClampAllianceName(int characterLimit)
        {
            if (characterLimit < AllianceName.Length)
                return AllianceName.Substring(0, characterLimit - 1) + TermDefinition.Instance.Ellipsis;
            return AllianceName;
        }
        #endregion

#region Properties
                public int AllianceId { get; set;}
                public string AllianceName { get; set;}
#endregion
    
        #region Implementation

        /// <summary>
        /// Builds a JSON object with keys alliance_id and alliance_name, each value formatted by
        /// the ToJson extension.
        /// </summary>
        public override string ToString()
        {
            string[] items = new string[2];
            items[0] = ("\"alliance_id\":" + this.AllianceId.ToJson());
            items[1] = ("\"alliance_name\":" + this.AllianceName.ToJson());
            return "{" + (string.Join(",", items)) + "}";
        }

        /// <summary>
        /// Returns the result of Parse instead of filling this instance's properties.
        /// </summary>
        public Alliance LoadJson(JsonData json)
        {
            return Alliance.Parse(json);
        }

        public static Alliance Parse(string json)
        {
            return Alliance.Parse(JsonMapper.ToObject(json));
        }

        public static Alliance Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, default(Alliance));
        }

        /// <summary>
        /// Turns a JSON array string into a list through the same JsonExtensions.Create path used
        /// for a single object.
        /// </summary>
        public static List<Alliance> ParseList(string json)
        {
            return JsonExtensions.Create(JsonMapper.ToObject(json), default(List<Alliance>));
        }
        #endregion

    }
}
