/*
 * Fills the tile information panel for a selected map tile. Start writes the localized captions
 * once. SetMapController must be called before a display completes, because the display reads map
 * data through that controller. Display waits for the map tile masters to load, then resets every
 * value to a placeholder and chooses a tile master. It fills resources and panel counts, switches
 * to the clear-point view in legion worlds, and adds the village fields, rank and defense bonus.
 * Village and non-village layouts are toggled by scaling their objects to 1 or 0.
 */
using UnityEngine;
using Solleren.TSS.RPC;
using Solleren.TSS.Map;
using Solleren.TSS.Models;
using System.Collections.Generic;
using Solleren.TSS.Models.Tasks;

public class MapTileInformationView : MonoBehaviour
{
	[SerializeField]
	private GameObject forNonVillageObject = null;
	[SerializeField]
	private GameObject forVillageObject = null;

	[SerializeField]
	private EZGUI.SpriteText tileLevelLabel = null;
	[SerializeField]
	private EZGUI.SpriteText tileLevel = null;
	[SerializeField]
	private EZGUI.SpriteText stayingPowerLabel = null;
	[SerializeField]
	private EZGUI.SpriteText stayingPower = null;
	[SerializeField]
	private EZGUI.SpriteText populationLabel = null;
	[SerializeField]
	private EZGUI.SpriteText population = null;
	[SerializeField]
	private EZGUI.SpriteText populationUnit = null;
	[SerializeField]
	private EZGUI.SpriteText tilesLabel = null;
	[SerializeField]
	private EZGUI.SpriteText expansionNumLabel = null;
	[SerializeField]
	private EZGUI.SpriteText expansionNum = null;
	[SerializeField]
	private EZGUI.SpriteText tileRankLabel = null;
	[SerializeField]
	private EZGUI.SpriteText tileRank = null;
	[SerializeField]
	private EZGUI.SpriteText defenseBonusLabel = null;
	[SerializeField]
	private EZGUI.SpriteText defenseBonus = null;
	[SerializeField]
	private EZGUI.SpriteText resourcesLabel = null;
	[SerializeField]
	private ResourceCountView moneyView = null;
	[SerializeField]
	private ResourceCountView manaView = null;
	[SerializeField]
	private ResourceCountView crystalView = null;
	[SerializeField]
	private ClearPointView clearPointView = null;
	[SerializeField]
	private GameObject resourceView = null;

	void Start()
	{
		this.tileLevelLabel.Text = TermDefinition.Instance.TileLevel;
		this.stayingPowerLabel.Text = TermDefinition.Instance.StayingPower;
		this.populationLabel.Text = TermDefinition.Instance.Population;
		this.populationUnit.Text = TermDefinition.Instance.PopulationUnit;
		this.tilesLabel.Text = TermDefinition.Instance.EmptyPanelNum;
		this.expansionNumLabel.Text = TermDefinition.Instance.BefoerExpansion + "/" + TermDefinition.Instance.AfterExpansion;
		this.tileRankLabel.Text = TermDefinition.Instance.TileRank;
		this.defenseBonusLabel.Text = TermDefinition.Instance.BonusDefense;
		this.resourcesLabel.Text = TermDefinition.Instance.ProductionResourceNum;
	}

	/// <summary>
	/// This is set by SetMapController. DisplayInternal reads MapModel.MapData from it, so it must
	/// be assigned before Display's callback runs.
	/// </summary>
	MapControllerBase mapController = null;
	public void SetMapController(MapControllerBase mapController)
	{
		this.mapController = mapController;
	}

	/// <summary>
	/// Placeholder values are restored so that figures from a previously shown tile do not remain
	/// when a later branch skips a field; a tile without Detail keeps "--" for level, staying power
	/// and defense. The non-village group is shown at scale 1 and the village group is hidden at
	/// scale 0.
	/// </summary>
	private void ResetInformation()
	{
		this.tileLevel.Text = "--";
		this.stayingPower.Text = "--";
		this.population.Text = "--";
		this.expansionNum.Text = "0 / 0";
		this.tileRankLabel.Text = TermDefinition.Instance.TileRank;
		this.defenseBonus.Text = "--";
		this.tileRank.Text = "--";
		forNonVillageObject.transform.localScale = new Vector3(1f, 1f, 1f);
		forVillageObject.transform.localScale = new Vector3(0f, 0f, 0f);
	}

	public void Display(Cache<List<MapTileMaster>> mapTiles, Point pos, MapTileData tileData)
	{
		// The work is deferred until the master's AwaitMapTiles task completes; the callback uses
		// the arguments captured at the time of this call.
		GameModel.Current.Master.AwaitMapTiles().OnComplete(_ =>
		{
			this.DisplayInternal(mapTiles, pos, tileData);
		});
	}

	private void DisplayInternal(Cache<List<MapTileMaster>> mapTiles, Point pos, MapTileData tileData)
	{
		this.ResetInformation();
		this.resourceView.gameObject.SetActive(true);
		this.clearPointView.gameObject.SetActive(false);

		// This entry from the controller's map data is separate from tileData. Relation, village
		// ID and VillageType below are read from its Detail, so the branches that test
		// tileData.Detail assume this entry has a Detail too.
		var mapTile = this.mapController.MapModel.MapData[pos.X, pos.Y];

		// Find returns the first master whose info ID matches the outline ID, or null when none
		// matches.
		var tileMaster = mapTiles.Data.Find((MapTileMaster x) =>
		{
			return x.MapTileInfoId == tileData.OutlineID;
		});

		SimpleVillage sVillage = null;
		if (tileData.Detail != null)
		{
			sVillage = tileData.Detail.SimpleVillage as SimpleVillage;
			// When the tile has Detail, the outline-ID match is discarded and the master is looked
			// up again by panel pattern ID.
			tileMaster = mapTiles.Data.Find((MapTileMaster x) => { return x.PanelPatternId == tileData.Detail.PanelPatternId; });
		}

		// A tile with both a relation type and an NPC power shows "0/h", "0/h", "0/d" and "0 / 0",
		// even when no master was found.
		if ((tileData.Detail != null && tileData.Detail.RelationType != null && tileData.Detail.SimpleVillage.NpcPower != null))
		{
			this.SetResources(0, 0, 0);
			this.SetPanelCount(0, 0);
		}
		else if (tileMaster == null)
		{
			// When no master was found, resources show -1 and the method returns early.
			// Clear-point, rank, village and defense fields then keep the reset placeholders, and
			// the clear-point view stays hidden.
			this.SetResources(-1, -1, -1);
			return;
		}
		else
		{
			// Production values are cast to int, so fractional amounts are truncated in the
			// display.
			var tileProductResource = GameModel.Current.WorldMap.GetTileProductResource(tileData);

			this.SetResources((int)tileProductResource.Money, (int)tileProductResource.Mana, (int)tileProductResource.Crystal);
			this.SetPanelCount(tileMaster.PanelCount, tileMaster.ExpandPanelCount);
		}

		// Only legion worlds switch between the resource view and the clear-point view; elsewhere
		// the resource view stays active from the start of this method.
		if (GameModel.Current.World.UsesLegion)
		{
			if (tileData.IsClearPoint)
			{
				if (this.resourceView)
				{
					this.resourceView.SetActive(false);
				}
				if (this.clearPointView)
				{
					this.clearPointView.gameObject.SetActive(true);
				}
				// TotalClearPoint is concatenated as text: "500" becomes "500/Pt". A ClearPoint of
				// 10 with 30 minutes becomes "10/30m".
				var total = tileData.TotalClearPoint;
				total = total + "/Pt";
				var point = tileData.ClearPoint;
				var minutes = tileData.ClearPointMinutes;
				var pointPerMin = point + "/" + minutes + "m";
				clearPointView.SetData(total, pointPerMin);
			}
			else
			{
				if (this.resourceView)
				{
					this.resourceView.SetActive(true);
				}
				if (this.clearPointView)
				{
					this.clearPointView.gameObject.SetActive(false);
				}
			}

		}

		if (tileData.Detail != null)
		{
			// The real level is shown only for the player's own village; other tiles, or tiles
			// without a level, show "??".
			if (sVillage != null && sVillage.VillageLevel != null && mapTile.Detail.RelationType.Value == AllianceRelation.Myself)
			{
				this.tileLevel.Text = sVillage.VillageLevel.ToString();
			}
			else
			{
				this.tileLevel.Text = "??";
			}
		}

		if (tileData.Detail != null)
		{
			// Staying power comes first from the village model with this village ID, then from the
			// NPC values, and otherwise shows "??/??". For example, a current value of 80 and a
			// maximum of 100 give "80/100".
			var villageModel = GameModel.Current.WorldMap.Village.Villages.GetById<Village>(mapTile.Detail.SimpleVillage.VillageId);
			if (villageModel != null)
			{
				this.stayingPower.Text = villageModel.StayingPowerCurrent.ToString() + "/" + villageModel.StayingPowerMax.ToString();
			}
			else if (sVillage.NpcStayingPowerCurrent != null && sVillage.NpcStayingPowerMax != null)
			{
				this.stayingPower.Text = sVillage.NpcStayingPowerCurrent.ToString() + "/" + sVillage.NpcStayingPowerMax.ToString();
			}
			else
			{
				this.stayingPower.Text = "??/??";
			}

			if (sVillage.Population != null)
			{
				this.population.Text = sVillage.Population.ToString();
			}
			else
			{
				this.population.Text = "--";
			}

			// Any VillageType other than 3 shows the village group; type 3 keeps the non-village
			// layout.
			if (mapTile.Detail.SimpleVillage.VillageType != 3)
			{
				forNonVillageObject.transform.localScale = new Vector3(0f, 0f, 0f);
				forVillageObject.transform.localScale = new Vector3(1f, 1f, 1f);
			}
			else
			{
				forNonVillageObject.transform.localScale = new Vector3(1f, 1f, 1f);
				forVillageObject.transform.localScale = new Vector3(0f, 0f, 0f);
			}
		}

		var rank = GameModel.Current.WorldMap.GetTileRankString(tileData);
		// This overwrites the generic rank caption set by ResetInformation with the tile-specific
		// label.
		this.tileRankLabel.Text = rank[0];
		this.tileRank.Text = rank[1];

		if (tileData.Detail != null)
		{
			// Own tiles take the bonus from the territory level master for the village level: a
			// bonus of 15 gives "+15%". Own tiles without a level show "+0%", and any other tile
			// shows "??%".
			if (mapTile.Detail.RelationType.Value == AllianceRelation.Myself)
			{
				if (sVillage.VillageLevel != null)
				{
					int bonus = GameModel.Current.Master.GetTerritoryLevelMaster(sVillage.VillageLevel.Value).BonusDefense;
					this.defenseBonus.Text = "+" + bonus + "%";
				}
				else
				{
					this.defenseBonus.Text = "+0%";
				}
			}
			else
			{
				this.defenseBonus.Text = "??%";
			}
		}
	}

	/// <summary>
	/// Money and mana are per-hour figures and crystal is per-day: (120, 40, 3) gives "120/h",
	/// "40/h" and "3/d".
	/// </summary>
	private void SetResources(int moneyCount, int manaCount, int crystalCount)
	{
		this.moneyView.SetData(ResourceCountView.ImageType.Gold, moneyCount + "/h");
		this.manaView.SetData(ResourceCountView.ImageType.Mana, manaCount + "/h");
		this.crystalView.SetData(ResourceCountView.ImageType.Crystal, crystalCount + "/d");
	}

	private void SetPanelCount(int normal, int expansion)
	{
		// For example, (6, 9) gives "6 / 9".
		this.expansionNum.Text = normal + " / " + expansion;
	}
}
