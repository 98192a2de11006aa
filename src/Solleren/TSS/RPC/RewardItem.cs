/*
 * Holds one reward entry exchanged as JSON: an optional id, a numeric type code, an image key, a
 * count, an optional card number and a display name. An instance is either built empty and filled
 * through its setters or built by the full constructor. The static Parse and ParseList methods
 * build instances from JSON text or a JsonData tree. ToString writes the same six fields back out
 * as a JSON object with snake_case keys, and FormattedName combines Name and Count through a
 * shared term format string.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Solleren.TSS;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// 報酬アイテムクラス
    /// </summary>
    public class RewardItem : IJsonLoadable<RewardItem>
    {
        /// <summary>
        /// 報酬タイプ
        /// </summary>
        public enum RewardTypes : int
        {
            /// <summary>
            /// Each member has an explicit value so that the int held in RewardType can be cast to
            /// this enum. The values are not contiguous, so casting an unlisted int gives an
            /// unnamed enum value instead of failing.
            /// </summary>
            Money = 1,
            Mana = 2,
            Crystal = 3,
            KP = 4,
            SP = 5,
            CP = 6,
            TicketOfChampion = 7,
            TicketOfHero = 8,
            TicketOfKnight = 9,
            Card = 10,
            Fame = 11,
            TicketOfGold = 12,
            Medal = 13,
            TicketOfGoddess = 14,
            CollaboPoint = 16,
            TicketOfRyumon = 27,
        }

        #region constructor

        /// <summary>
        /// Leaves every property at its default: null for the strings and nullable ints, 0 for
        /// RewardType and Count.
        /// </summary>
        public RewardItem()
        {
        }

        /// <summary>
        /// Copies each argument into its property unchanged, with no validation. rewardId and
        /// cardNumber may be null.
        /// </summary>
        public RewardItem(
            int? rewardId
            , int rewardType
            , string imageId
            , int count
            , int? cardNumber
            , string name
            )
        {
            this.RewardId = rewardId;
            this.RewardType = rewardType;
            this.ImageId = imageId;
            this.Count = count;
            this.CardNumber = cardNumber;
            this.Name = name;
        }

        #endregion

        #region プロパティ

        //報酬の数量付きの名前
        public string FormattedName { get { return string.Format(TermDefinition.Instance.WarRewardFormat, Name, Count); } }

        #endregion

        #region メソッド

        //報酬アイテムの種類の説明文を取得する
        public string GetRewardTypesDescription()
        {
            // Returns Name as it is, without consulting RewardType, so two rewards of different
            // types with the same name give the same text.
            return Name;
        }

        #endregion

        #region json members

        /// <summary>
        /// RewardId and CardNumber are nullable, and ToString writes a JSON null literal for them
        /// instead of calling ToJson.
        /// </summary>
        public int? RewardId { get; set; }
        /// <summary>
        /// Kept as a raw int rather than RewardTypes, so any code the server sends survives a round
        /// trip. Cast it to RewardTypes where a named type is needed.
        /// </summary>
        public int RewardType { get; set; }
        public string ImageId { get; set; }
        public int Count { get; set; }
        public int? CardNumber { get; set; }
        public string Name { get; set; }

        #endregion

        /// <summary>
        /// このクラスのインスタンスからJSONを構築する
        /// このメソッドの実装はツールにより追加されました
        /// </summary>
        /// <returns>JSON</returns>
        public override string ToString()
        {
            // Each entry is a finished "key":value fragment. A null RewardId, for example, becomes
            // "reward_id":null. The return line joins the fragments with commas and wraps them in
            // braces.
            var dictionary = new[] {
                "\"reward_id\":" + (RewardId == null ? "null" : JsonExtensions.ToJson(RewardId)), // reward_id
                "\"reward_type\":" + JsonExtensions.ToJson(RewardType), // reward_type
                "\"image_id\":" + (ImageId == null ? "null" : JsonExtensions.ToJson(ImageId)), // image_id
                "\"count\":" + JsonExtensions.ToJson(Count), // count
                "\"card_number\":" + (CardNumber == null ? "null" : JsonExtensions.ToJson(CardNumber)), // card_number
                "\"name\":" + JsonExtensions.ToJson(Name), // name
            };
            return "{" + string.Join(",", dictionary) + "}";
        }

        /// <summary>
        /// JSONオブジェクトからこのクラスのインスタンスを作成する
        /// このメソッドの実装はJsonLoadableを元に、ツールにより追加されました
        /// </summary>
        /// <param name="json">JSONオブジェクト</param>
        /// <returns>このクラスのインスタンス</returns>
        public RewardItem LoadJson(JsonData json)
        {
            // Does not read or fill this instance. It delegates to the static Parse and returns
            // that result, so callers must use the returned object.
            return Parse(json);
        }

        /// <summary>
        /// JSON文字列からこのクラスのインスタンスを作成する
        /// このメソッドの実装はツールにより追加されました
        /// </summary>
        /// <param name="json">JSON文字列</param>
        /// <returns>このクラスのインスタンス</returns>
        public static RewardItem Parse(string json)
        {
            // Turns the text into a JsonData tree first, then reuses the JsonData overload so both
            // entry points build objects the same way.
            return Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        /// JSONオブジェクトからこのクラスのインスタンスを作成する
        /// このメソッドの実装はツールにより追加されました
        /// </summary>
        /// <param name="jsonData">JSONオブジェクト</param>
        /// <returns>このクラスのインスタンス</returns>
        public static RewardItem Parse(JsonData jsonData)
        {
            // The typed null passes no existing instance. Its static type tells Create which type
            // to build.
            return jsonData.Create((RewardItem)null);
        }

        /// <summary>
        /// JSON文字列からこのクラスのインスタンスのリストを作成する
        /// リスト構造の外部JSONのルートコンテナが配列の場合はこちらのメソッドを使用する
        /// このメソッドの実装はツールにより追加されました
        /// </summary>
        /// <param name="json">JSON文字列</param>
        /// <returns>このクラスのインスタンス</returns>
        public static List<RewardItem> ParseList(string json)
        {
            // For JSON text whose root is an array. The whole array becomes a list in one Create
            // call targeting List<RewardItem>.
            return JsonMapper.ToObject(json).Create((List<RewardItem>)null);
        }
    }
}
