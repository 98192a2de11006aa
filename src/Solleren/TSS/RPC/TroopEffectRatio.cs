/*
 * Holds six double correction ratios, one per card stat, exchanged with the server as JSON.
 * GetStatus maps a CardCharacterMaster.CardParameter value to the matching ratio, so callers can
 * look a ratio up by parameter rather than by property. JSON conversion follows the other RPC
 * classes: Parse and ParseList build instances, and ToString writes the six values with lowercase
 * keys.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// クライアント-サーバー間でデータを送受信する際に用いる軍旗補正率をデータを組として格納するクラス
    /// </summary>
    public class TroopEffectRatio : IJsonLoadable<TroopEffectRatio>
    {
       /// <summary>
       /// Every ratio starts at 0.0, so a ratio never set reads as zero, not one.
       /// </summary>
       public TroopEffectRatio()
        {
        }

        /// <summary>
        /// Stores the six ratios unchanged, with no range check.
        /// </summary>
        public TroopEffectRatio(
            double hp,
            double mp,
            double attack,
            double speed,
            double move,
            double destroy
        )
        {
            this.Hp = hp;
            this.Mp = mp;
            this.Attack = attack;
            this.Speed = speed;
            this.Move = move;
            this.Destroy = destroy;
        }

        public double GetStatus(CardCharacterMaster.CardParameter statusParameter)
        {
            // Maps exactly six CardParameter members to their properties.
            switch (statusParameter)
            {
                case CardCharacterMaster.CardParameter.MAX_HP:
                    return this.Hp;
                case CardCharacterMaster.CardParameter.MAX_MP:
                    return this.Mp;
                case CardCharacterMaster.CardParameter.ATTACK:
                    return this.Attack;
                case CardCharacterMaster.CardParameter.SPEED:
                    return this.Speed;
                case CardCharacterMaster.CardParameter.MOVE:
                    return this.Move;
                case CardCharacterMaster.CardParameter.DESTROY:
                    return this.Destroy;
                default:
                    // Returns 0 for any parameter without a ratio. A caller that multiplies by the
                    // result therefore gets 0 for that stat, not an unchanged value.
                    return 0;
            }
        }

        #region json members

        /// <summary>
        /// Non-nullable doubles, so no ratio can be absent.
        /// </summary>
        public double Hp { get; set; }
        public double Mp { get; set; }
        public double Attack { get; set; }
        public double Speed { get; set; }
        public double Move { get; set; }
        public double Destroy { get; set; }

        #endregion

        /// <summary>
        /// このクラスのインスタンスからJSONを構築する
        /// このメソッドの実装はツールにより追加されました
        /// </summary>
        /// <returns>JSON</returns>
        public override string ToString()
        {
            // All six fields are plain doubles, so no null branches are needed. Number formatting
            // is left to JsonExtensions.ToJson.
            var dictionary = new[] {
                "\"hp\":" + JsonExtensions.ToJson(Hp), // hp
                "\"mp\":" + JsonExtensions.ToJson(Mp), // mp
                "\"attack\":" + JsonExtensions.ToJson(Attack), // attack
                "\"speed\":" + JsonExtensions.ToJson(Speed), // speed
                "\"move\":" + JsonExtensions.ToJson(Move), // move
                "\"destroy\":" + JsonExtensions.ToJson(Destroy), // destroy
            };
            return "{" + string.Join(",", dictionary) + "}";
        }

        /// <summary>
        /// JSONオブジェクトからこのクラスのインスタンスを作成する
        /// このメソッドの実装はJsonLoadableを元に、ツールにより追加されました
        /// </summary>
        /// <param name="json">JSONオブジェクト</param>
        /// <returns>このクラスのインスタンス</returns>
        public TroopEffectRatio LoadJson(JsonData json)
        {
            // Returns a fresh result from the static Parse and leaves this instance untouched.
            return Parse(json);
        }

        /// <summary>
        /// JSON文字列からこのクラスのインスタンスを作成する
        /// このメソッドの実装はツールにより追加されました
        /// </summary>
        /// <param name="json">JSON文字列</param>
        /// <returns>このクラスのインスタンス</returns>
        public static TroopEffectRatio Parse(string json)
        {
            // Parses the text into a JsonData tree and reuses the JsonData overload.
            return Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        /// JSONオブジェクトからこのクラスのインスタンスを作成する
        /// このメソッドの実装はツールにより追加されました
        /// </summary>
        /// <param name="jsonData">JSONオブジェクト</param>
        /// <returns>このクラスのインスタンス</returns>
        public static TroopEffectRatio Parse(JsonData jsonData)
        {
            // The typed null only tells Create which type to build.
            return jsonData.Create((TroopEffectRatio)null);
        }

        /// <summary>
        /// JSON文字列からこのクラスのインスタンスのリストを作成する
        /// リスト構造の外部JSONのルートコンテナが配列の場合はこちらのメソッドを使用する
        /// このメソッドの実装はツールにより追加されました
        /// </summary>
        /// <param name="json">JSON文字列</param>
        /// <returns>このクラスのインスタンス</returns>
        public static List<TroopEffectRatio> ParseList(string json)
        {
            // Use this overload when the JSON root is an array.
            return JsonMapper.ToObject(json).Create((List<TroopEffectRatio>)null);
        }
    }
}
