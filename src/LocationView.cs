/*
 * Drives one map location button: it holds its direction Id, name and description and forwards
 * taps to the owning selector. Enabled state shows through a shadow object, and hover and
 * selection show through a light object's tint and animation.
 */
using System;
using EZGUI;
using UnityEngine;

public class LocationView : MonoBehaviour
{
    /// <summary>
    /// Zero alpha hides the tint when the location is not hovered; the default serialized hover
    /// color raises the alpha to 0.15.
    /// </summary>
    private static readonly Color normalLightColor = new Color(0.5f, 0.5f, 0.5f, 0.0f);
    [SerializeField]
    private Color hoverLightColor = new Color(0.5f, 0.5f, 0.5f, 0.15f);

    [SerializeField]
    private UserRegistrationModel.DirectionID id;
    [SerializeField]
    private UIButton button;
    [SerializeField]
    private GameObject lightObj;
    [SerializeField]
    private GameObject shadow;

    private Action<LocationView> onButtonTap;

    public UIButton Button
    {
        get { return this.button; }
    }

    public UserRegistrationModel.DirectionID Id
    {
        get { return this.id; }
    }

    public string Name { get; private set; }

    public string Description { get; private set; }

    public bool IsEnabled { get; private set; }

    /// <summary>
    /// The tap handler stored by SetData is read at tap time, and a null handler is skipped.
    /// </summary>
    void Start()
    {
        this.button.AddInputDelegate(this.OnButtonInput);
    }

    public void SetData(string name, string description, Action<LocationView> onButtonTap)
    {
        Name  = name;
        Description = description;

        this.onButtonTap = onButtonTap;
    }

    public void SetEnabled(bool enabled)
    {
        IsEnabled = enabled;

        if( shadow != null ) {
            Utility.SetActive( shadow.gameObject, !enabled );
        }
    }

    public void SetSelected(bool selected)
    {
        if (this.lightObj == null)
        {
            return;
        }

        if (selected)
        {
            this.lightObj.GetComponent<Animation>().Play();
        }
        else
        {
            // Deselecting also drops the hover tint, so no light is left on.
            this.lightObj.GetComponent<Animation>().Stop();
            this.SetHover(false);
        }
    }

    public void SetHover(bool isHover)
    {
        if (this.lightObj == null)
        {
            return;
        }

        var color = isHover ? this.hoverLightColor : normalLightColor;
        this.lightObj.GetComponent<Renderer>().material.SetColor("_TintColor", color);
    }

    /// <summary>
    /// Taps are forwarded even when the location is disabled, so the owner can show an alert. The
    /// tint changes only for enabled locations that have a light object: PRESS lights it, and
    /// RELEASE, MOVE_OFF or RELEASE_OFF clear it.
    /// </summary>
    private void OnButtonInput(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && onButtonTap != null)
        {
            onButtonTap(this);
        }

        if (!this.IsEnabled || this.lightObj == null)
        {
            return;
        }

        switch (ptr.evt)
        {
            case POINTER_INFO.INPUT_EVENT.PRESS:
                this.SetHover(true);
                break;

            case POINTER_INFO.INPUT_EVENT.RELEASE:
            case POINTER_INFO.INPUT_EVENT.MOVE_OFF:
            case POINTER_INFO.INPUT_EVENT.RELEASE_OFF:
                this.SetHover(false);
                break;
        }
    }
}
