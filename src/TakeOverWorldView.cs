/*
 * Writes the header and caution texts of the take-over screen, prefixing each part with an inline
 * color tag. SetData covers the normal case, formatting the card count into the caution.
 * SetAdvancedWorldData chooses among several guide terms by its two flags and puts the current
 * world name into the header. ClearString blanks both texts.
 */
using UnityEngine;
using EZGUI;
using Solleren.TSS.Models;

public class TakeOverWorldView : MonoBehaviour
{
    [SerializeField]
    SpriteText headerMessage;

    [SerializeField]
    SpriteText cautionMessage;

    /// <summary>
    /// 前世界データセット.
    /// </summary>
    /// <param name="takingOverCardNum">引き継ぎ可能枚数</param>
    public void SetData(int takingOverCardNum)
    {
        headerMessage.Text = "[#24162A]" + TermDefinition.Instance.TakeOverHeaderMessage;
        // The count fills the caution term's format placeholder, so a term without a placeholder
        // shows no number.
        cautionMessage.Text = "[#24162A]" + string.Format(TermDefinition.Instance.TakeOverCautionMessage, takingOverCardNum);
    }

    /// <summary>
    /// 上級世界用データセット.
    /// </summary>
    /// <param name="takingOverCardNum">Taking over card number.</param>
    /// <param name="mainWorldSelectMode">世界の選択画面かどうか</param>
    /// <param name="nextRegistrationMode">次の登録が可能かどうか</param>
    public void SetAdvancedWorldData(int takingOverCardNum, bool mainWorldSelectMode, bool nextRegistrationMode)
    {
        if (mainWorldSelectMode)
        {
            // 異なる世界を複数登録してきている場合
            var name = string.Format(TermDefinition.Instance.AdvancedWorldTakeOverGuide6, GameModel.Current.World.WorldName);
            headerMessage.Text = "[#FF3C3C]" + name + "[#24162A]" + TermDefinition.Instance.AdvancedWorldTakeOverGuide0;
            // Only the next-registration guide carries the card count; the other caution text has
            // no number in it.
            if (nextRegistrationMode)
            {
                cautionMessage.Text = "[#24162A]" + string.Format(TermDefinition.Instance.AdvancedWorldTakeOverGuide5, takingOverCardNum);
            }
            else
            {
                cautionMessage.Text = "[#24162A]" + TermDefinition.Instance.AdvancedWorldTakeOverGuide2;
            }
        }
        else
        {
            // 初回登録時
            var name = string.Format(TermDefinition.Instance.AdvancedWorldTakeOverGuide6, GameModel.Current.World.WorldName);
            // On first registration the header differs from select mode only in its trailing
            // guide, and the caution adds a second line under a different color tag.
            headerMessage.Text = "[#FF3C3C]" + name + "[#24162A]" + TermDefinition.Instance.AdvancedWorldTakeOverGuide1;
            cautionMessage.Text = "[#24162A]" 
                + string.Format(TermDefinition.Instance.AdvancedWorldTakeOverGuide3, takingOverCardNum)
                + "\n[#FF3C3C]" + TermDefinition.Instance.AdvancedWorldTakeOverGuide4;
        }
    }

    /// <summary>
    /// メッセージのクリア.
    /// </summary>
    public void ClearString()
    {
        headerMessage.Text = string.Empty;
        cautionMessage.Text = string.Empty;
    }
}
