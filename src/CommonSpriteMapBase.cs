/*
 * Applies one UV rectangle to the SimpleSprite on the same object at Start, in the editor as well;
 * by default it uses the whole texture. Subclasses override SpriteUVsArray and SpriteIndex and
 * call UpdateSpriteUVs.
 */
using UnityEngine;
using EZGUI;

#region Namespaces

using Solleren.TSS.Constant;
using Solleren.TSS.Models;

#endregion Namespaces

[ExecuteInEditMode]
public class CommonSpriteMapBase : MonoBehaviour
{
    #region Read-Only Fields

    private readonly Rect[] spriteUVs = new Rect[] { new Rect(0f, 0f, 1f, 1f) };

    #endregion

	#region SpriteUVs

	protected virtual Rect[] SpriteUVsArray
	{
		get
		{
			return spriteUVs;
		}
	}

	protected virtual int SpriteIndex
	{
		get
		{
			return 0;
		}
	}

	#endregion SpriteUVs

	#region Methods

	void Awake()
	{
	}

	/// <summary>
	/// Start with SpriteUV
	/// </summary>
	void Start()
	{
		UpdateSpriteUVs();
	}

	void Update()
	{
	}

	protected void UpdateSpriteUVs()
	{
		SimpleSprite simple = GetComponent<SimpleSprite>();
		// SpriteIndex must be a valid index into SpriteUVsArray.
		simple.SetUVs(SpriteUVsArray[SpriteIndex]);
	}

	#endregion Methods
}
