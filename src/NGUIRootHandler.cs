/*
 * Lets a screen mark itself as covering EZGUI. The flag is stored and passed to NGUIRoot, and
 * disabling or enabling the object removes or adds the registration again, so a disabled screen
 * stops blocking EZGUI.
 */
using UnityEngine;

/// <summary>
/// NGUI 画面に付けて, その画面が全画面で EZGUI を覆っていることを NGUIRoot に知らせる.
/// </summary>
public class NGUIRootHandler : MonoBehaviour
{
    private bool _forceFullScreen;

    public bool IsForceFullScreen
    {
        get { return _forceFullScreen; }
    }

    public void SetForceFullScreen(bool force)
    {
        _forceFullScreen = force;
        NGUIRoot.Instance.SetForceFullScreen(this, force);
    }

    void OnDisable()
    {
        if (_forceFullScreen)
        {
            NGUIRoot.Instance.SetForceFullScreen(this, false);
        }
    }

    void OnEnable()
    {
        if (_forceFullScreen)
        {
            NGUIRoot.Instance.SetForceFullScreen(this, true);
        }
    }
}
