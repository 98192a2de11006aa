/*
 * Displays a resource icon next to an amount using an EZGUI SimpleSprite and SpriteText. Start
 * fills any reference left empty in the inspector from the children named "Image" and "Text". If
 * SetData is called before Start, it relies on the serialized references. SetImage takes the icon
 * rect from CommonIconUVs, or hides the sprite when no icon is chosen.
 */
using UnityEngine;
using UnityEngine.UI;
using Solleren.UnityUtility;
using EZGUI;

public class ResourceCountView : MonoBehaviour
{
    public enum ImageType
    {
        None,
        Gold,
        Mana,
        Crystal,
    }

    [SerializeField]
    private SimpleSprite image;
    [SerializeField]
    private SpriteText text;

    private void Start()
    {
        if (image == null)
            image = transform.FindChild("Image").GetComponent<SimpleSprite>();
        if(text == null)
            text = transform.FindChild("Text").GetComponent<SpriteText>();
    }

    public void SetData(ImageType imageType, int count)
    {
        SetImage(imageType);
        SetCount(count);
    }

    /// <summary>
    /// Assigns the string as given, without the null check on text that SetCount performs.
    /// </summary>
    public void SetData(ImageType imageType, string count)
    {
        SetImage(imageType);
        text.Text = count;
    }

    private void SetImage(ImageType imageType)
    {
        //アイコンのUVを割り出す
        Rect uv = new Rect();
        bool hide = false;
        switch (imageType)
        {
            case ImageType.Crystal:
                uv = Solleren.TSS.Constant.CommonIconUVs.Crystal;
                break;
            case ImageType.Mana:
                uv = Solleren.TSS.Constant.CommonIconUVs.Mana;
                break;
            case ImageType.Gold:
                uv = Solleren.TSS.Constant.CommonIconUVs.Gold;
                break;
            // None, and any other value with no case, hides the sprite and gives it an empty Rect.
            default:
                hide = true;
                break;
        }

        //UVを設定
        image.Hide(hide);
        image.SetUVs(uv);
    }

    private void SetCount(int count)
    {
        if(text != null)
        {
            text.Text = count.ToString();
        }
    }
}
