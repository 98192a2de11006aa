/*
 * Adapts After Effects footage playback to NGUI by driving a UIWidget found on the footage's plane
 * transform. The base class advances frames, and after each frame change the widget's depth is
 * recomputed from the plane's position inside the enclosing UIPanel. Renderer toggling, colour and
 * opacity all go through that one cached widget. SetMaterial loads the layer's texture from
 * Resources and sizes the widget to the layer.
 */
using UnityEngine;

public class AEFootageForNGUI : AEFootage
{
    UIWidget _widget;

    UIWidget Widget
    {
        get
        {
            // Looked up on first use and cached, so plane must already be assigned by then.
            return _widget ?? (_widget = plane.GetComponent<UIWidget>());
        }
    }

	/// <summary>
	/// Left empty, so this footage type does nothing on wake-up.
	/// </summary>
	public override void WakeUp()
	{
	}

	public override void disableRenderer()
	{
		Widget.enabled = false;
	}

	public override void enableRenderer()
	{
		Widget.enabled = true;
	}

	public override void GoToFrameForced(int index)
	{
		base.GoToFrameForced(index);
        Widget.depth = this.GetDepth(plane);
	}

	public override void GoToFrame(int index)
	{
		base.GoToFrame(index);
        Widget.depth = this.GetDepth(plane);
	}

    /// <summary>
    /// Takes the plane's position in the parent panel's local space and negates its z, rounded, so
    /// a smaller z draws on top. For example, z = 3.7 gives (int)4.2 = 4, so the depth is -4.
    /// </summary>
    private int GetDepth(Transform pl)
    {
        var panel = this.GetComponentInParent<UIPanel>();
        return - (int)(panel.transform.InverseTransformPoint(pl.transform.position).z + 0.5f);
    }

	public override void SetOpcity(float op)
	{
		// Writes only when the value changes. Alpha goes through color, which is the widget's
		// colour.
		if (this.opacity != op) 
        {
			this.opacity = op;
			var col = this.color;
			col.a = op;
			this.color = col;
		}
	}
	
	public override void SetMaterial()
	{
        var t = this._layer;		
		// Only file-sourced layers load a texture. Other types keep their current texture but are
		// still resized below.
		if (t.footageType == AEFootageType.FileSource) 
        {
			string path = this._anim.imagesFolder + t.sourceNoExt;
			Texture tex = Resources.Load<Texture> (path);

			if (tex != null) 
            {
				switch (this.blending) 
                {
				    case AELayerBlendingType.ADD: 
                        // Additive blending gets a fresh material for each call. DEFAULT and
                        // NORMAL keep the widget's existing material.
                        Widget.material = new Material (Shader.Find ("Particles/Additive")); 
                        break;
				    case AELayerBlendingType.DEFAULT:
				    case AELayerBlendingType.NORMAL: 
                        break;
				}
				Widget.mainTexture = tex;
			} 
            else 
            {
				Debug.LogWarning ("Affter Effect: Texture " + path + " not found");
			}
		}

		// Runs even when the texture was not found.
		Widget.width = _layer.width;
		Widget.height = _layer.height;
	}

	override public Color color
	{
		get { return Widget.color; }
		set { Widget.color = value; }
	}
}
