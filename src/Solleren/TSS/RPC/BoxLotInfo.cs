/*
 * Holds the box gacha state read from a response and turns it back into JSON. Both Parse overloads
 * and LoadJson build instances through JsonExtensions.Create, and ToString writes the same
 * snake_case keys back out. GetBoxCardsRemainCount sums the remaining stock of the box cards,
 * optionally filtered by rarity looked up in the current game model's card master.
 */
using LitJson.Solleren;
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// 服获ボックスガチャ
    /// / response / box_lot_info
    /// </summary>
    public class BoxLotInfo
        : IJsonLoadable<BoxLotInfo>
    {
        public BoxLotInfo()
        {
        }
        /// <summary>
        /// 服获ボックスガチャ
        /// </summary>
        /// <param name="lotGroupId">ガチャグループID / num / true</param>
        /// <param name="imageUrl">デフォルトガチャ画像URL / str / false</param>
        /// <param name="resetLimitCount">00時までのリセット可能数 / num / true</param>
        /// <param name="resetMaxCount">00時までのリセットの１日の最大数 / num / true</param>
        /// <param name="boxCards">ボックス内の服获済みカード / true / false</param>
        /// <param name="lot">抽选余り情报 / true / false</param>
        public BoxLotInfo(int lotGroupId, string imageUrl, int resetLimitCount, int resetMaxCount, List<BoxLotCard> boxCards, Lot lot)
        {
            // Assigns the list and Lot references as given, so changes the caller later makes to
            // boxCards are visible through BoxCards.
            this.LotGroupId = lotGroupId;
            this.ImageUrl = imageUrl;
            this.ResetLimitCount = resetLimitCount;
            this.ResetMaxCount = resetMaxCount;
            this.BoxCards = boxCards;
            this.Lot = lot;
        }

        /// <summary>
        /// ガチャグループID / num / true
        /// </summary>
        public int LotGroupId { set; get; }
        /// <summary>
        /// デフォルトガチャ画像URL / str / false
        /// </summary>
        public string ImageUrl { set; get; }
        /// <summary>
        /// 00時までのリセット可能数 / num / true
        /// </summary>
        public int ResetLimitCount { set; get; }
        /// <summary>
        /// 00時までのリセットの１日の最大数 / num / true
        /// </summary>
        public int ResetMaxCount { set; get; }
        /// <summary>
        /// ボックス内の服获済みカード / true / false
        /// </summary>
        public List<BoxLotCard> BoxCards { set; get; }
        /// <summary>
        /// 抽选余り情报 / true / false
        /// </summary>
        public Lot Lot { set; get; }

        /// <summary>
        /// ボックスカードの在庫数
        /// </summary>
        /// <param name="rarity">ボックスガチャの場合は指定しない</param>
        /// <returns></returns>
        public int GetBoxCardsRemainCount(Rarity? rarity = null)
        {
            // Null entries and cards with no master record are skipped, so they add nothing to the
            // total.
            int count = 0;
            if (BoxCards != null)
            {
                for (int i = 0; i < BoxCards.Count; i++)
                {
                    if(BoxCards[i] != null)
                    {
                        // Needs GameModel.Current and its Master to exist whenever BoxCards holds
                        // a non-null entry.
                        CardCharacterMaster cardMaster = Models.GameModel.Current.Master.GetCardMaster(BoxCards[i].CardNumber);
                        if (cardMaster != null)
                        {
                            // With no rarity every card counts. Example: card A (rare, RemainNum
                            // 3) and card B (normal, RemainNum 2) give 5 with no rarity, and 3
                            // when rare is requested.
                            if(!rarity.HasValue || cardMaster.Rarity == rarity.Value)
                            {
                                count += BoxCards[i].RemainNum;
                            }
                        }
                    }
                }
            }
            return count;
        }

        public override string ToString()
        {
            // A null BoxCards is written as [], so null and empty lists give the same JSON.
            string[] jsons = new string[]
			{
                "\"lot_group_id\":" + this.LotGroupId.ToJson(),
                "\"image_url\":" + this.ImageUrl.ToJson(),
                "\"reset_limit_count\":" + this.ResetLimitCount.ToJson(),
                "\"reset_max_count\":" + this.ResetMaxCount.ToJson(),
                "\"box_cards\":[" + string.Join(",", (BoxCards ?? new List<BoxLotCard>()).Select((i) => i.ToJson()).ToArray()) + "]",
                "\"lot\":" + this.Lot.ToJson()
            };

            // Joins the pieces into one object, such as {"lot_group_id":1,...,"lot":...}.
            return "{" + string.Join(",", jsons) + "}";
        }

        /// <summary>
        /// Ignores this instance's values and returns a new object, leaving the receiver unchanged.
        /// </summary>
        public BoxLotInfo LoadJson(JsonData json)
        {
            return BoxLotInfo.Parse(json);
        }

        public static BoxLotInfo Parse(string json)
        {
            // Converts the text to JsonData first, so string and JsonData input go through the
            // same Create call.
            return BoxLotInfo.Parse(JsonMapper.ToObject(json));
        }

        public static BoxLotInfo Parse(JsonData jsonData)
        {
            return JsonExtensions.Create<BoxLotInfo>(jsonData);
        }

        public static List<BoxLotInfo> ParseList(string json)
        {
            return JsonExtensions.Create<List<BoxLotInfo>>(JsonMapper.ToObject(json));
        }
    }

}
