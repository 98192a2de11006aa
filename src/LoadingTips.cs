/*
 * Lazily builds one shared LoadingTipsTerms from the LoadingScreen/LoadingTips.ja-jp text resource
 * on first access, and returns that same instance on every later access.
 */
using Solleren.TSS.Models;


/// <summary>
/// Loading tips.
/// </summary>
public class LoadingTips
{
	private static LoadingTipsTerms instance;
    /// <summary>
    /// ローディングTipsのインスタンス
    /// </summary>
	public static LoadingTipsTerms Instance
    {
        get
        {
			if( instance == null )
			{
				UnityEngine.TextAsset resObj = (UnityEngine.TextAsset)UnityEngine.Resources.Load("LoadingScreen/LoadingTips.ja-jp", typeof(UnityEngine.TextAsset));
				instance = new LoadingTipsTerms(resObj.ToString());
			}
			return instance;
        }
    }
}
