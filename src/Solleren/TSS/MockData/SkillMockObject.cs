/*
 * Turns Inspector skill values into a Skill. The value -1 for enchantId becomes a null enchant id,
 * and the maximum level is always passed as 10 whatever the asset contains.
 */
using Solleren.TSS.RPC;
using UnityEngine;

namespace Solleren.TSS.MockData
{
    /// <summary>
    /// スキルのデータクラス
    /// Inspectorで設定を行います。
    /// </summary>
    [CreateAssetMenu(menuName = "MockData/Skill/Skill")]
    public class SkillMockObject : MockObject<Skill>
    {
        [SerializeField]
        private int skillId;

        [SerializeField]
        private int skillLevel;

        [SerializeField]
        private int skillExp;

        /// <summary>
        /// The default of -1 means no enchant.
        /// </summary>
        [SerializeField]
        private int enchantId = -1;
        
        /// <summary>
        /// モックデータを元に本データクラスを生成します。
        /// </summary>
        /// <returns></returns>
        public override Skill ToData()
        {
            // The local variable shadows the field, so this.enchantId is used below to read the
            // serialized value.
            int? enchantId = null;
            
            if (this.enchantId != -1)
            {
                enchantId = this.enchantId;
            }

            return new Skill(
                skillId: skillId,
                skillLevel: skillLevel,
                skillExp: skillExp,
                skillMaxLevel: 10,
                enchantId: enchantId);
        }
    }
}
