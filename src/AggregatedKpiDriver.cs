/*
 * Forwards every KPI call to each driver in the Drivers list, in the order the drivers were added,
 * so one object can feed several analytics back ends through the same IKpiDriver interface.
 */
using System.Collections.Generic;

public class AggregatedKpiDriver : IKpiDriver
{
	private List<IKpiDriver> drivers = new List<IKpiDriver>();

	/// <summary>
	/// Returns the live list, not a copy, so callers register drivers by adding to it; changing the
	/// list while one of the forwarding loops runs makes the List enumerator throw.
	/// </summary>
	public IList<IKpiDriver> Drivers
	{
		get
		{
			return this.drivers;
		}
	}

	#region IKpiDriver implementation
	public void Init ()
	{
		// With an empty list every call does nothing; an exception from one driver stops the later
		// drivers from receiving that call.
		foreach (var driver in this.drivers)
		{
			driver.Init();
		}
	}
	public void StopSession ()
	{
		foreach (var driver in this.drivers)
		{
			driver.StopSession();
		}
	}
	public void StartSession ()
	{
		foreach (var driver in this.drivers)
		{
			driver.StartSession();
		}
	}
	public void LogEvent (string eventLog)
	{
		foreach (var driver in this.drivers)
		{
			driver.LogEvent(eventLog);
		}
	}
	public void TargetComplete (KpiAction target)
	{
		foreach (var driver in this.drivers)
		{
			driver.TargetComplete(target);
		}
	}
	public void ActionComplete (KpiAction action)
	{
		foreach (var driver in this.drivers)
		{
			driver.ActionComplete(action);
		}
	}
	public void SendPayment (string itemName, int itemNum, string itemPriceCurrency, double itemPrice)
	{
		foreach (var driver in this.drivers)
		{
			driver.SendPayment(itemName, itemNum, itemPriceCurrency, itemPrice);
		}
	}

	public void CollaboStart(string event_type, string event_value, int event_id)
	{
		foreach (var driver in this.drivers)
		{
			driver.CollaboStart(event_type, event_value, event_id);
		}
	}
	#endregion
}
