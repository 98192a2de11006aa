/*
 * Opens and closes the war score dialog. Open writes both alliance names and scores, reuses one
 * content instance inside the scroll list, and activates the dialog. It then requests materials
 * for the two name backgrounds and the border lines. Start wires the background close button and
 * title, and Close only deactivates the game object.
 */
using UnityEngine;
using EZGUI;
using System.Collections.Generic;
using Solleren.TSS.RPC;

public class WarScorePanelView : MonoBehaviour {
	[SerializeField]
	CommonUIScrollList scrollList;
	
	[SerializeField]
	CommonPanelBackground background;
	
	[SerializeField]
	GameObject contentPrefab;
	
	WarScorePanelContentView warScorePanelContentView;
	
	[SerializeField]
	SpriteText allianceNameText;

	[SerializeField]
	SpriteText enemyNameText;

	[SerializeField]
	SpriteText allianceScoreText;

	[SerializeField]
	SpriteText enemyScoreText;

	[SerializeField]
	SimpleSprite allianceNameBackgroundSprite;

	[SerializeField]
	SimpleSprite enemyNameBackgroundSprite;

	[SerializeField]
	SimpleSprite borderSprite;
	
	void Start () {
		background.CloseButton.SetInputDelegate(OnCloseButton);
		background.Title = TermDefinition.Instance.WarScoreDialogTitle;
	}

	public void Open (WarScoreInfo allianceScoreInfo, WarScoreInfo enemyScoreInfo, List<WarTileCount> mapTileCounts) {
		allianceNameText.Text = allianceScoreInfo.AllianceName;
		enemyNameText.Text = enemyScoreInfo.AllianceName;
	    allianceScoreText.Text = allianceScoreInfo.Score.ToString();
	    enemyScoreText.Text = enemyScoreInfo.Score.ToString();

		// The content is instantiated once. On later opens, item 0 is removed first, so the list
		// holds a single copy once it is re-added after SetData.
		if (warScorePanelContentView == null)
		{
			var prefabInstance = Instantiate(contentPrefab) as GameObject;
			warScorePanelContentView = prefabInstance.GetComponent<WarScorePanelContentView>();
		}
		else
		{
			scrollList.RemoveItem(0);
		}
		warScorePanelContentView.SetData(allianceScoreInfo, enemyScoreInfo, mapTileCounts);
		
		scrollList.AddItem(warScorePanelContentView.gameObject);

	    Utility.SetActiveRecursively (gameObject, true);

		GameSystemManager.Instance.MaterialManager.LoadMaterial(
			"warscoreboard",
			"WarScoreBoard_AllianceNameOwn",
			"Unlit/Transparent",
			material =>
		{
			allianceNameBackgroundSprite.SetMaterial(material);
			// Sized to half the texture's pixels with full-texture UVs, so 256 by 64 becomes 128
			// by 32.
			allianceNameBackgroundSprite.SetSize(material.mainTexture.width / 2, material.mainTexture.height / 2);
			allianceNameBackgroundSprite.SetUVs(new Rect(0, 0, 1f, 1f));
		});

		GameSystemManager.Instance.MaterialManager.LoadMaterial(
			"warscoreboard",
			"WarScoreBoard_AllianceNameEnemy",
			"Unlit/Transparent",
			material =>
		{
			enemyNameBackgroundSprite.SetMaterial(material);
			enemyNameBackgroundSprite.SetSize(material.mainTexture.width / 2, material.mainTexture.height / 2);
			enemyNameBackgroundSprite.SetUVs(new Rect(0, 0, 1f, 1f));
		});

		GameSystemManager.Instance.MaterialManager.LoadMaterial(
			"warscoreboard",
			"WarScoreBoard_Line",
			"Unlit/Transparent",
			material =>
		{
			SetBorderSpriteMaterial(transform, material);
		});
	}

	public void Close () {
		Utility.SetActiveRecursively (gameObject, false);
	}
	
	void OnCloseButton (ref POINTER_INFO ptr) {
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			Close();
        }
	}

	/// <summary>
	/// Depth-first walk. Each child named SimpleSprite(Border) that has a SimpleSprite gets the
	/// material, and matched children are not searched further.
	/// </summary>
	void SetBorderSpriteMaterial(Transform parent, Material material)
	{
		foreach (Transform child in parent)
		{
			if (child.name == "SimpleSprite(Border)")
			{
				var sprite = child.gameObject.GetComponent<SimpleSprite>();
				if (sprite != null)
				{
					sprite.SetMaterial(material);
					sprite.SetSize(material.mainTexture.width / 2, material.mainTexture.height / 2);
					sprite.SetUVs(new Rect(0, 0, 1f, 1f));
				}
			}
			else
			{
				SetBorderSpriteMaterial(child, material);
			}
		}
	}
}
