/*
 * Carries two flags, IsIosSandboxMode and IsBeforeExamination, and moves them between JSON text
 * and this object. Text is read into JsonData with JsonMapper.ToObject, then Parse(JsonData)
 * builds the object via Create, and LoadJson takes the same path. ToString writes both flags back
 * as a JSON object.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// GetBeforeExaminationMobageNativeResponse.
    /// </summary>
    public class GetBeforeExaminationMobageNativeResponse : IJsonLoadable<GetBeforeExaminationMobageNativeResponse>
    {
        #region CONSTRUCTORS

        /// <summary>
        /// CONSTRUCTOR.
        /// </summary>
        public GetBeforeExaminationMobageNativeResponse()
        {
        }

        #endregion

        #region PROPERTIES

        public bool IsIosSandboxMode
        {
            get; set;
        }

        public bool IsBeforeExamination
        {
            get; set;
        }

        #endregion

        #region METHODS

        public override string ToString()
        {
            // Both fields are non-nullable bools, so neither needs a null check and each always
            // gets a value. A new, unset instance writes both as the ToJson text of false.
            string[] list = new string[]
            {
                "\"is_ios_sandbox_mode\":" + this.IsIosSandboxMode.ToJson()
                , "\"is_before_examination\":" + this.IsBeforeExamination.ToJson()
                , 

            };
            return "{" + string.Join(",", list) + "}";
        }

        /// <summary>
        /// load json data.
        /// </summary>
        /// <param name="json">json data.</param>
        /// <returns>if json != null, duplicated instance; otherwise, null.</returns>
        public GetBeforeExaminationMobageNativeResponse LoadJson(JsonData json)
        {
            // Delegates to Parse and returns its new object; the receiver's flags stay unchanged.
            return Parse(json);
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static GetBeforeExaminationMobageNativeResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        /// parse json.
        /// </summary>
        public static GetBeforeExaminationMobageNativeResponse Parse(JsonData jsonData)
        {
            return jsonData.Create<GetBeforeExaminationMobageNativeResponse>(null);
        }

        #endregion
    }
}
