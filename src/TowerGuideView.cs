/*
 * Pops up the tower guide as a scroll list holding one item. Initialize wires the close button and
 * creates a TowerGuideItemView whose load callback is Reposition, so layout waits until the image
 * size is known.
 */
using Solleren.TSS.Models;
using UnityEngine;




public class TowerGuideView : MonoBehaviour
{

    [SerializeField]
    UISprite backGround;
    [SerializeField]
    UIScrollView scrollView;
    [SerializeField]
    UITable table;
    [SerializeField]
    GameObject itemPrefab;

    [SerializeField]
    NGUIButton closeButton;


    public void Initialize()
    {
        closeButton.SetOnClickDelegate(close);

        // インスタンス生成
        TowerGuideItemView item = NGUIUtility.InstantiateGetComponent<TowerGuideItemView>(table.gameObject, itemPrefab);
        item.Initialize(Reposition);

    }

    /// <summary>
    /// Also refreshes the overlay colliders with true; close undoes this with false before it
    /// destroys the popup.
    /// </summary>
    private void Reposition(){

        NGUITools.ImmediatelyCreateDrawCalls(scrollView.gameObject);
        table.Reposition();
        scrollView.ResetPosition();
        scrollView.gameObject.GetComponent<UIPanel>().SetDirty();

        // overlay collider sotting
        NGUIRoot.Instance.RefreshEZGUIColliders(true);
    }

    private void close(NGUIButton button)
    {
        // overlay sotting
        NGUIRoot.Instance.RefreshEZGUIColliders(false);
        Destroy(gameObject);
    }


}
