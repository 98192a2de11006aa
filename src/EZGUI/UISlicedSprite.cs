// EZGUI names used without 'using EZGUI;' in a few of the game's files (VillageDeckView, CommonUIRadioBtn,
// CommonUIStateToggleBtn, BlackListMemberView, DungeonSearchUnitView).
global using POINTER_INFO = EZGUI.POINTER_INFO;
global using IUIListObject = EZGUI.IUIListObject;
global using SimpleSprite = EZGUI.SimpleSprite;
global using UISlicedSpriteRadioBtn = EZGUI.UISlicedSpriteRadioBtn;
global using UISlicedSpriteToggleBtn = EZGUI.UISlicedSpriteToggleBtn;
using UnityEngine;

namespace EZGUI
{
	#region public class UISlicedSprite : AutoSpriteControlBase, ISlicedSprite
	public class UISlicedSprite : AutoSpriteControlBase, ISlicedSprite
	{
		#region ISlicedSprite members
		/// <summary>
		/// Read-only; exposes the control's world-units-per-screen-pixel value to the sliced mesh
		/// code through the interface.
		/// </summary>
		float ISlicedSprite.SizePerPixel
		{
			get { return this.worldUnitsPerScreenPixel; }
		}

		bool ISlicedSprite.StretchHorizontally
		{
			get { return this.stretchHorizontally; }
			set { this.stretchHorizontally = value; }
		}

		bool ISlicedSprite.StretchVertically
		{
			get { return this.stretchVertically; }
			set { this.stretchVertically = value; }
		}

		Vector2 ISlicedSprite.TopLeftBorder
		{
			get { return this.topLeftBorder; }
			set { this.topLeftBorder = value; }
		}

		Vector2 ISlicedSprite.BottomRightBorder
		{
			get { return this.bottomRightBorder; }
			set { this.bottomRightBorder = value; }
		}

		Vector2 ISlicedSprite.TilingOffset
		{
			get { return this.tilingOffset; }
			set { this.tilingOffset = value; }
		}

		bool ISlicedSprite.HasCenter
		{
			get { return this.hasCenter; }
			set { this.hasCenter = value; }
		}

		Vector2 ISlicedSprite.SizePerTexel
		{
			get { return this.sizePerTexel; }
			set { this.sizePerTexel = value; }
		}

		bool ISlicedSprite.PixelPerTexel
		{
			get { return this.pixelPerTexel; }
			set { this.pixelPerTexel = value; }
		}

		/// <summary>
		/// Builds the frame's UV rectangle with both corners shifted by the bleed compensation
		/// offsets, e.g. uvs.x 0.10 with bleedCompensationUV.x 0.01 gives a left edge of 0.11, and
		/// uvs.xMax 0.50 with bleedCompensationUVMax.x -0.01 gives 0.49.
		/// </summary>
		Rect ISlicedSprite.UnclippedUVRect
		{
			get
			{
				return Rect.MinMaxRect(
					this.frameInfo.uvs.x + this.bleedCompensationUV.x, this.frameInfo.uvs.y + this.bleedCompensationUV.y,
					this.frameInfo.uvs.xMax + this.bleedCompensationUVMax.x, this.frameInfo.uvs.yMax + this.bleedCompensationUVMax.y
					);
			}
		}
		#endregion

		/// <summary>
		/// Serialized settings that the explicit ISlicedSprite properties above read and write
		/// directly; hasCenter starts true and sizePerTexel starts at (1,1).
		/// </summary>
		public bool hasCenter = true;
		public bool stretchHorizontally;
		public bool stretchVertically;
		public Vector2 topLeftBorder;
		public Vector2 bottomRightBorder;
		public Vector2 tilingOffset;
		public bool pixelPerTexel;
		public Vector2 sizePerTexel = new Vector2(1, 1);

		#region states and transitions - for use with the components inspector
		/// <summary>
		/// The default arrays each hold one "Normal" entry, so InitUVs can read states[0] and
		/// GetTransitions(0) returns a list.
		/// </summary>
		[HideInInspector]
		public TextureAnim[] states = { new TextureAnim("Normal") };
		[HideInInspector]
		public EZTransitionList[] transitions = { (new EZTransitionList(new EZTransition[] { new EZTransition("Normal") })) };
		
		/// <summary>
		/// The overrides hand out and replace the arrays themselves, so assigning here swaps the
		/// whole set of states or transitions.
		/// </summary>
		public override TextureAnim[] States { get { return this.states; } set { this.states = value; } }
		public override EZTransitionList[] Transitions { get { return this.transitions; } set { this.transitions = value; } }
		#endregion

		#region protected override void Awake()
		protected override void Awake()
		{
			// These are cleared before base.Awake so the base initialization already sees them.
			this.managed = false; this.manager = null; this.pixelPerfect = false;
			base.Awake();
			// Created after base.Awake, and linked back to this control so the mesh can read its
			// slicing settings.
			this.m_spriteMesh = new SlicedSpriteMesh();
			this.m_spriteMesh.sprite = this;
		}
		#endregion

		#region public override void Start()
		public override void Start()
		{
			// The flag keeps the UVs from being set up a second time when Start runs after an
			// earlier InitUVs.
			if (!this.uvsInitialized)
			{
				this.InitUVs();
				this.uvsInitialized = true;
			}

			// A null mesh or one of another type is replaced here, before base.Start.
			if (!(this.m_spriteMesh is SlicedSpriteMesh))
			{
				this.m_spriteMesh = new SlicedSpriteMesh();
				this.m_spriteMesh.sprite = this;
			}
			
			base.Start();
		}
		#endregion

		#region public override void DoMirror()
		public override void DoMirror()
		{
			// The mirror is created and filled from this control only once; later calls go
			// straight to base.DoMirror.
			if (this.mirror == null)
			{
				this.mirror = new SlicedSpriteControlMirror();
				this.mirror.Mirror(this);
			}

			base.DoMirror();
		}
		#endregion

		#region public override void InitUVs()
		public override void InitUVs()
		{
			// Expects states to hold at least one entry; with no frames in it, frameInfo is left
			// as it was before base.InitUVs.
			if (this.states[0].spriteFrames.Length > 0)
				this.frameInfo.Copy(this.states[0].spriteFrames[0]);
			base.InitUVs();
		}
		#endregion

		#region public override EZTransitionList GetTransitions(int index)
		public override EZTransitionList GetTransitions(int index)
		{
			// An index at or past the end gives null instead of throwing.
			if (index >= this.transitions.Length)
				return null;
			return this.transitions[index];
		}
		#endregion
	}
	#endregion
}
