/*
 * Builds the GameObject hierarchies that NGUI playback needs. Plain footage is delegated to
 * AEResourceManager. Sprite footage and compositions each get a child object, and that child's
 * transform is stored as the component's plane.
 */
using UnityEngine;

public class AEResourceManagerForNGUI
{    
	public static AEFootage CreateFootage()
	{
        return AEResourceManager.CreateFootage();
	}
    
    public static AEFootage CreateSpriteFootage()
    {
		var g0 = new GameObject("AESpriteFootage");
		var foot = g0.AddComponent<AEFootageForNGUI>();
		
		var g = new GameObject("AESprite");
		g.transform.parent = foot.transform;

		var tex = g.AddComponent<UITexture>();
        // The top-left pivot anchors the widget's width and height from its corner.
        tex.rawPivot = UIWidget.Pivot.TopLeft;

		foot.plane = g.transform;
		
		return foot;
    }
    
    public static AEComposition CreateComposition()
	{
		var g0 = new GameObject("AEComposition");

		var compo = g0.AddComponent<AEComposition>();
		
		var g = new GameObject("Composition");        
        g.transform.parent = compo.transform;
        // The child starts at the parent's origin with unit scale, so the composition plane
        // matches its parent.
        g.transform.localPosition = Vector3.zero;
        g.transform.localScale = Vector3.one;

		compo.plane = g.transform;
		
		return compo;
	}
}
