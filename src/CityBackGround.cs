/*
 * Swaps the material and UV window of a city background sprite so a tile shows its village's panel
 * art, falling back to the material captured at startup. Awake must run before any other call: it
 * caches that fallback and shrinks both layers by ViewScale in X and Y.
 */
using UnityEngine;
using Solleren.TSS.Map;
using Solleren.TSS.RPC;
using Solleren.TSS;

public class CityBackGround : MonoBehaviour
{
	[SerializeField] private GameObject baseLayer;
	[SerializeField] private GameObject panels;

	private Material baseMaterial;
	private const float ViewScale = 0.804f;

	private void Awake()
	{
		// Captured before any Set call replaces it, so that Clear can put it back.
		baseMaterial = baseLayer.GetComponent<Renderer>().material;
		baseLayer.transform.localScale = new Vector3(ViewScale, ViewScale, 1f);
		panels.transform.localScale = new Vector3(ViewScale, ViewScale, 1f);
	}

	public void SetCityPanelWithAssetBundle(Material material)
	{
		EZGUI.SimpleSprite sprite = baseLayer.GetComponent<EZGUI.SimpleSprite>();
		baseLayer.GetComponent<Renderer>().material = material;

		float U = 512f;
		float V = 512f;
		float W = 512; 
		float H = 342;
		float top = 69;
		// With these values vOffset = (69 + 85) / 512 ≈ 0.301, w = 512 / 512 = 1 and h = 273 / 512
		// ≈ 0.533.
		float vOffset = (top + (V - H) / 2) / V;
		float w = W / U;
		float h = (H - top) / V;
		Rect rect = new Rect(0, vOffset, w, h );

		sprite.SetUVs ( rect );
	}
	
	public void SetCityPanel(MapTileData tile)
	{
		var backgroundId = 0;
		var backgroundLevel = 1;
		
		// A tile with no detail, or with an Empty village, looks up background id 0 at level 1.
		if (tile.Detail != null)
		{
			if (tile.Detail.SimpleVillage.VillageType != (int)VillageType.Empty)
			{
				var villageData = tile.Detail.SimpleVillage as SimpleVillage;
				backgroundId = villageData.BackgroundId;
				backgroundLevel = villageData.BackgroundLevel;
			}
		}
		
		Rect? rect;
		var assetName =  VillagePanelPatternAsset.GetMapPanelPatternAssetName(backgroundId, backgroundLevel, out rect);
		
		if (!string.IsNullOrEmpty(assetName))
		{
			var sprite = baseLayer.GetComponent<EZGUI.SimpleSprite>();
			baseLayer.GetComponent<Renderer>().material = Resources.Load(assetName) as Material;
			// The lookup is expected to fill rect whenever it returns a name; rect.Value throws if
			// it is left null.
			sprite.SetUVs(rect.Value);
		}
		else
		{
			Clear();
		}
	}

	public void Clear()
	{
		baseLayer.GetComponent<Renderer>().material = baseMaterial;
	}

	public void Hide(bool hide)
	{
		baseLayer.GetComponent<Renderer>().enabled = !hide;
	}
}
