/*
 * Holds a map bookmark: its id, name, map coordinates and an optional user name whose presence
 * marks it as an alliance bookmark. ToString writes it as JSON, and Parse, ParseList and LoadJson
 * read it back through JsonExtensions.Create.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class BookmarkMap : IJsonLoadable<BookmarkMap>
    {
        #region Constructor
        public BookmarkMap()
        {
        }

        public BookmarkMap(int bookmarkMapId,string bookmarkMapName,int mapX,int mapY,string userName)
        {
            BookmarkMapId = bookmarkMapId;
            BookmarkMapName = bookmarkMapName;
            MapX = mapX;
            MapY = mapY;
            UserName = userName;
        }

        #endregion

        #region Methods


        /// <summary>
        /// それは同盟ブックマーク有無判定
        /// </summary>
        public bool IsAllianceBookmark()
        {
            // Any non-null UserName marks an alliance bookmark; null means it is not one.
            return UserName != null;
        }
        #endregion

#region Properties
                public int BookmarkMapId { get; set;}
                public string BookmarkMapName { get; set;}
                public int MapX { get; set;}
                public int MapY { get; set;}
                public string UserName { get; set;}
#endregion
    
        #region Implementation

        /// <summary>
        /// Writes the keys bookmark_map_id, bookmark_map_name, map_x, map_y and user_name in that
        /// order. A missing user name is written as the JSON literal null rather than passed to
        /// ToJson.
        /// </summary>
        public override string ToString()
        {
            string[] items = new string[5];
            items[0] = ("\"bookmark_map_id\":" + this.BookmarkMapId.ToJson());
            items[1] = ("\"bookmark_map_name\":" + this.BookmarkMapName.ToJson());
            items[2] = ("\"map_x\":" + this.MapX.ToJson());
            items[3] = ("\"map_y\":" + this.MapY.ToJson());
            items[4] = ("\"user_name\":" + (UserName == null ? "null" : this.UserName.ToJson()));
            return "{" + (string.Join(",", items)) + "}";
        }

        /// <summary>
        /// Returns the result of Parse instead of filling this instance's properties.
        /// </summary>
        public BookmarkMap LoadJson(JsonData json)
        {
            return BookmarkMap.Parse(json);
        }

        public static BookmarkMap Parse(string json)
        {
            return BookmarkMap.Parse(JsonMapper.ToObject(json));
        }

        public static BookmarkMap Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, default(BookmarkMap));
        }

        /// <summary>
        /// Parses a JSON array string into a list of bookmarks through the same
        /// JsonExtensions.Create path used for one object.
        /// </summary>
        public static List<BookmarkMap> ParseList(string json)
        {
            return JsonExtensions.Create(JsonMapper.ToObject(json), default(List<BookmarkMap>));
        }
        #endregion

    }
}
