using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class CardSkillEnchantDetailColumnForNGUI : MonoBehaviour
{
    /// <summary>
    /// ラベル文言.
    /// </summary>
    [SerializeField]
    private UILabel titleLabel;

    /// <summary>
    /// 名前ラベル文言.
    /// </summary>
    [SerializeField]
    private UILabel nameLabel;

    /// <summary>
    /// 詳細ラベル文言.
    /// </summary>
    [SerializeField]
    private UILabel detailLabel;

    /// <summary>
    /// ボタン.
    /// </summary>
    [SerializeField]
    private NGUIButton button;

    /// <summary>
    /// ボタンを押した時のコールバック.
    /// </summary>
    private System.Action onButtonPressed;

    /// <summary>
    /// The labels and the click handler are set in Start, so they are applied on the first frame
    /// the column is active, which is after it is instantiated.
    /// </summary>
    void Start()
    {
        this.titleLabel.text = TermDefinition.Instance.Enchant;
        this.button.Text = TermDefinition.Instance.EnchantOperate; 
        this.button.SetOnClickDelegate(OnButtonPressed);
    }

    /// <summary>
    /// 指定された名前と詳細でパラメータを設定する.
    /// </summary>
    /// <param name="name"></param>
    /// <param name="detail"></param>
    /// <param name="onButtonPressed"></param>
    public void SetParams(string name, string detail, System.Action onButtonPressed)
    {
        // The leading NGUI colour tag shows the enchant text in red, matching the enchant markers
        // in the skill column.
        this.nameLabel.text = "[FF3C3C]" + name;
        this.detailLabel.text = "[FF3C3C]" + detail;
        this.onButtonPressed = onButtonPressed;
    }

    /// <summary>
    /// ボタンが押された時.
    /// </summary>
    /// <param name="button"></param>
    private void OnButtonPressed(NGUIButton button)
    {
        // A press before SetParams is ignored, because no callback is stored yet.
        if (this.onButtonPressed != null)
        {
            this.onButtonPressed();
        }       
    }
}
