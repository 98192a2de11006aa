using UnityEngine;
using System.Collections;
using EZGUI;


/// <summary>
///    フェードシーケンスで呼ばれるシーン切り替え中の画面
/// </summary>
public class LoadingScreenView : MonoBehaviour {
	private int blinkCount = 0;
	private bool isLoading = false;

	private IFadeScreenEvent eventInterface;

	[SerializeField]
	private EZGUI.Sprite animBoy = null;

	[SerializeField]
	private EZGUI.Sprite animGirl = null;

	[SerializeField]
	private EZGUI.Sprite logingText = null;

	[SerializeField]
	private SpriteText tipsText;

	/// <summary>
	/// 生成時
	/// </summary>
	private void Awake()
	{
		DontDestroyOnLoad( this );
	}

	/// <summary>
	/// 消滅時
	/// </summary>
	private void OnDestroy()
	{
		CustomDebug.Log("Call LoadingScreenView::OnDestroy");

		if( eventInterface != null )
		{
			// Tells the controller to drop its reference so it recreates the screen later.
			eventInterface.OnRelease( this );
		}
	}

	/// <summary>
	/// 初期化
	/// </summary>
	/// <param name="eventInterface">Event interface.</param>
	public void Initialize( IFadeScreenEvent eventInterface )
	{
		this.eventInterface = eventInterface;
	}

	/// <summary>
	/// ゲームオブジェクトを取得する
	/// </summary>
	/// <returns>The game object.</returns>
	public GameObject GetGameObject()
	{
		return gameObject;
	}

	/// <summary>
	/// ローディング画面の動作状態を変更する
	/// </summary>
	/// <param name="isLoading">If set to <c>true</c> is loading.</param>
	public void SetIsLoading( bool isLoading )
	{
		this.isLoading = isLoading;
	}

	/// <summary>
	/// animeStart
	/// </summary>
	private void AnimationStarted()
	{
		StartCoroutine(Blink());
		SetTips();
	}

	/// <summary>
	/// animeEnd
	/// </summary>
	private void AnimationFinished()
	{
		Utility.SetActiveSelf( gameObject, false );
	}

	/// <summary>
	/// 瞬きはコルーチン
	/// </summary>
	/// <returns>The blink.</returns>
	IEnumerator Blink()
	{
		// Ends once SetIsLoading(false) is called; each pass waits 0.5 s.
		while(isLoading)
		{
			// Random.Range with ints excludes the maximum, so 0 comes up about one time in five.
			PlayCharacterAnimation(animBoy, 0, Random.Range(0,5));
			PlayCharacterAnimation(animGirl, 0, Random.Range(0,5));
			yield return new WaitForSeconds(0.5f);
		}
	}

	private void PlayCharacterAnimation(EZGUI.Sprite sprite, int index, int rand)
	{
		// Both characters share blinkCount: at most two blinks in a row, and any non-zero roll
		// resets the count.
		if(rand == 0)
		{
			if(blinkCount < 2)
			{
				sprite.PlayAnim(index);
				blinkCount++;
			}
		}
		else
		{
			blinkCount = 0;
		}
	}

	private void SetTips()
	{
		tipsText.Text = LoadingTips.Instance.GetLoadingTip;
	}
}
