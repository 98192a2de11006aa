/*
 * Lays out card objects in a grid on the attached UIPanel and clears them again. Create must run
 * first, because it fetches the panel the other methods use and resets childCount, which picks
 * each added card's grid slot.
 */
using UnityEngine;
using EZGUI;

using System.Collections.Generic;

public class CardPanel : MonoBehaviour
{
	[SerializeField]
	int colum = 5;

	[SerializeField]
	float posisionX;
	[SerializeField]
	float posisionY;
	
	[SerializeField]
	float itemSpacingX;
	[SerializeField]
	float itemSpacingY;

	/// <summary>
	/// Slot number for the next AddItem call; it goes back to zero in Create and RemoveAll.
	/// </summary>
	int childCount;

	UIPanel panel;

	public UIPanel GetPanel()
	{
		return panel;
	}


	public void Create(int index)
	{
		childCount = 0;

		panel = GetComponent<UIPanel>();
		panel.index = index;
	}

	public void AddItem( GameObject card )
	{
		Utility.SetActiveRecursively(card, true);

		card.transform.parent = this.transform;

		Vector3 pos = card.transform.localPosition;
		// Column is childCount % colum and row is childCount / colum (integer division), with rows
		// going down. With colum 5, the eighth card (childCount 7) lands at column 2, row 1.
		pos.x = posisionX + childCount % colum * itemSpacingX;
		pos.y = posisionY - childCount / colum * itemSpacingY;
		pos.z = -0.1f;
		card.transform.localPosition = pos;

		panel.AddChild(card);
		childCount++;
	}

	public void RemoveAll()
	{
		List<Transform> outsideChild = new List<Transform>();
		for( int i = 0; i < panel.transform.childCount; i++ )
		{
			Transform child = panel.transform.GetChild(i);
		
			var content = child.GetComponent<CardThumbnailView>();
			
			if( content != null )
            {
				content.StopLoadIcon();
				panel.RemoveChild(child.gameObject);
            }
			else
            {
				// CardThumbnailView以外はRemoveと同時にぶっ壊れるので別枠で待避
				outsideChild.Add(child);
			}
		}
		
		// Unparents every remaining child; the set-aside objects are then put back under the panel
		// and reactivated.
		panel.transform.DetachChildren();
		childCount = 0;

		foreach (var child in outsideChild)
        {
			child.transform.parent = panel.transform;
			Utility.SetActiveRecursively(child.gameObject, true);
		}
	}

	public void ButtonEnable(bool isEnable)
	{
		for (int i = 0, imax = panel.transform.childCount; i < imax; i++)
		{
			Transform child = panel.transform.GetChild(i);
			// Only the first UIButton in each direct child's hierarchy is shown or hidden.
			UIButton button = child.GetComponentInChildren<UIButton>();
			if (button != null)
			{
				button.Hide(!isEnable);
			}
		}
	}
}
