/*
 * Exposes NGUIUtility helpers as extension methods, so callers can write
 * parent.InstantiateGetComponent<T>(prefab) or text.WrapTextWithColorTag(tag). Each forwards its
 * arguments unchanged and returns the helper's result.
 */
using UnityEngine;

/// <summary>
/// NGUIUtility のメソッドを GameObject / string の拡張メソッドとして呼ぶ
/// </summary>
public static class NGUIUtilityExtensions
{
    public static T InstantiateGetComponent<T>(this GameObject parent, GameObject prefab)
        where T : Component
    {
        return NGUIUtility.InstantiateGetComponent<T>(parent, prefab);
    }

    public static string WrapTextWithColorTag(this string text, string colorTag)
    {
        return NGUIUtility.WrapTextWithColorTag(text, colorTag);
    }

    public static string WrapTextWithUnderlineTag(this string text)
    {
        return NGUIUtility.WrapTextWithUnderlineTag(text);
    }

    public static string WrapTextWithURLTag(this string text, string url)
    {
        return NGUIUtility.WrapTextWithURLTag(text, url);
    }

    /// <summary>
    /// 自分を除く子のコンポーネントを取得する（isIncludeInactive: 非アクティブな子も含めるか）
    /// </summary>
    public static T[] GetComponentsInChildrenWithoutSelf<T>(this GameObject self, bool isIncludeInactive) where T : Component
    {
        // Called through its class name rather than as an extension on self, so the call cannot
        // bind back to this method.
        return Solleren.Extensions.GameObjectExtensions.GetComponentsInChildrenWithoutSelf<T>(self, isIncludeInactive);
    }
}
