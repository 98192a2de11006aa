namespace Solleren.TSS
{
	/// <summary>
	/// The terms (global TermDefinition.Instance) under the names the RPC classes and some views use.
	/// </summary>
	public static class TermDefinition
	{
		public static Models.Terms Instance { get { return global::TermDefinition.Instance; } }
	}
}

namespace Solleren.TSS.Constant.Term
{
	/// <summary>
	/// The terms (global TermDefinition.Instance) under the name the push notification and quest
	/// navigation views use.
	/// </summary>
	public static class TermDefinition
	{
		public static Models.Terms Instance { get { return global::TermDefinition.Instance; } }
	}
}
