/*
 * Renders one row of the base-capture target list: name with coordinates, arrival and dispatch
 * counts, last-modified time, a state icon and a background colour. SetData writes the text at
 * once. ApplyData sets the icon and colour only while the object is active in the hierarchy;
 * otherwise buildFinish stays false and OnEnable reapplies them at end of frame. Tapping the name
 * asks the model for the target's detail and forwards it to the owner's callback.
 */
using System;
using System.Collections;
using UnityEngine;
using EZGUI;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class BaseCaptureTargetListItem : MonoBehaviour
{
    [SerializeField] private SimpleSprite background;
    [SerializeField] private SimpleSprite border;
    [SerializeField] private CommonUIButton targetButton;
    [SerializeField] private SpriteText arrivalNum;
    [SerializeField] private SpriteText dispatchNum;
    [SerializeField] private SpriteText dateModified;
    [SerializeField] private Color noDispatchColor = Color.green;
    [SerializeField] private Color noDispatchColorEven = Color.blue;
    [SerializeField] private Color alreadyDispatchColor = Color.red;
    [SerializeField] private SimpleSprite icon;
    /// <summary>
    /// Pixel rectangles in the icon sprite's texture: entry 0 is used for NpcStaying and entry 1
    /// for Destroying.
    /// </summary>
    private static readonly Rect[] iconUVs = new Rect[] 
        { 
            new Rect(0, 61, 61, 67),
            new Rect(63, 61, 61, 67)
        };

    private BaseCaptureInfo info;
    private bool isEven;
    private bool buildFinish;
    private Action<BaseCaptureDetail> openDetailAction;

    public void SetData(BaseCaptureInfo info, Action<BaseCaptureDetail> openDetailAction, bool isEven)
    {
        this.info = info;
        this.isEven = isEven;
        this.openDetailAction = openDetailAction;

        targetButton.Text = info.Name + String.Format(" ({0},{1})", info.Pos.X, info.Pos.Y);
        targetButton.SetInputDelegate(OnTargetButton);
        arrivalNum.Text = info.ArrivalNum.ToString();
        dispatchNum.Text = info.DispatchNum.ToString();
        dateModified.Text = Utility.DateTimeParse(info.DateModified, "MM/dd\nHH:mm:ss");
        Utility.SetActive(this.border.gameObject, info.IsDispatched);

        ApplyData();
    }

    private void OpenDetail()
    {
        // The detail comes back through a callback rather than as a return value, so
        // openDetailAction runs whenever the model invokes it.
        GameModel.Current.BaseCaptureModel.GetBaseCaptureDetail(info.Pos, (detailInfo) =>
        {
            if (this.openDetailAction != null)
                this.openDetailAction(detailInfo);
        });
    }

    void OnEnable()
    {
        // Nothing to apply before SetData has run.
        if (info == null)
            return;

        if (!buildFinish)
        {
            // Stopping first leaves at most one pending ApplyEndOfFrame when the object is enabled
            // repeatedly.
            StopCoroutine("ApplyEndOfFrame");
            StartCoroutine("ApplyEndOfFrame");
        }
    }

    private void ApplyData()
    {
        if (Utility.IsActiveInHierarchy(gameObject))
        {
            // Any other state leaves the icon's current UVs unchanged.
            switch (info.State)
            {
                case BaseCaptureState.NpcStaying:
                    this.icon.SetUVsFromPixelCoords(iconUVs[0]);
                    break;
                case BaseCaptureState.Destroying:
                    this.icon.SetUVsFromPixelCoords(iconUVs[1]);
                    break;
            }

            if (info.IsDispatched)
            {
                this.background.SetColor(alreadyDispatchColor);
            }
            else
            {
                // The owner passes isEven as row index % 2 == 0, so undispatched rows alternate
                // colours, while dispatched rows always use alreadyDispatchColor.
                this.background.SetColor(isEven ? noDispatchColorEven : noDispatchColor);
            }

            buildFinish = true;
        }
        else
        {
            buildFinish = false;
        }
    }

    IEnumerator ApplyEndOfFrame()
    {
        yield return new WaitForEndOfFrame();
        ApplyData();
    }

    private void OnTargetButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            OpenDetail();
        }
    }
}
