/*
 * Wraps a UITextField on the same object to pick a left- or right-aligned label and to colour
 * sibling fields on focus. For numeric fields it also strips invalid characters and keeps IntValue
 * in step with the text. Awake sizes the backing sprite and picks the SpriteText, and Start
 * gathers every UITextField under the parent and hooks the delegates. A coroutine keeps a disabled
 * field greyed each frame. Validate, Focus and Commit all end in Coerce, which parses the current
 * text and, when CoerceIntValue is set, writes the adjusted number back.
 */
using UnityEngine;

using EZGUI;

using System.Linq;
using System.Collections.Generic;
using System.Collections;
using System;

/// <summary>
/// TextField用のView
/// </summary>
public class CommonUITextField : MonoBehaviour
{
    #region 定数変数

    //文字列の開始地点を調整する定数
    private const float textOffset = 6.0f;

    #endregion 定数変数

    #region 公開変数

    #region property

    /// <summary>
    /// 現在表示している数値を返します
    /// 初期値は0が返ってくるため、SetText()で値をセットしてください
    /// </summary>
    public int IntValue { private set; get; }

    /// <summary>
    /// Optional clamp on any value that parses as an int; its result is written back to the text
    /// and to IntValue. Without one, a value that parses goes to IntValue as it is.
    /// </summary>
    public Func<int, int> CoerceIntValue { get; set; }
    #endregion property

    #region method

    /// <summary>
    /// 文字列をセットする
    /// </summary>
    public void SetText(string str)
    {
        // Text is assigned before validation because Coerce reads textField.Text, not the string
        // passed to Validate.
        this.textField.Text = str;

        this.Validate(this.textField, str);
    }

    #endregion method

    #endregion 公開変数

    #region 非公開系

    [SerializeField]
    UnityEngine.Color normalColor;
    [SerializeField]
    UnityEngine.Color focusColor;
    [SerializeField]
    UnityEngine.Color disabledColor;

    //数値のみか英数字かを判別する関数
    [SerializeField]
    private bool numberOnly;

    [SerializeField]
    private SpriteText alphamericText;

    [SerializeField]
    private SpriteText uiText;

    [SerializeField]
    private UISlicedSprite slicedSprite;

    protected List<UITextField> fields = new List<UITextField>();
    private UITextField textField;

    //Unity Event Functions

    /// <summary>
    /// Unity Life Cycle:
    /// Awake -> OnEnable -> Start -> Update -> OnDisable -> OnDestroy
    /// </summary>
    private void Awake()
    {
        this.textField = GetComponent<UITextField>();

        // Awake needs a UITextField on this object, since its width and height drive the sprite
        // size and the label offset.
        this.slicedSprite.SetSize(this.textField.width, this.textField.height);
        this.SetSpriteText();
    }

    private void Start()
    {
        this.ScanChildren();

        //数値のみの設定にするか
        if (this.numberOnly)
        {
            this.textField.SetValidationDelegate(Validate);
            this.textField.SetCommitDelegate(Commit);
            this.textField.SetFocusDelegate(Focus);
            // Numeric fields commit when focus is lost, so Commit runs Coerce at that point as
            // well.
            this.textField.commitOnLostFocus = true;
        }

        this.textField.SetFocusDelegate(this.OnInput);

        StartCoroutine(CheckControllEnabled());
    }

    void OnDisabled()
    {
        StopAllCoroutines();
    }

    private void OnInput(UITextField field)
    {
        foreach (var f in this.fields)
        {
            // Each collected field, this one included, is coloured from the focused field's
            // enabled flag. The focused field then gets focusColor while this object's field is
            // enabled.
            f.SetColor(field.controlIsEnabled ? this.normalColor : this.disabledColor);
        }

        field.SetColor(this.textField.controlIsEnabled ? this.focusColor : this.disabledColor);
    }

    public System.Collections.IEnumerator CheckControllEnabled()
    {
        while (true)
        {
            // Checked every frame, but the colour is set only when it differs; an enabled field
            // keeps whatever colour focus gave it.
            if (!this.textField.controlIsEnabled && this.textField.Color != this.disabledColor)
            {
                this.textField.SetColor(this.disabledColor);
            }

            yield return null;
        }
    }
    //Private Methods

    /// <summary>
    /// the object scan for children.
    /// </summary>
    private void ScanChildren()
    {
        fields.Clear();
        // A field with no parent collects nothing, so OnInput then colours only the focused field.
        if (transform.parent)
        {
            foreach (var c in transform.parent.GetComponentsInChildren<UITextField>())
            {
                UITextField tc = (UITextField)c;
                fields.Add(tc);
            }
        }
    }

    //数字用と英数字用の2種類のSpriteTextのどちらを使用するかの判別を行う
    private void SetSpriteText()
    {
        SpriteText spriteText;
        
        Vector3 offset = new Vector3();

        // Example: width 100 gives offsetX 44, so the numeric label sits at x 44 and the text
        // label at x -44.
        var offsetX = this.textField.width * 0.5f - textOffset;

        //使用するスプライトテキストの座標、大きさを初期設定する
        if (this.numberOnly)
        {
            spriteText = this.alphamericText;

            offset.x = offsetX;
        }
        else
        {
            spriteText = this.uiText;

            offset.x = -offsetX;
        }

        offset.z = -0.1f;
        spriteText.transform.localPosition = offset;

        this.textField.spriteText = spriteText;
    }

    private void Coerce()
    {
        var coerceInt = this.CoerceIntValue;
        if (coerceInt != null)
        {
            int i;
            // Example with a clamp to 99: text 150 becomes IntValue 99 and text 99. Text that does
            // not parse, such as an empty string or a lone '-', leaves IntValue as it was.
            if (int.TryParse(this.textField.Text, out i))
            {
                i = coerceInt(i);
                this.IntValue = i;
                this.textField.Text = i.ToString();
            }
        }
        else
        {
            int i;
            if (int.TryParse(this.textField.Text, out i))
            {
                this.IntValue = i;
            }
        }
    }

    private void Focus(IKeyFocusable field)
    {
        Coerce();
    }


    private void Commit(IKeyFocusable field)
    {
        Coerce();
    }

    private string Validate(UITextField field, string text, ref int insertionPoint)
    {
        var str = text;
            //数字のみにする
        var filter = str.Select((c, i) => new { i, c })
            .Where(x => CheckValidCharacter(x.i, x.c))
            .Select(x => x.c);

        var ret = new string(filter.ToArray());

        this.Coerce();

        return ret;
    }

    private string Validate(UITextField field, string text)
    {
        var str = text;

        //数字のみにする
        var filter = str.Select((c, i) => new { i, c })
            .Where(x => CheckValidCharacter(x.i, x.c))
            .Select(x => x.c);

        var ret = new string(filter.ToArray());

        this.Coerce();

        return ret;
    }

    /// <summary>
    /// マイナス記号許容
    /// </summary>
    /// <returns><c>true</c>, if valid character was checked, <c>false</c> otherwise.</returns>
    private static bool CheckValidCharacter(int index, char c)
    {
        if ('0' <= c && c <= '9')
        {
            return true;
        }

        // A leading minus lets negative numbers through; no other sign or separator is accepted.
        if (index == 0 && c == '-')
        {
            return true;
        }

        return false;
    }


    #endregion 非公開系
}
