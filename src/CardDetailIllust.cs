/*
 * Shows one card's illustration, loaded asynchronously by card number through the game's asset
 * loader. A placeholder material and a loading icon show while it waits, and the skill level text
 * appears once the texture arrives. SetData starts a load. Registered load delegates fire once on
 * completion and are then cleared. When unloadCardIllustAsset is set, the previously loaded card
 * asset is released first. IsLoading is kept so that OnEnable can resync the loading icon, since
 * the icon coroutines only start while the object is active.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using System;
using System.Collections;
using UnityEngine;

public class CardDetailIllust : MonoBehaviour
{
	public enum IllustType
	{
		Detail,
		Lineup
	}

	public delegate void LoadDelegate();

	[SerializeField]
	private SimpleSprite illustSprite;

	[SerializeField]
	private PackedSprite loadingIcon;

	[SerializeField]
	private SpriteText skillLevel;

	[SerializeField]
	private Material illustMaterial;

	[SerializeField]
	private UIButton illustButton;

	/// <summary>
	/// Number and asset prefix of the card currently held, used to release it. Both are null when
	/// nothing is held.
	/// </summary>
	private int? lastCardNumber;

	private string lastCardAssetName;

	private CardDetailIllust.LoadDelegate loadDelegate;

	private Action onCardIllustTap;

	private bool IsLoading;

	[SerializeField]
	private bool unloadCardIllustAsset = true;

	private Material unloadCardMaterial;

	public int SkillLevel
	{
		get;
		private set;
	}

	/// <summary>
	/// The getter returns the sprite renderer's current material. The setter only stores the field,
	/// which the next LoadCardDetailIllust replaces with its own argument or the default.
	/// </summary>
	public Material IllustMaterial
	{
		get
		{
			return this.illustSprite.GetComponent<Renderer>().material;
		}
		set
		{
			this.illustMaterial = value;
		}
	}

	public bool UnloadCardIllustAsset
	{
		get
		{
			return this.unloadCardIllustAsset;
		}
		set
		{
			this.unloadCardIllustAsset = value;
		}
	}

	public void SetData(int cardNumber, int level, CardDetailIllust.IllustType type)
	{
		this.SetData(cardNumber, level, type, null);
	}

	public void SetData(int cardNumber, int level, CardDetailIllust.IllustType type, Material material)
	{
		this.SkillLevel = level;
		this.LoadCardDetailIllust(GameModel.Current.Master.GetCardMaster(cardNumber), type, material);
	}

	/// <summary>
	/// Delegates accumulate with += until the next load completes and clears them.
	/// </summary>
	public void SetLoadDelegate(CardDetailIllust.LoadDelegate del)
	{
		this.loadDelegate += del;
	}

	/// <summary>
	/// Replaces any earlier tap action rather than adding to it.
	/// </summary>
	public void SetTapDelegate(Action action)
	{
		this.onCardIllustTap = action;
		this.illustButton.SetInputDelegate(new EZInputDelegate(this.OnTapIllust));
	}

	public void UnloadCardDetailIllust()
	{
		if (this.lastCardNumber.HasValue)
		{
			GameModel.Current.AssetLoader.UnloadCardIllustReserved(this.lastCardNumber.Value, this.lastCardAssetName);
			this.lastCardNumber = null;
			this.lastCardAssetName = null;
		}
	}

	private void OnEnable()
	{
		base.StartCoroutine(this.OnFixedEnable());
	}

	/// <summary>
	/// Waits until the end of the frame, then matches the loading icon to IsLoading and resets the
	/// sprite to the full texture rectangle.
	/// </summary>
	private IEnumerator OnFixedEnable()
	{
		yield return new WaitForEndOfFrame();
		if (this.loadingIcon != null)
		{
			Utility.SetActive(this.loadingIcon.gameObject, this.IsLoading);
			if (this.IsLoading)
			{
				this.StartLoadIcon();
			}
			else
			{
				this.StopLoadIcon();
			}
		}
		this.illustSprite.SetUVs(new Rect(0f, 0f, 1f, 1f));
		yield break;
	}

	/// <summary>
	/// A null master returns after IsLoading is set to true, and no load starts. Otherwise the
	/// placeholder material is shown while the asset loads.
	/// </summary>
	private void LoadCardDetailIllust(CardCharacterMaster master, CardDetailIllust.IllustType type, Material material)
	{
		this.illustMaterial = material;
		this.IsLoading = true;
		if (master == null)
		{
			return;
		}
		if (this.illustMaterial == null)
		{
			this.illustMaterial = (Resources.Load("Card/Materials/CardDetailIllust") as Material);
		}
		if (this.unloadCardMaterial == null)
		{
			this.unloadCardMaterial = (Resources.Load("Card/Materials/Unavailable") as Material);
		}
		// The placeholder "Unavailable" material is visible until the texture callback swaps in
		// illustMaterial.
		this.illustSprite.GetComponent<Renderer>().material = this.unloadCardMaterial;
		if (this.unloadCardIllustAsset)
		{
			this.UnloadCardDetailIllust();
		}
		this.skillLevel.Text = string.Empty;
		string assetName = null;
		CardDetailIllust.IllustType illustType = type;
		// Detail and Lineup choose different asset name prefixes. Any other type leaves the name
		// null.
		if (illustType != CardDetailIllust.IllustType.Detail)
		{
			if (illustType == CardDetailIllust.IllustType.Lineup)
			{
				assetName = "cardlineup_";
			}
		}
		else
		{
			assetName = "carddetail_";
		}
		this.lastCardNumber = new int?(master.CardNumber);
		this.lastCardAssetName = assetName;
		this.StartLoadIcon();
		GameModel.Current.AssetLoader.GetCardIllust(master.CardNumber, assetName, delegate(Texture tex)
		{
			// Unity's overloaded null check is false once this component is destroyed. In that
			// case the just-loaded asset is released instead of shown.
			if (this != null)
			{
				this.StopLoadIcon();
				this.illustSprite.GetComponent<Renderer>().material = this.illustMaterial;
				this.illustSprite.GetComponent<Renderer>().material.mainTexture = tex;
				this.illustSprite.GetComponent<Renderer>().material.name = "CardDetailIllustMaterial";
				this.illustSprite.SetUVs(new Rect(0f, 0f, 1f, 1f));
				this.skillLevel.Text = this.SkillLevel.ToString();
				if (this.loadDelegate != null)
				{
					this.loadDelegate();
				}
			}
			else
			{
				this.UnloadCardDetailIllust();
			}
			this.IsLoading = false;
			// Cleared after every completion, so callers must register again before each load.
			this.loadDelegate = null;
		});
	}

	private void StartLoadIcon()
	{
		// Coroutines cannot start on an inactive object. While inactive, only IsLoading records
		// the state, and OnEnable applies it later.
		if (this.loadingIcon != null && Utility.IsActiveInHierarchy(base.gameObject))
		{
			Utility.SetActive(this.loadingIcon.gameObject, true);
			base.StartCoroutine(this.SetLoadAnim(true));
		}
	}

	private void StopLoadIcon()
	{
		if (this.loadingIcon != null && Utility.IsActiveInHierarchy(base.gameObject))
		{
			Utility.SetActive(this.loadingIcon.gameObject, false);
			base.StartCoroutine(this.SetLoadAnim(false));
		}
	}

	private IEnumerator SetLoadAnim(bool play)
	{
		if (this.loadingIcon == null)
		{
			yield break;
		}
		// Playing or stopping waits for the end of the frame.
		yield return new WaitForEndOfFrame();
		if (play)
		{
			this.loadingIcon.PlayAnim(0);
		}
		else
		{
			this.loadingIcon.StopAnim();
		}
		yield break;
	}

	private void OnTapIllust(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && this.onCardIllustTap != null)
		{
			this.onCardIllustTap();
		}
	}
}
