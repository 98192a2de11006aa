/*
 * Shows one hint in a window: its text, a close button, an optional navigation button, and an
 * image loaded asynchronously while a loading animation plays. ShowAdvice stores the two
 * callbacks, lays out the buttons depending on whether the hint has a navigation scene, and
 * replaces the previous image object. The button handlers forward only release events to the
 * stored callbacks.
 */
using UnityEngine;

using EZGUI;

using Solleren.Tappsy;

/// <summary>
/// ヒント表示View
/// </summary>
public class AdviceView : MonoBehaviour {
    [SerializeField]
    private SpriteText adviceText;
    [SerializeField]
    private CommonUIButton button, jumpButton;

    [SerializeField]
    private UnityEngine.GameObject facilityIconPrefab;
    /// <summary>
    /// Replaced on every ShowAdvice call; the previous instance is destroyed first so icons do not
    /// pile up under the window.
    /// </summary>
    private UnityEngine.GameObject _facilityIconObject = null;

    [SerializeField]
    private UnityEngine.GameObject loadingIconPrefab; //< ロード中のオブジェクトのプレハブ

    [SerializeField]
    private Vector3 centerButtonPosition = Vector3.zero; //< ナビゲーション無しの場合のボタン座標
    [SerializeField]
    private Vector3 leftButtonPosition = Vector3.zero; //< ナビゲーション有りの場合の、左寄りのボタン座標
    [SerializeField]
    private Vector3 rightButtonPosition = Vector3.zero; //< ナビゲーション有りの場合の、右寄りのボタン座標

    private System.Action OnCloseButtonCallBack; //< 閉じるボタン押下コールバック
    private System.Action OnNaviButtonCallBack; //< ナビゲーションボタン押下コールバック

    /// <summary>
    /// Created on the first ShowAdvice call and reused by later calls.
    /// </summary>
    private UnityEngine.GameObject _loadingIcon = null; //< ロード中のオブジェクト

    /// <summary>
    /// ヒント情報を表示する
    /// </summary>
    /// <param name="advice">ヒント</param>
    /// <param name="close">閉じるボタンが押下された際に呼ばれるコールバック</param>
    /// <param name="navi">ナビゲーションボタンが押下された際に呼ばれるコールバック</param>
    public void ShowAdvice(AdviceMaster advice, System.Action close, System.Action navi) {
        Utility.SetActiveRecursively(gameObject, true);

        this.adviceText.Text = advice.Text;
        this.OnCloseButtonCallBack = close;
        this.OnNaviButtonCallBack = navi;

        // With no navigation scene the jump button is hidden and the close button sits alone at
        // the center position; otherwise both show side by side at the left and right positions.
        if (string.IsNullOrEmpty(advice.NaviSceneName)) {
            // ナビゲーションシーン無し
            button.Text = advice.CloseButtonName;
            button.SetInputDelegate(OnCloseButton);

            var jumpObject = jumpButton.gameObject;
            Utility.SetActiveRecursively(jumpObject, false);

            button.transform.localPosition = centerButtonPosition;
        }
        else {
            // ナビゲーションシーン有り
            button.Text = advice.CloseButtonName;
            button.SetInputDelegate(OnCloseButton);

            jumpButton.Text = advice.NaviButtonName;
            jumpButton.SetInputDelegate(OnNaviButton);

            var jumpObject = jumpButton.gameObject;
            Utility.SetActiveRecursively(jumpObject, true);

            button.transform.localPosition = leftButtonPosition;
            jumpButton.transform.localPosition = rightButtonPosition;
        }

        if (_facilityIconObject != null) {
            Object.Destroy(_facilityIconObject);
            _facilityIconObject = null;
        }

        // Both the image and the loading icon are parented to the child object named Window.
        var parent = transform.FindChild("Window").transform;
        _facilityIconObject = Instantiate(facilityIconPrefab) as GameObject;
        var facilityIcon = _facilityIconObject.GetComponent<SimpleSprite>();

        facilityIcon.transform.parent = parent;
        facilityIcon.transform.localPosition = new Vector3(0, 52, -0.1f);
        // Kept hidden until its material arrives, while the loading icon fills the same spot.
        facilityIcon.Hide(true);

        if (_loadingIcon == null) {
            _loadingIcon = Instantiate(loadingIconPrefab) as GameObject;
            _loadingIcon.transform.parent = parent;
            // Same x and y as the image but a different depth from it.
            _loadingIcon.transform.localPosition = new Vector3(0, 52, -1);
        }

        var sp = _loadingIcon.GetComponent<PackedSprite>();
        sp.PlayAnim(0);

        GameSystemManager.Instance.MaterialManager.LoadMaterial(
            "advicebundle", advice.ImageId, "Unlit/Transparent", delegate(Material material) {
                // When the material arrives the animation stops and the loading icon hides, then
                // the image shows with UVs covering the whole texture.
                sp.StopAnim();
                sp.Hide(true);

                facilityIcon.Hide(false);
                facilityIcon.SetMaterial(material);
                facilityIcon.SetUVs(new Rect(0, 0, 1, 1));
        });
    }

    /// <summary>
    /// 閉じるボタンが押下された際の処理
    /// </summary>
    /// <param name="ptr">タッチポイント</param>
    private void OnCloseButton(ref POINTER_INFO ptr)
    {
        // Any event other than release is ignored, so the close callback runs once per tap.
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.RELEASE) {
            return;
        }

        if (this.OnCloseButtonCallBack != null) {
            this.OnCloseButtonCallBack();
        }
    }

    /// <summary>
    /// ナビゲーションボタンが押下された際の処理
    /// </summary>
    /// <param name="ptr">タッチポイント</param>
    private void OnNaviButton(ref POINTER_INFO ptr)
    {
        // Same release-only rule as OnCloseButton, for the navigation callback.
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.RELEASE) {
            return;
        }

        if (this.OnNaviButtonCallBack != null) {
            this.OnNaviButtonCallBack();
        }
    }
}
