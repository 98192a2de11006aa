/*
 * Fills a panel with a description and money, mana and crystal amounts. One overload computes the
 * amounts from a tile master and a territory level's bonus; the other shows amounts the caller
 * provides.
 */
using UnityEngine;
using EZGUI;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;

public class TerritoryUpdateUseResource : MonoBehaviour 
{
	[SerializeField]
	private SpriteText descriptionText;
	[SerializeField]
	private ResourceCountView moneyView;
	[SerializeField]
	private ResourceCountView manaView;
	[SerializeField]
	private ResourceCountView crystalView;

	public void SetData(string message, MapTileMaster tileMaster, TerritoryLevelMaster levelMaster)
	{
		this.descriptionText.Text = message;

		var map = GameModel.Current.WorldMap;
		// Production is computed by the world map from the tile master with the level master's
		// BonusMaterial applied.
		var data = map.GetTileProductResource(tileMaster, levelMaster.BonusMaterial);

		this.moneyView.SetData(ResourceCountView.ImageType.Gold, data.Money.ToString());
		this.manaView.SetData(ResourceCountView.ImageType.Mana, data.Mana.ToString());
		this.crystalView.SetData(ResourceCountView.ImageType.Crystal, data.Crystal.ToString());
	}

	/// <summary>
	/// The given amounts are shown as plain numbers, with no "/h" or "/d" unit suffix.
	/// </summary>
	public void SetData(string message, int money, int mana, int crystal)
	{
		this.descriptionText.Text = message;

		this.moneyView.SetData(ResourceCountView.ImageType.Gold, money.ToString());
		this.manaView.SetData(ResourceCountView.ImageType.Mana, mana.ToString());
		this.crystalView.SetData(ResourceCountView.ImageType.Crystal, crystal.ToString());
	}
}
