/*
 * An IKpiDriver that sends nothing anywhere and only writes each call to the log through the
 * CustomDebug alias; LogEvent and CollaboStart include their arguments, and the other methods log
 * just their own name.
 */
using Debug = CustomDebug;

public class DefaultKpiDriver : IKpiDriver
{
	#region IKpiDriver implementation

	public void Init ()
	{
		Debug.Log("DefaultKpiDriver.Init");
	}

	public void StopSession ()
	{
		Debug.Log("DefaultKpiDriver.StopSession");
	}

	public void StartSession ()
	{
		Debug.Log("DefaultKpiDriver.StartSession");
	}

	public void LogEvent (string eventLog)
	{
		Debug.Log( "DefaultKpiDriver.LogEvent: " + eventLog );
	}

	public void TargetComplete (KpiAction target)
	{
		Debug.Log("DefaultKpiDriver.TargetComplete");
	}

	public void ActionComplete (KpiAction action)
	{
		Debug.Log("DefaultKpiDriver.ActionComplete");
	}

	public void SendPayment (string itemName, int itemNum, string itemPriceCurrency, double itemPrice)
	{
		// The item name, count, currency and price are not written to the log.
		Debug.Log("DefaultKpiDriver.SendPayment");
	}

	public void CollaboStart (string event_type, string event_value, int event_id)
	{
		Debug.Log( "DefaultKpiDriver.CollaboStart: " + event_type + ", " + event_value + ", " + event_id);
	}

	#endregion
}
