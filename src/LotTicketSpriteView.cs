/*
 * Sets a SimpleSprite's UVs to the ticket icon matching a TicketType, both when the Type property
 * is assigned and on Start. ExecuteInEditMode makes Start also run in the editor, so the
 * serialized type is visible there.
 */
using UnityEngine;
using EZGUI;

[ExecuteInEditMode]
public class LotTicketSpriteView : MonoBehaviour
{
    /// <summary>
    /// Values are indices into TicketIconUVs, so the order and numbering must match that array.
    /// </summary>
    public enum TicketIconType
    {
        Gold = 0,
        ReamGold = 1,
        Champion = 2,
        Hero = 3,
        Knight = 4,
        Goddess = 5
    }

    [SerializeField]
    Solleren.TSS.Constant.Constants.TicketType ticketType;

    /// <summary>
    /// Setting Type applies the new icon at once.
    /// </summary>
    public Solleren.TSS.Constant.Constants.TicketType Type
    {
        get
        {
            return ticketType;
        }
        set
        {
            ticketType = value;
            SetType(ticketType);
        }
    }

    /// <summary>
    /// Pixel rectangles (x, y, width, height) into the ticket atlas, each 128 by 64, in
    /// TicketIconType order.
    /// </summary>
    static readonly Rect[] TicketIconUVs =
    {
	    new Rect(  0, 0, 128, 64 ), // ゴールドチケット
	    new Rect(128,64, 128, 64 ), // リアムゴールドチケット
	    new Rect(  0,64, 128, 64 ), // チャンピオンチケット
	    new Rect(  0,128, 128, 64 ), // ヒーローチケット
	    new Rect(  0,192, 128, 64 ), // ナイトチケット
	    new Rect(  128, 0, 128, 64 ), // ゴッデスチケット
    };

    void Awake()
    {

    }

    void Start()
    {
        SetType(Type);
    }

    /// <summary>
    /// Fetches the SimpleSprite on each call. A TicketType with no case here leaves the current UVs
    /// untouched.
    /// </summary>
    void SetType(Solleren.TSS.Constant.Constants.TicketType type)
    {
        ticketType = type;
        var simpleSprite = GetComponent<SimpleSprite>();
        switch (type)
        {
            case Solleren.TSS.Constant.Constants.TicketType.Gold:
                simpleSprite.SetUVsFromPixelCoords(TicketIconUVs[(int)TicketIconType.Gold]);
                break;
            case Solleren.TSS.Constant.Constants.TicketType.ReamGold:
                simpleSprite.SetUVsFromPixelCoords(TicketIconUVs[(int)TicketIconType.ReamGold]);
                break;
            case Solleren.TSS.Constant.Constants.TicketType.Champion:
                simpleSprite.SetUVsFromPixelCoords(TicketIconUVs[(int)TicketIconType.Champion]);
                break;
            case Solleren.TSS.Constant.Constants.TicketType.Hero:
                simpleSprite.SetUVsFromPixelCoords(TicketIconUVs[(int)TicketIconType.Hero]);
                break;
            case Solleren.TSS.Constant.Constants.TicketType.Knight:
                simpleSprite.SetUVsFromPixelCoords(TicketIconUVs[(int)TicketIconType.Knight]);
                break;
            case Solleren.TSS.Constant.Constants.TicketType.Goddess:
                simpleSprite.SetUVsFromPixelCoords(TicketIconUVs[(int)TicketIconType.Goddess]);
                break;
        }
    }
}
