using Solleren.TSS.Models;

/// <summary>
/// Every method forwards its arguments to the native plugin by method name, so these strings must
/// match the plugin side.
/// </summary>
public class AndroidGoogleAnalyticsController : AndroidControllerBase, IGoogleAnalyticsController
{
	/// <summary>
	/// コンストラクタ.
	/// </summary>
	public AndroidGoogleAnalyticsController()
	{
	}
	
	/// <summary>
	/// Init the specified propertyID.
	/// </summary>
	/// <param name="propertyID">Property I.</param>
	public void Init( string propertyID , string appVersion )
	{
		// Arguments are passed in this order: property ID first, then app version.
		pluginCallMethod("InitGoogleAnalytics",new object[]{propertyID,appVersion});
	}

	/// <summary>
	/// TSSアプリのシーン名情報をGoogleAnalyticsに送信する sendDataSceneName.
	/// </summary>
	/// <param name="sceneName">Scene name.</param>
	public void SendDataSceneName( string sceneName )
	{
		pluginCallMethod("SendSceneNameToGoogleAnalytics",new object[]{sceneName});
	}

	/// <summary>
	/// ドライラン設定を行う.
	/// </summary>
	public void SetToDryRun( bool isDryRun )
	{
		pluginCallMethod("SetDryRunToGoogleAnalytics",new object[]{isDryRun});
	}
}

public class EditorGoogleAnalyticsController : IGoogleAnalyticsController
{
	/// <summary>
	/// コンストラクタ.
	/// </summary>
	public EditorGoogleAnalyticsController()
	{
	}
	
	/// <summary>
	/// Init the specified propertyID.
	/// </summary>
	/// <param name="propertyID">Property I.</param>
	public void Init( string propertyID , string appVersion){}

	/// <summary>
	/// TSSアプリのシーン名情報をGoogleAnalyticsに送信する sendDataSceneName.
	/// </summary>
	/// <param name="sceneName">Scene name.</param>
	public void SendDataSceneName( string sceneName ){}

	/// <summary>
	/// ドライラン設定を行う.
	/// </summary>
	public void SetToDryRun( bool isdryRun ) {}
}
