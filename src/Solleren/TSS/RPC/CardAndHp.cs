using LitJson.Solleren;
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// 戦闘レポート
    /// / response / card_and_hps
    /// </summary>
    public class CardAndHp : IDuelReportCard
        , IJsonLoadable<CardAndHp>
    {
        public CardAndHp()
        {
        }
        /// <summary>
        /// 戦闘レポート
        /// </summary>
        /// <param name="cardNumber">カード番号 / num / true</param>
        /// <param name="maxHp">戦闘前HP（※戦闘開始HPがバグる事があるので使わない、EndHPで代用） / num / true</param>
        /// <param name="hp">戦闘後HP / num / true</param>
        public CardAndHp(int cardNumber, int maxHp, int hp)
        {
            this.CardNumber = cardNumber;
            this.MaxHp = maxHp;
            this.Hp = hp;
        }

        /// <summary>
        /// 戦闘前HP（※戦闘開始HPがバグる事があるので使わない、EndHPで代用） / num / true
        /// </summary>
        public int StartHp { get { return this.MaxHp; } }
        /// <summary>
        /// 戦闘後HP / num / true
        /// </summary>
        public int EndHp { get { return this.Hp; } }

        /// <summary>
        /// カード番号 / num / true
        /// </summary>
        public int CardNumber { set; get; }
        /// <summary>
        /// 戦闘前HP（※戦闘開始HPがバグる事があるので使わない、EndHPで代用） / num / true
        /// </summary>
        public int MaxHp { set; get; }
        /// <summary>
        /// 戦闘後HP / num / true
        /// </summary>
        public int Hp { set; get; }

        public override string ToString()
        {
            // Keys match the server's card_and_hps fields so Parse can read this output back.
            string[] jsons = new string[]
			{
                "\"card_number\":" + this.CardNumber.ToJson(),
                "\"max_hp\":" + this.MaxHp.ToJson(),
                "\"hp\":" + this.Hp.ToJson()
            };

            return "{" + string.Join(",", jsons) + "}";
        }

        /// <summary>
        /// Builds and returns a fresh object from the JSON; the receiver's fields are not changed.
        /// </summary>
        public CardAndHp LoadJson(JsonData json)
        {
            return CardAndHp.Parse(json);
        }

        public static CardAndHp Parse(string json)
        {
            return CardAndHp.Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        /// All four parse paths end here, so field mapping lives in JsonExtensions.Create.
        /// </summary>
        public static CardAndHp Parse(JsonData jsonData)
        {
            return JsonExtensions.Create<CardAndHp>(jsonData);
        }

        /// <summary>
        /// Expects a JSON array at the top level, one object per card.
        /// </summary>
        public static List<CardAndHp> ParseList(string json)
        {
            return JsonExtensions.Create<List<CardAndHp>>(JsonMapper.ToObject(json));
        }
    }
    
}
