/*
 * Draws one page dot per lot, spread around x 0 and ordered left to right, and highlights the
 * current page. Refresh rebuilds the dots and fixes their sibling order; SetPage relies on that
 * order to pick a dot by page index.
 */
using System.Collections.Generic;
using UnityEngine;

public class LotPageListView : NGUIBase
{
	[SerializeField] private GameObject lotPageListItemPrefab;
	[SerializeField] private int space = 5;
	[SerializeField] private float unSelectAlpha = 0.2f;

	public void Refresh(int count)
	{
		for (var i = gameObject.transform.childCount - 1; i >= 0; i--)
		{
			var child = gameObject.transform.GetChild(i);
			if (child != null)
			{
				child.parent = null;
				Destroy(child.gameObject);
			}
		}

		if (count <= 0)
		{
			return;
		}

		var list = new List<Transform>();

		var index = 0;
		var pos = 0;
		// An odd count keeps one dot at the prefab's own position, and the remaining dots start
		// one full step away from it.
		if (count % 2 != 0)
		{
			var sprite = NGUIUtility.InstantiateGetComponent<UISprite>(gameObject, lotPageListItemPrefab);
			if (sprite != null)
			{
				var quaternion = sprite.transform.localRotation;
				quaternion.x = 0.0f;
				sprite.transform.localRotation = quaternion;

				index = 1;
				pos = sprite.width + space;
				sprite.alpha = unSelectAlpha;

				list.Add(sprite.transform);
			}
		}

		for (var i = 0; i < count - index; i++)
		{
			var sprite = NGUIUtility.InstantiateGetComponent<UISprite>(gameObject, lotPageListItemPrefab);
			if (sprite != null)
			{
				var signValue = i % 2 != 0 ? -1 : 1;
				// Dots alternate right and left, moving one step further out with each pair. With
				// width 20, space 5 and count 4, the offset is 10 + 2 = 12, giving x 12, -12, 37
				// and -37. Count 3 gives the center dot plus 25 and -25.
				var x = (i / 2) * signValue * (sprite.width + space) + signValue * (pos == 0 ? sprite.width / 2 + space / 2 : pos);
				var lp = sprite.transform.localPosition;
				lp.x = x;
				sprite.transform.localPosition = lp;
				sprite.alpha = unSelectAlpha;

				list.Add(sprite.transform);
			}
		}

		// Sorting by x and then resetting the sibling indices makes child i the i-th dot from the
		// left.
		list.Sort((a, b) =>
		{
			var lp = a.localPosition;
			return lp.x.CompareTo(b.localPosition.x);
		});

		for (var i = 0; i < list.Count; i++)
		{
			list[i].SetSiblingIndex(i);
		}
	}

	/// <summary>
	/// An index outside the range of dots leaves every dot dimmed.
	/// </summary>
	public void SetPage(int index)
	{
		for (var i = 0; i < gameObject.transform.childCount; i++)
		{
			var child = gameObject.transform.GetChild(i);
			if (child != null)
			{
				var sprite = child.GetComponent<UISprite>();
				if (sprite != null)
				{
					if (i == index)
					{
						sprite.alpha = 1.0f;
					}
					else
					{
						sprite.alpha = unSelectAlpha;
					}
				}
			}
		}
	}
}
