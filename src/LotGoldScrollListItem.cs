/*
 * One page of the gold lot scroll list. It keeps the lot type set by SetData, and
 * CreateAssetBundle shows the page and loads its image from the goldlotto asset bundle. Hide
 * toggles its hierarchy.
 */
using UnityEngine;
using EZGUI;

public class LotGoldScrollListItem : MonoBehaviour
{
    const string AssetBundleName = "goldlotto"; 
    [SerializeField]
    AssetBundleSprite imageSprite;

    public int LotType { get; private set; }

    /// <summary>
    /// 要素内に表示する物を設定する
    /// </summary>
    public void SetData(int lotType)
    {
        LotType = lotType;
    }

    /// <summary>
    /// imageUrlからAssetBundleを作成する
    /// </summary>
    public void CreateAssetBundle(string imageUrl)
    {
        Utility.SetActiveRecursively(gameObject, true);
        imageSprite.LoadImage(AssetBundleName, imageUrl);
    }

    public void Hide(bool isHide)
    {
        Utility.SetActiveRecursively(gameObject, !isHide);
    }

    /// <summary>
    /// Each enable re-activates the whole hierarchy, so children left inactive by a recursive
    /// deactivation come back too.
    /// </summary>
    void OnEnable()
    {
        Utility.SetActiveRecursively(gameObject, true);
    }
}
