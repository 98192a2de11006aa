/*
 * Fills the header labels with gold, mana and crystal amounts and the total population, using the
 * city and village models. Resource text is rebuilt on each ResourceUpdated event, and population
 * is recounted when the facility queue updates or villages load. Start sets the static label
 * terms, calls SetGame and does one population count.
 */
using System.Collections.Generic;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using UnityEngine;

public class HeaderView : GameEventDrivenBehavior
{
	[SerializeField]
	private SpriteText goldLabel;

	[SerializeField]
	private SpriteText manaLabel;

	[SerializeField]
	private SpriteText crystalLabel;

	[SerializeField]
	private SpriteText populationLabel;

	[SerializeField]
	private SpriteText goldAmount;

	[SerializeField]
	private SpriteText goldBonusAmount;

	[SerializeField]
	private SpriteText manaAmount;

	[SerializeField]
	private SpriteText manaBonusAmount;

	[SerializeField]
	private SpriteText crystalAmount;

	[SerializeField]
	private SpriteText populationAmount;

	private void Start()
	{
		goldLabel.Text = TermDefinition.Instance.Gold;
		manaLabel.Text = TermDefinition.Instance.Mana;
		crystalLabel.Text = TermDefinition.Instance.Crystal;
		populationLabel.Text = TermDefinition.Instance.Population;
		SetGame(GameModel.Current);
		UpdatePopulation();
	}

	protected override void SubscribeModel(GameModel.ChildModels model)
	{
		CityModel city = model.City;
		city.ResourceUpdated += OnResourceUpdated;
		// Raised right after subscribing, so the amounts are filled at once instead of waiting for
		// the next resource change.
		city.RaiseUpdateResource();
		city.FacilityQueue.Updated += OnFacilityQueueUpdated;
		model.WorldMap.Village.Villages.Loaded += OnVillageLoaded;
	}

	protected override void UnsubscribeModel(GameModel.ChildModels model)
	{
		CityModel city = model.City;
		city.ResourceUpdated -= OnResourceUpdated;
		city.FacilityQueue.Updated -= OnFacilityQueueUpdated;
		model.WorldMap.Village.Villages.Loaded -= OnVillageLoaded;
	}

	public void OnResourceUpdated(ResourceStatus resource)
	{
		UpdateGoldAmountText(resource);
		UpdateManaAmountText(resource);
		crystalAmount.Text = resource.CurrentResource.Crystal.ToString();
	}

	private void UpdateGoldAmountText(ResourceStatus resource)
	{
		goldAmount.Text = resource.CalculatedMoney + " / " + resource.MaxResource.Money;
		// The bonus figure gets a different color tag when a charge bonus is present, even if that
		// bonus is negative.
		string text = ((resource.ChargeBonusHourMoney != 0) ? "[#51EF51]" : "[#41EDFF]");
		string str = "[#41EDFF]" + resource.HourMoney;
		string str2 = text + (resource.BonusHourMoney + resource.ChargeBonusHourMoney);
		// With a summed bonus of zero or less, only the hourly rate is shown. Otherwise both go
		// through the ResourceBonusAmount format. For example, with HourMoney 100, BonusHourMoney
		// 20 and ChargeBonusHourMoney 0, the format gets the rate 100 and the bonus 20 in the base
		// color.
		goldBonusAmount.Text = ((resource.BonusHourMoney + resource.ChargeBonusHourMoney <= 0) ? str.ToString() : string.Format(TermDefinition.Instance.ResourceBonusAmount, str, str2));
	}

	private void UpdateManaAmountText(ResourceStatus resource)
	{
		manaAmount.Text = resource.CalculatedMana + " / " + resource.MaxResource.Mana;
		string text = ((resource.ChargeBonusHourMana != 0) ? "[#51EF51]" : "[#41EDFF]");
		string str = "[#41EDFF]" + resource.HourMana;
		string str2 = text + (resource.BonusHourMana + resource.ChargeBonusHourMana);
		manaBonusAmount.Text = ((resource.BonusHourMana + resource.ChargeBonusHourMana <= 0) ? str.ToString() : string.Format(TermDefinition.Instance.ResourceBonusAmount, str, str2));
	}

	/// <summary>
	/// Sums the population over all loaded villages, so it shows 0 when none are loaded.
	/// </summary>
	private void UpdatePopulation()
	{
		int num = 0;
		foreach (Village item in GameModel.Current.WorldMap.Village.Villages.GetList<Village>())
		{
			num += item.Population;
		}
		populationAmount.Text = num.ToString();
	}

	private void OnFacilityQueueUpdated(QueueUpdateType updateType, IEnumerable<QueueFacility> items)
	{
		UpdatePopulation();
	}

	private void OnVillageLoaded(IEnumerable<IVillage> villages)
	{
		UpdatePopulation();
	}
}
