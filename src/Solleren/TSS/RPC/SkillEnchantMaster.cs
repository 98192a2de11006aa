/*
 * Holds one enchant definition from master data: an id, a display name, a comment template, and a
 * list of Expression entries holding per-level parameters. NameWithLevel and Comment produce
 * display text for a given enchant level. Comment fills the template's placeholders with one
 * number taken from each Expression. JSON conversion follows the same pattern as the other RPC
 * classes.
 */
using System.Collections.Generic;
using LitJson.Solleren;
using System.Linq;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// スキル強化のマスターデータを表す
    /// </summary>
    public partial class SkillEnchantMaster : IJsonLoadable<SkillEnchantMaster>
    {

        #region constructor

        /// <summary>
        /// Leaves Expression null. Comment needs it set before it is called.
        /// </summary>
        public SkillEnchantMaster()
        {
        }

        /// <summary>
        /// Stores the arguments unchanged. The expression list is kept as given, not copied.
        /// </summary>
        public SkillEnchantMaster(
            int enchantId,
            string enchantName,
            string enchantComment,
            List<Expression> expression
        )
        {
            this.EnchantId = enchantId;
            this.EnchantName = enchantName;
            this.EnchantComment = enchantComment;
            this.Expression = expression;
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 強化名と強化レベルをフォーマットした文字列を返す
        /// </summary>
        /// <returns></returns>
        public string NameWithLevel(int enchantLevel)
        {
            // Fills the shared SkillEnchantText format with the name as argument 0 and the level
            // as argument 1.
            return string.Format(TermDefinition.Instance.SkillEnchantText, this.EnchantName, enchantLevel);
        }

        /// <summary>
        /// 強化されたスキルのパラメータをフォーマットした文字列を返す
        /// </summary>
        /// <returns></returns>
        public string Comment(int enchantLevel)
        {
            // enchantLevel is 1-based while ParametersByLevel is indexed from 0, so level 1 reads
            // index 0. Callers must pass a level from 1 up to the number of per-level entries.
            var level = enchantLevel - 1;

            // Takes the first coefficient of each Expression at that level, boxes it, and passes
            // it in list order, so {0} maps to the first Expression. For example, coefficients 5
            // and 10 fill "{0}…{1}" with 5 and 10. A null Expression list throws here.
            return string.Format(this.EnchantComment, this.Expression.Select(i => (object)i.ParametersByLevel[level].Coefficients[0]).ToArray());
        }

        #endregion

        #region json members
        
        public int EnchantId { get; set; }
        public string EnchantName { get; set; }
        public string EnchantComment { get; set; }
        /// <summary>
        /// May be null. ToString writes null for it, but Comment needs it set.
        /// </summary>
        public List<Expression> Expression { get; set; }

        #endregion

        /// <summary>
        /// このクラスのインスタンスからJSONを構築する
        /// このメソッドの実装はツールにより追加されました
        /// </summary>
        /// <returns>JSON</returns>
        public override string ToString()
        {
            // Each Expression element is serialized with ToJson into a JSON array. A missing list
            // becomes null, and an empty one becomes [].
            var dictionary = new[] {
                "\"enchant_id\":" + JsonExtensions.ToJson(EnchantId), // enchant_id
                "\"enchant_name\":" + JsonExtensions.ToJson(EnchantName), // enchant_name
                "\"enchant_comment\":" + JsonExtensions.ToJson(EnchantComment), // enchant_comment
                "\"expression\":" + (this.Expression == null ? "null" : "[" + string.Join(",", this.Expression.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]"), // expression
            };
            return "{" + string.Join(",", dictionary) + "}";
        }

        /// <summary>
        /// JSONオブジェクトからこのクラスのインスタンスを作成する
        /// このメソッドの実装はJsonLoadableを元に、ツールにより追加されました
        /// </summary>
        /// <param name="json">JSONオブジェクト</param>
        /// <returns>このクラスのインスタンス</returns>
        public SkillEnchantMaster LoadJson(JsonData json)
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
        public static SkillEnchantMaster Parse(string json)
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
        public static SkillEnchantMaster Parse(JsonData jsonData)
        {
            // The typed null only tells Create which type to build.
            return jsonData.Create((SkillEnchantMaster)null);
        }

        /// <summary>
        /// JSON文字列からこのクラスのインスタンスのリストを作成する
        /// リスト構造の外部JSONのルートコンテナが配列の場合はこちらのメソッドを使用する
        /// このメソッドの実装はツールにより追加されました
        /// </summary>
        /// <param name="json">JSON文字列</param>
        /// <returns>このクラスのインスタンス</returns>
        public static List<SkillEnchantMaster> ParseList(string json)
        {
            // Use this overload when the JSON root is an array.
            return JsonMapper.ToObject(json).Create((List<SkillEnchantMaster>)null);
        }
    }
}
