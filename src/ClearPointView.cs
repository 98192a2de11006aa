/*
 * Shows two score values beside two captions. The captions are filled from TermDefinition on the
 * first SetData call, and each call writes the values into whichever value texts are assigned.
 */
using EZGUI;
using UnityEngine;

public class ClearPointView : MonoBehaviour
{
    #region Serialze field

    [SerializeField]
    private SpriteText pointLabel;

    [SerializeField]
    private SpriteText minutesPointLabel;

    [SerializeField]
    private SpriteText pointText;

    [SerializeField]
    private SpriteText minutesPointText;

    #endregion

    #region プライベート変数

    /// <summary>
    /// 初期化済みかどうか
    /// </summary>
    private bool initialized = false;

    #endregion

    #region Public method

    public void SetData(string point, string minutesPoint)
    {
        // The flag makes the caption setup run once, on the first call only.
        if (!initialized)
        {
            Initialize();
        }

        // Value texts are optional and an unassigned one is skipped; the captions are not checked
        // this way.
        if (pointText != null)
        {
            pointText.Text = point.ToString();
        }
        if (minutesPointText != null)
        {
            minutesPointText.Text = minutesPoint;
        }
    }

    #endregion

    /// <summary>
    /// 初期化
    /// </summary>
    private void Initialize()
    {
        pointLabel.Text = TermDefinition.Instance.ClearPoint;
        minutesPointLabel.Text = TermDefinition.Instance.MinutesClearPoint;

        initialized = true;
    }
}
