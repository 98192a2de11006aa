/*
 * Analytics contract: initialise, report scene names, or switch to dry-run mode.
 */
namespace Solleren.TSS.Models {
	public interface IGoogleAnalyticsController{
		void Init(string propertyID, string appVersion);
		void SendDataSceneName(string sceneName);
		void SetToDryRun(bool isDryRun);
	}
}
