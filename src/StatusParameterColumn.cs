using UnityEngine;

/// <summary>
/// ステータスパラメータのColumn
/// </summary>
public class StatusParameterColumn : MonoBehaviour {
    /// <summary>
    /// デフォルトの幅
    /// </summary>
    private const float DefaultWidth = 260f;

    /// <summary>
    /// ステータス持ち名TextBox
    /// </summary>
    [SerializeField]
    private EZGUI.SpriteText statusName;

    /// <summary>
    /// 現在値のTextBox
    /// </summary>
    [SerializeField]
    private EZGUI.SpriteText currentValue;

    /// <summary>
    /// 現在値の最大アイコン
    /// </summary>
    [SerializeField]
    private EZGUI.SimpleSprite currentMaxSprite;

    /// <summary>
    /// 背景
    /// </summary>
    [SerializeField]
    private EZGUI.UISlicedSprite background;

    /// <summary>
    /// 上昇後の値を表示するラベル
    /// </summary>
    [SerializeField]
    private EZGUI.SpriteText afterValue;

    /// <summary>
    /// 上昇後の値の最大アイコン
    /// </summary>
    [SerializeField]
    private EZGUI.SimpleSprite afterMaxSprite;

    /// <summary>
    /// 「→」
    /// </summary>
    [SerializeField]
    private EZGUI.SpriteText arrow;

    /// <summary>
    /// 最大値になった場合にずらすオフセット値
    /// </summary>
    [SerializeField]
    private float maxOffset;

    /// <summary>
    /// current値の位置
    /// </summary>
    private Vector3 currentValuePosition = Vector3.zero;

    /// <summary>
    /// after値の位置
    /// </summary>
    private Vector3 afterValuePosition = Vector3.zero;

    /// <summary>
    /// 横幅（private フィールド変数）
    /// </summary>
    private float _width = DefaultWidth;
    /// <summary>
    /// 横幅
    /// </summary>
    public float Width {
        // Setting Width immediately relays out the background, name and after value; the default
        // is 260.
        get { return _width; }
        set {
            _width = value;
            SetColumnTransform();
        }
    }

    /// <summary>
    /// 初期化設定
    /// </summary>
    private void Awake() {
        // These base positions are captured once; every SetData offsets from them, so max offsets
        // do not add up across calls.
        currentValuePosition = currentValue.transform.localPosition;
        afterValuePosition = afterValue.transform.localPosition;
    }

    /// <summary>
    /// 横幅に合わせてパーツ位置をずらす
    /// </summary>
    private void SetColumnTransform() {
        background.SetSize(_width, background.height);
        // With a width of 260, the name sits 8 units in from the left edge at x=-122, and the
        // after value 5 units in from the right edge at x=125.
        statusName.transform.localPosition = new Vector3(-(_width / 2f - 8f), 1f, -0.1f);
        afterValuePosition = new Vector3(_width / 2f - 5f, 0.3f, -0.1f);
        afterValue.transform.localPosition = afterValuePosition;
    }

    /// <summary>
    /// 上昇パラメータを表示させるデータをセットする
    /// </summary>
    /// <param name="name">ステータス名称</param>
    /// <param name="before">変更前の値</param>
    /// <param name="after">変更後の値</param>
    public void SetData(string name, double before, double after) {
        // This overload never shows max icons; the rise highlight is set only when after is
        // greater than before.
        this.SetData(name, before.ToString(), after.ToString(), false, false, (after - before) > 0);
    }

    /// <summary>
    /// 上昇パラメータを表示させるデータをセットする
    /// </summary>
    /// <param name="name">ステータス名称</param>
    /// <param name="before">変更前の値</param>
    /// <param name="after">変更後の値</param>
    /// <param name="isBeforeMax">変更前が最大か</param>
    /// <param name="isAfterMax">変更後が最大か</param>
    /// <param name="isParamUp">上昇したか</param>
    public void SetData(string name, string before, string after, bool isBeforeMax, bool isAfterMax, bool isParamUp) {
        this.arrow.Text = TermDefinition.Instance.DesignRightArrow;
        this.statusName.Text = name;
        this.currentValue.Text = before;
        this.currentValue.transform.localPosition = SetupMaxIcon(isBeforeMax, currentValuePosition, currentMaxSprite);
        // A rise is shown by a red color tag placed before the after value.
        this.afterValue.Text = (isParamUp ? "[#FF3C3C]" : string.Empty) + after;
        this.afterValue.transform.localPosition = SetupMaxIcon(isAfterMax, afterValuePosition, afterMaxSprite);
    }

    /// <summary>
    /// 最大値に到達している場合に、最大アイコンを表示しつつ座標をオフセットする
    /// </summary>
    /// <param name="isMax">Whether it's the max value.</param>
    /// <param name="pos">Current value position.</param>
    /// <param name="maxSprite">Max sprite text.</param>
    private Vector3 SetupMaxIcon(bool isMax, Vector3 pos, EZGUI.SimpleSprite maxSprite) {
        maxSprite.Hide(!isMax);
        // When the value is at max, it moves left by maxOffset to make room for the max icon.
        if (isMax) pos.x -= maxOffset;
        return pos;
    }

    /// <summary>
    /// 表示をリセットする
    /// </summary>
    public void Reset() {
        // Reset clears text only; the max icons and the arrow keep their last state until the next
        // SetData.
        this.statusName.Text = string.Empty;
        this.currentValue.Text = string.Empty;
        this.afterValue.Text = string.Empty;
    }
}
