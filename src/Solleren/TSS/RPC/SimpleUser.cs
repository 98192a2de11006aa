/*
 * A user ID and name pair exchanged with the server. It is parsed from JSON through LitJson's
 * Create. ToString writes it back as a JSON object with user_id and user_name keys.
 */
using System.Linq;
using System.Collections.Generic;
using Solleren.TSS;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class SimpleUser : IJsonLoadable<SimpleUser>
    {
        public SimpleUser()
        {
        }

        public SimpleUser(int userId, string userName)
        {
            this.UserId = userId;
            this.UserName = userName;
        }

        /// <summary>
        /// シャローコピーを行います。
        /// </summary>
        public SimpleUser DeepCopy()
        {
            // Both members are an int and an immutable string, so the clone shares nothing that
            // can be changed through the original.
            return (SimpleUser)this.MemberwiseClone();
        }


        public int UserId { get; set; }
        public string UserName { get; set; }

        public override string ToString()
        {
            var _data = new string[]
            {
                "\"user_id\":"+ UserId.ToJson(),
                "\"user_name\":"+ UserName.ToJson(),
            };
            // The fragments are joined with commas and wrapped in braces to form a single JSON
            // object.
            return "{"+string.Join(",", _data)+"}";
        }


        #region IJsonLoadable<SimpleUser> メンバー
        /// <summary>
        /// Ignores the current instance's values and returns a new object built by Parse.
        /// </summary>
        public SimpleUser LoadJson(JsonData json)
        {
            return Parse(json);
        }

        #endregion


        #region static 変換
        public static SimpleUser Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        public static SimpleUser Parse(JsonData jsonData)
        {
            return jsonData.Create<SimpleUser>();
        }
        public static List<SimpleUser> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create<List<SimpleUser>>();
        }
        #endregion
    }
}
