/*
 * Drives the shout button's three icon sprites (off, on and disabled-button), kept in
 * workShoutIcon and indexed by SHOUT_ICON_TYPE. Awake fills that array from the serialized sprites
 * and hides all three, so each must be assigned in the inspector. Start then shows the off icon,
 * if the button is enabled, and sets the disabled icon's colors. SetShoutEnable swaps the on and
 * off icons only while the button is enabled, whereas SetButtonEnable enables or disables the
 * button itself and resets the shout state to off. IsNextShoutState reports the opposite of the
 * current shout status.
 */
using UnityEngine;
using System;
using Solleren.TSS.RPC;

public class ShoutButton : NGUIButton
{
	/*--------------------------------
	 * 定義域
	 --------------------------------*/
    enum SHOUT_ICON_TYPE
    {
        SHOUT_ICON_TYPE_OFF = 0,	// OFF
        SHOUT_ICON_TYPE_ON,			// ON
        SHOUT_ICON_TYPE_DISABLE_BUTTON,
        SHOUT_ICON_TYPE_MAX,

    };

    enum SHOUT_STATUS_TYPE
    {
        SHOUT_TYPE_OFF = 0,	// OFF
        SHOUT_TYPE_ON,		// ON
        SHOUT_TYPE_MAX,

    };
    enum SHOUT_BUTTON_STATUS_TYPE
    {
        SHOUT_BUTTON_TYPE_ENABLE = 0,
        SHOUT_BUTTON_TYPE_DISABLE,
        SHOUT_BUTTON_TYPE_MAX,

    };

    [SerializeField]
    private UISprite disabledIcon;
    [SerializeField]
    private UISprite enabledIcon;
    [SerializeField]
    private UISprite disabledButtonIcon;

    private bool isEnable = false;
    private SHOUT_STATUS_TYPE statusType = SHOUT_STATUS_TYPE.SHOUT_TYPE_OFF;
    private SHOUT_BUTTON_STATUS_TYPE statusButtonType = SHOUT_BUTTON_STATUS_TYPE.SHOUT_BUTTON_TYPE_ENABLE;
    /// <summary>
    /// SHOUT_ICON_TYPE_MAX is 3, since the three icon types 0 to 2 come before it, so there is one
    /// slot per icon.
    /// </summary>
    private UISprite[] workShoutIcon = new UISprite[(int)SHOUT_ICON_TYPE.SHOUT_ICON_TYPE_MAX];

    private void Awake()
    {

        workShoutIcon[(int)SHOUT_ICON_TYPE.SHOUT_ICON_TYPE_OFF] = disabledIcon;
        workShoutIcon[(int)SHOUT_ICON_TYPE.SHOUT_ICON_TYPE_ON] = enabledIcon;
        workShoutIcon[(int)SHOUT_ICON_TYPE.SHOUT_ICON_TYPE_DISABLE_BUTTON] = disabledButtonIcon;

        for (int i = 0; i < workShoutIcon.Length; i++)
        {
            Utility.SetActiveSelf(workShoutIcon[i].gameObject, false);
        }

    }
    private void Start()
    {
        this.SetShoutEnable(false);
        this.Initialize ( false );
    }

    public void Initialize ( bool canShout )
    {
        // Expects a UIButton on the disabled icon. With canShout the hover and press greys differ;
        // otherwise both use one darker grey.
        UIButton button = this.disabledButtonIcon.GetComponent<UIButton> ();
        if ( canShout )
        {
            button.hover = pushShoutButtonDisableHoverColor;
            button.pressed = pushShoutButtonDisablePushColor;
        }
        else
        {
            button.hover = dontPushShoutButtonDisableColor;
            button.pressed = dontPushShoutButtonDisableColor;
        }
    }
    public void SetActive(bool isActive)
    {
        Utility.SetActiveSelf(this.gameObject, isActive);
    }
    public void SetShoutEnable(bool isEnable)
    {
        // Stored even when the button is disabled, so IsEnable reflects the request while the
        // icons stay as they are.
        this.isEnable = isEnable;

        if (!Button.isEnabled)
        {
            return;
        }

        Utility.SetActiveSelf(workShoutIcon[(int)SHOUT_ICON_TYPE.SHOUT_ICON_TYPE_OFF].gameObject, !isEnable);
        Utility.SetActiveSelf(workShoutIcon[(int)SHOUT_ICON_TYPE.SHOUT_ICON_TYPE_ON].gameObject, isEnable);
        Utility.SetActiveSelf(workShoutIcon[(int)SHOUT_ICON_TYPE.SHOUT_ICON_TYPE_DISABLE_BUTTON].gameObject, false);

        // true converts to 1, which is SHOUT_TYPE_ON; false converts to 0, which is
        // SHOUT_TYPE_OFF.
        int work = Convert.ToInt32(isEnable);
        statusType = (SHOUT_STATUS_TYPE)work;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="isEnable"> 無効時用 </param>
    public void SetButtonEnable(bool isEnable)
    {
        // Enabling shows the off icon, and disabling shows only the disabled-button icon; the on
        // icon is hidden in both cases.
        Utility.SetActiveSelf(workShoutIcon[(int)SHOUT_ICON_TYPE.SHOUT_ICON_TYPE_OFF].gameObject, isEnable);
        Utility.SetActiveSelf(workShoutIcon[(int)SHOUT_ICON_TYPE.SHOUT_ICON_TYPE_ON].gameObject, false);
        Utility.SetActiveSelf(workShoutIcon[(int)SHOUT_ICON_TYPE.SHOUT_ICON_TYPE_DISABLE_BUTTON].gameObject, !isEnable);
            
        Button.isEnabled = isEnable;
        statusType = SHOUT_STATUS_TYPE.SHOUT_TYPE_OFF;
        // The shout state is reset so that a button enabled again starts in the off state.
        this.isEnable = false;

        int work = Convert.ToInt32(isEnable);
        statusButtonType = (SHOUT_BUTTON_STATUS_TYPE)work;
    }
    public bool IsNextShoutState()
    {
        // XOR with 1 flips 0 and 1: OFF (0) gives 1, so true, and ON (1) gives 0, so false.
        int convertInt = (int)this.statusType;
        convertInt ^= 0x01;
        return Convert.ToBoolean(convertInt) ;
    }

    /// <summary>
    /// Each channel is divided by 255, so 100 gives about 0.39; the three-argument Color leaves
    /// alpha at 1.
    /// </summary>
    private static readonly Color pushShoutButtonDisableHoverColor = new Color ( 100f / 255f, 100f / 255f, 100f / 255f );
    private static readonly Color pushShoutButtonDisablePushColor = new Color ( 150f / 255f, 150f / 255f, 150f / 255f );
    private static readonly Color dontPushShoutButtonDisableColor = new Color ( 70f / 255f, 70f / 255f, 70f / 255f );

    /// <summary>
    /// The last value passed to SetShoutEnable, cleared to false by SetButtonEnable.
    /// </summary>
    public bool IsEnable
    {
        get
        {
            return this.isEnable;
        }
    }
}
