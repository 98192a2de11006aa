using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using System;
using UnityEngine;

/// <summary>
/// NGUI version of CardDetailIllust: shows one card illustration on this object's renderer with a
/// loading icon and the skill level, and can release the previously loaded texture.
/// </summary>
public class CardDetailIllustForNGUI : MonoBehaviour
{
	public enum IllustType
	{
		Detail,
		Lineup
	}

	public delegate void LoadDelegate();

	[SerializeField]
	private UISprite loadingIcon;

	public UILabel skillLevelLabel;

	[SerializeField]
	private Material grayScaleMaterial;

	[SerializeField]
	private bool unloadCardIllustAsset = true;

	private Material illustMaterial;

	private Material unloadCardMaterial;

	private int? lastCardNumber;

	private string lastCardAssetName;

	private CardDetailIllustForNGUI.LoadDelegate loadDelegate;

	/// <summary>
	/// Raised when the illustration is clicked.
	/// </summary>
	public event Action onCardIllustClick;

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

	/// <summary>
	/// Replaces every registered callback with this one; it fires after the next load.
	/// </summary>
	public void SetOnceLoadDelegate(CardDetailIllustForNGUI.LoadDelegate del)
	{
		this.loadDelegate = del;
	}

	/// <summary>
	/// Adds to the callbacks already registered; they fire after the next load.
	/// </summary>
	public void SetLoadDelegate(CardDetailIllustForNGUI.LoadDelegate del)
	{
		this.loadDelegate += del;
	}

	/// <summary>
	/// Loads the illustration without any load callback.
	/// </summary>
	public void SetData(int cardNumber, int skillLevel, CardDetailIllustForNGUI.IllustType type, bool isGrayScale)
	{
		this.loadDelegate = null;
		this.SetDataWithSetOnceLoadDelegate(GameModel.Current.Master.GetCardMaster(cardNumber), type, skillLevel, isGrayScale);
	}

	/// <summary>
	/// Loads the illustration; the callbacks set beforehand fire once when it is shown and are then
	/// cleared. Without a skill level the master's level, then 1, is shown.
	/// </summary>
	public void SetDataWithSetOnceLoadDelegate(CardCharacterMaster master, CardDetailIllustForNGUI.IllustType type, int? skillLevel = null, bool isGrayScale = false)
	{
		if (master == null)
		{
			return;
		}
		int level = skillLevel ?? (master.SkillLevel ?? 1);
		if (this.illustMaterial == null)
		{
			this.illustMaterial = (Resources.Load("Card/Materials/CardDetailIllust") as Material);
		}
		if (this.unloadCardMaterial == null)
		{
			this.unloadCardMaterial = (Resources.Load("Card/Materials/Unavailable") as Material);
		}
		Material material = (isGrayScale && this.grayScaleMaterial != null) ? this.grayScaleMaterial : this.illustMaterial;
		Renderer illustRenderer = base.GetComponent<Renderer>();
		illustRenderer.material = this.unloadCardMaterial;
		if (this.unloadCardIllustAsset)
		{
			this.UnloadCardDetailIllust();
		}
		if (this.skillLevelLabel != null)
		{
			this.skillLevelLabel.text = string.Empty;
		}
		string assetName = (type == CardDetailIllustForNGUI.IllustType.Lineup) ? "cardlineup_" : "carddetail_";
		int cardNumber = master.CardNumber;
		this.lastCardNumber = new int?(cardNumber);
		this.lastCardAssetName = assetName;
		this.SetLoadingIcon(true);
		GameModel.Current.AssetLoader.GetCardIllust(cardNumber, assetName, delegate(Texture tex)
		{
			if (this == null)
			{
				this.UnloadCardDetailIllust();
				return;
			}
			// A later request for another card wins; this texture is then not shown.
			if (this.lastCardNumber != cardNumber || this.lastCardAssetName != assetName)
			{
				return;
			}
			this.SetLoadingIcon(false);
			illustRenderer.material = material;
			illustRenderer.material.mainTexture = tex;
			illustRenderer.material.name = "CardDetailIllustMaterial";
			if (this.skillLevelLabel != null)
			{
				this.skillLevelLabel.text = level.ToString();
			}
			var del = this.loadDelegate;
			this.loadDelegate = null;
			if (del != null)
			{
				del();
			}
		});
	}

	/// <summary>
	/// Releases the reserved texture for the last card; it does nothing if nothing is recorded.
	/// </summary>
	public void UnloadCardDetailIllust()
	{
		if (this.lastCardNumber.HasValue)
		{
			GameModel.Current.AssetLoader.UnloadCardIllustReserved(this.lastCardNumber.Value, this.lastCardAssetName);
			this.lastCardNumber = null;
			this.lastCardAssetName = null;
		}
	}

	private void SetLoadingIcon(bool show)
	{
		if (this.loadingIcon != null)
		{
			Utility.SetActiveSelf(this.loadingIcon.gameObject, show);
		}
	}

	/// <summary>
	/// NGUI sends OnClick to the tapped object's components.
	/// </summary>
	private void OnClick()
	{
		if (this.onCardIllustClick != null)
		{
			this.onCardIllustClick();
		}
	}
}
