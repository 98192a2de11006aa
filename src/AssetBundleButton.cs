/*
 * Sizes the button sprite, its box collider and an inset background sprite from the serialized
 * width and height once, at Start.
 */
using UnityEngine;
using EZGUI;

[ExecuteInEditMode]
public class AssetBundleButton : AssetBundleSprite
{
	[SerializeField] private UISlicedSprite background;
	[SerializeField] private float width = 100.0f, height = 100.0f;
	
	public UIButton Button
	{
		get
		{
			return imageSprite.GetComponent<UIButton>();
		}
	}
	
	// Use this for initialization
	void Start ()
	{
	    UpdateSize();
	}
	
	void UpdateSize() 
	{
        Button.SetSize(width, height);
        Button.GetComponent<BoxCollider>().size = new Vector3(width, height, 0f);
        // The background is inset by 2 units, so 100 by 100 gives 98 by 98.
        background.SetSize(width - 2.0f, height - 2.0f);
    }
}
