/// <summary>
/// ダイアログで表示するモーダルビュー
/// </summary>
public class DialogModalView : NGUIBase
{
    [UnityEngine.SerializeField]
    private UISprite modalSprite;
    [UnityEngine.SerializeField]
    private UnityEngine.BoxCollider collider;

    /// <summary>
    /// Fixes the modal sprite at 1280 by 640 once, when the component awakes.
    /// </summary>
    void Awake()
    {
        // モーダルの大きさ設定
        modalSprite.SetDimensions(1280, 640);
    }
}
