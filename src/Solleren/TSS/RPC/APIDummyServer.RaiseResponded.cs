using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public partial class APIDummyServer
	{
		/// <summary>
		/// Announces a scripted reply to the Responded listeners (IResponseRaiser.RaiseResponded,
		/// implemented explicitly), for the pieces that raise it by its plain name.
		/// </summary>
		void RaiseResponded(JsonData jsonData)
		{
			((IResponseRaiser)this).RaiseResponded(jsonData);
		}
	}
}
