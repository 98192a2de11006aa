/*
 * Holds filter choices as lists of pairs of a type number and a display name, with separate
 * containers for skill type and assist ability type selections. Each container stores and returns
 * the list it is given, and the list starts null.
 */
using System.Collections.Generic;
using Solleren.TSS.ViewModels;

namespace Solleren.TSS.Constant
{
    /// <summary>
    /// 実際の分類方法設定状態を保存するもの
    /// </summary>
    public class SelectSetting
    {
        public int Type { get; set; }

        public string Name { get; set; }
    }

    public class SelectSkillTypeConfig
    {
        List<SelectSetting> selectList;

        public List<SelectSetting> SelectList
        {
            get
            {
                return this.selectList;
            }
            set
            {
                this.selectList = value;
            }
        }
    }

    public class SelectAssistAbilityTypeConfig
    {
        List<SelectSetting> selectList;

        public List<SelectSetting> SelectList
        {
            get
            {
                return this.selectList;
            }
            set
            {
                this.selectList = value;
            }
        }
    }
}
