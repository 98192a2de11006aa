/*
 * Shows a report-category icon by pointing an EZGUI SimpleSprite on the same GameObject at one
 * cell of a single-row sprite sheet. Start applies the serialized reportType, and setting the
 * ReportType property applies a new one. Both paths go through SetIconUVs, which stores the type
 * and picks a rect from ReportIconUVs. Hide shows or hides that same sprite without changing its
 * UVs.
 */
using UnityEngine;
using UnityEngine.UI;
using Solleren.UnityUtility;

[ExecuteInEditMode()]
public class ReportIconSpriteView : MonoBehaviour
{
    #region serialize field
    
    [SerializeField] private Solleren.TSS.Constant.Constants.ReportType reportType = Solleren.TSS.Constant.Constants.ReportType.Etc;

    #endregion

    #region enum

    public enum ReportIconType
	{
		Attack,
		Defense,
		Etc,
        Alliance,
        Back,
        Win,
        Lose,
        Dungeon,
	}

    #endregion

    /// <summary>
    /// Eight full-height cells in one row, most 0.125 wide, so index n starts at n × 0.125 (index 3
    /// starts at 0.375). Indices 5 and 6 instead start at 0.61 and 0.73 and are 0.12 wide.
    /// </summary>
    private readonly UnityEngine.Rect[] ReportIconUVs = new UnityEngine.Rect[]
	{
        new UnityEngine.Rect(0, 0, 0.125f, 1),
        new UnityEngine.Rect(0.125f, 0, 0.125f, 1),
        new UnityEngine.Rect(0.25f, 0, 0.125f, 1),
        new UnityEngine.Rect(0.375f, 0, 0.125f, 1),
        new UnityEngine.Rect(0.5f, 0, 0.125f, 1),
        new UnityEngine.Rect(0.61f, 0, 0.12f, 1),
        new UnityEngine.Rect(0.73f, 0, 0.12f, 1),
        new UnityEngine.Rect(0.875f, 0, 0.125f, 1),
	};

    #region property

    public Solleren.TSS.Constant.Constants.ReportType ReportType
    {
        get { return reportType; }
        set
        {
            reportType = value;
            SetIconUVs(reportType);
        }
    }

    #endregion

    #region System method

    // Use this for initialization
    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {
        SetIconUVs(ReportType);
    }

    // Update is called once per frame
    void Update()
    {

    }

    #endregion

    #region private method

    private void SetIconUVs(Solleren.TSS.Constant.Constants.ReportType type)
    {
        reportType = type;

        var image = GetComponent<EZGUI.SimpleSprite>();
        // The cases are not in array order: Back uses index 4 and Etc uses index 2, so check every
        // case's index before reordering ReportIconUVs. A type with no case leaves the UVs as they
        // were.
        switch (type)
        {
            case Solleren.TSS.Constant.Constants.ReportType.Attack:
                image.SetUVs(ReportIconUVs[0]);
                break;
            case Solleren.TSS.Constant.Constants.ReportType.Defense:
                image.SetUVs(ReportIconUVs[1]);
                break;
            case Solleren.TSS.Constant.Constants.ReportType.Back:
                image.SetUVs(ReportIconUVs[4]);
                break;
            case Solleren.TSS.Constant.Constants.ReportType.Etc:
                image.SetUVs(ReportIconUVs[2]);
                break;
            case Solleren.TSS.Constant.Constants.ReportType.Alliance:
                image.SetUVs(ReportIconUVs[3]);
                break;
            case Solleren.TSS.Constant.Constants.ReportType.Win:
                image.SetUVs(ReportIconUVs[5]);
                break;
            case Solleren.TSS.Constant.Constants.ReportType.Lose:
                image.SetUVs(ReportIconUVs[6]);
                break;
            case Solleren.TSS.Constant.Constants.ReportType.Dungeon:
                image.SetUVs(ReportIconUVs[7]);
                break;
        }
    }

    #endregion

    #region public method

    /// <summary>
    /// Looks up the SimpleSprite on each call, so it needs that component on this GameObject, just
    /// as SetIconUVs does.
    /// </summary>
    public void Hide(bool isHide)
    {
        var image = GetComponent<EZGUI.SimpleSprite>();
        image.Hide(isHide);
    }

    #endregion
}
