using UnityEngine;

/// <summary>
/// EZGUI有効化拒否クラス
/// アタッチ時にEZGUI有効化拒否を行う。
/// 有効終了時に拒否を解除する。
/// </summary>
public class EZGUIOverlayCameraHandler : MonoBehaviour {

    /// <summary>
    /// Awake
    /// </summary>
    void Awake(){
        // Registration is repeated in Awake, Start and OnEnable. Repeats are harmless because the
        // dictionary holds one entry per object.
        EZGUIOverlayCamera.Instance.EnableNGUICollisionPanel(gameObject);
    }

    void Start(){
        EZGUIOverlayCamera.Instance.EnableNGUICollisionPanel(gameObject);
    }

    /// <summary>
    /// On wake up
    /// </summary>
    void OnEnable(){
        EZGUIOverlayCamera.Instance.EnableNGUICollisionPanel(gameObject);
    }

    /// <summary>
    /// On sleep
    /// </summary>
    void OnDisable(){
        // Both OnDisable and OnDestroy unregister the object. A second removal does nothing
        // because the key is already gone.
        EZGUIOverlayCamera.Instance.DisableNGUICollisionPanel(gameObject);
    }

    /// <summary>
    /// On destroy
    /// </summary>    
    void OnDestroy(){
        EZGUIOverlayCamera.Instance.DisableNGUICollisionPanel(gameObject);
    }
}
