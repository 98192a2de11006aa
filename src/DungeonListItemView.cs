/*
 * Fills one dungeon list entry from its data: the limited-term label, an optional campaign image
 * and the banner. The banner's tint shows whether a search is running. Both images load
 * asynchronously, and each callback checks that the entry still exists before touching it.
 */
using Solleren.TSS.Models;
using UnityEngine;
using PP.Common;
using Solleren.TSS.RPC;

public class DungeonListItemView : NGUIBase
{
	public bool Initialized { get; set; }

	[SerializeField]
	private UIButton button;
	[SerializeField]
	private UITexture bannerTexture;
	[SerializeField]
	private GameObject bannerLoadingIcon;
	[SerializeField]
	private UISprite bannerFrameSprite;
	[SerializeField]
	private UISprite selectedSprite;
	[SerializeField]
	private UITexture campaignTexture;
	[SerializeField]
	private GameObject searchingSprite;
	[SerializeField]
	private GameObject termBackground;
	[SerializeField]
	private UILabel termLabel;

	private bool selected = false;

	public IDungeonData Data { get; private set; }


	public bool Selected // getter / setter
	{
		get
		{
			return this.selected;
		}
		set {
			this.selected = value;
			// The sprite's active state follows the flag, so selection shows without a further
			// refresh.
			selectedSprite.gameObject.SetActive(selected);
		}
	}

	public bool Searching 
	{
		get
		{
			// This is read from the sprite, so it reports the state set by the last RefreshView.
			return searchingSprite.gameObject.activeSelf;
		}	
	}

	public UIButton Button 
	{
		get {
			return button;
		}	
	}


	public void RefreshView(IDungeonData data, bool searching)
	{
		this.Data = data;
		Initialized = true;

		// Both branches do the same work; the casts are needed only to read LimitedDungeonTerm
		// from each concrete type.
		if (data is AreaDungeon)
		{
			AreaDungeon areaDungeon = (AreaDungeon)data;
			if (string.IsNullOrEmpty(areaDungeon.LimitedDungeonTerm))
			{
				termBackground.SetActive(false);
			}
			else
			{
				termBackground.SetActive(true);
				termLabel.text = areaDungeon.LimitedDungeonTerm;
			}
		}
		else
		{
			Dungeon dungeon = (Dungeon)data;
			if (string.IsNullOrEmpty(dungeon.LimitedDungeonTerm))
			{
				termBackground.SetActive(false);
			}
			else
			{
				termBackground.SetActive(true);
				termLabel.text = dungeon.LimitedDungeonTerm;
			}
		}

		// The campaign image starts hidden and appears only if the bundle holds a texture with
		// that id, so an entry never keeps a previous image.
		campaignTexture.gameObject.SetActive(false);
		CustomDebug.Log("CampaignImageId: " + data.CampaignImageId, "#00ff00");
		if (!string.IsNullOrEmpty(data.CampaignImageId))
		{
			GameModel.Current.AssetLoader.GetAssetBundle("dungeoncampaign",
			assetBundle =>
			{
				// Unity's overloaded equality makes a destroyed component compare equal to null,
				// so a callback that arrives after the entry is gone returns without work.
				if (this == null)
				{
					return;
				}
				Texture2D tex = assetBundle.LoadAsset<Texture2D>(data.CampaignImageId);
				if (tex == null)
				{
					Debug.LogWarning("テクスチャが見つかりません: " + data.CampaignImageId);
					return;
				}
				campaignTexture.gameObject.SetActive(true);
				campaignTexture.material = new Material(Shader.Find("Unlit/Transparent Colored"));
				campaignTexture.mainTexture = tex;
				campaignTexture.width = tex.width;
				campaignTexture.height = tex.height;
				campaignTexture.uvRect = new Rect(0, 0, 1, 1);
			}
			);
		}

		// The type number is zero-padded to two digits, so type 3 loads dungeonbutton_03.
		string name = "dungeonbutton_" + data.DungeonType.ToString("d2");
		CustomDebug.Log("Loading asset: " + name, "#00ff00");
		GameModel.Current.AssetLoader.GetTexture(name, (tex) =>
		{
			// コールバックは非同期なので、dungeonリストが遷移後に破棄されたら処理が走ってviewが存在しないとか
			// dungeon自体が存在しないとかになる
			// そのため、このオブジェクトが存在しているかどうかを確かめる

			if (this != null)
			{
				bannerLoadingIcon.gameObject.SetActive(false);
				bannerTexture.material = new Material(Shader.Find("Unlit/Transparent Colored"));
				bannerTexture.mainTexture = tex;
				bannerTexture.width = 464;
				bannerTexture.height = 104;
				bannerTexture.uvRect = new Rect(0, 0, 1, 1);
			}
		});

		// While searching, the banner stays white. Otherwise it is grayed whenever any dungeon or
		// area dungeon queue exists, including queues for other dungeons.
		if (searching)
		{
			searchingSprite.gameObject.SetActive(true);
			bannerTexture.color = Color.white;
		}
		else
		{
			searchingSprite.gameObject.SetActive(false);
			if (GameModel.Current.Dungeon.HasAnyDungeonQueue || GameModel.Current.Dungeon.HasAnyAreaDungeonQueue)
			{
				bannerTexture.color = Color.gray;
			}
			else
			{
				bannerTexture.color = Color.white;
			}
		}

	}
}
