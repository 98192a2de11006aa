/*
 * Plays a fade animation on one screen object as a per-frame state machine and reports its
 * progress to an IFaderEvent owner. A caller hands over the screen with StartFadeSequence and then
 * calls FadeIn or FadeOut. Each Update then moves the state from Start to Fading to Finish while
 * the Animation component plays the "FadeIn" or "FadeOut" clip. Every frame the owner's input
 * check runs first, then the state step, then the owner's sequence check; the last two run only
 * while a screen is set. FinishFadeSequence hides the screen and resets the state to None.
 */
using UnityEngine;


///<summary>
/// フェードを行うオブジェクトが所持する
///</summary>
public class Fader : MonoBehaviour {
	#region フェードの動作状態
	public enum FadeState
	{
		None,				// フェードを行わない
		StartFadeIn,		// フェードイン開始
		FadingIn,			// フェードイン中
		FinishFadeIn,		// フェードイン終了
		StartFadeOut,		// フェードアウト開始
		FadingOut,			// フェードアウト中
		FinishFadeOut,		// フェードアウト終了
	};
	#endregion

	//===================================================================
	// プロパティ
	//===================================================================
	
	/// <summary>
	/// フェードの動作状態を検査する
	/// </summary>
	public FadeState StateType
	{
		get
		{
			return fadeState;
		}
	}
	
	/// <summary>
	/// フェードの動作が終了しているか検査する
	/// </summary>
	public bool IsFinished
	{
		get
		{
			return fadeState == FadeState.None ||
			       fadeState == FadeState.FinishFadeIn ||
			       fadeState == FadeState.FinishFadeOut;
		}
	}

	//===================================================================
	// Mono
	//===================================================================

	/// <summary>
	/// 生成時
	/// </summary>
	private void Awake()
	{
		ChangeState( FadeState.None );
		executeScreen = null;
		// All three delegates start as no-ops, so Update does nothing harmful before Initialize
		// replaces them.
		updateFadeProcess = NoneProcess;
		updateFadeSequenceProcess = NoneProcess;
		updateBlockInputProcess = NoneProcess;
		DontDestroyOnLoad( this );
	}

	/// <summary>
	/// 消滅時
	/// </summary>
	private void OnDestroy()
	{
		CustomDebug.Log("Call Fader::OnDestroy");
	}
	
	//===================================================================
	// パブリック
	//===================================================================
	
	/// <summary>
	/// 初期化
	/// </summary>
	/// <param name="eventInterface">Event interface.</param>
	public void Initialize( IFaderEvent eventInterface )
	{
		this.eventInterface = eventInterface;
		updateFadeSequenceProcess = eventInterface.OnFadeSequenceProcess;
		updateBlockInputProcess = eventInterface.OnBlockInputProcess;
		// From here on, Update runs Update_FadeProcess each frame.
		updateFadeProcess = Update_FadeProcess;
	}
	
	/// <summary>
	/// アップデート処理
	/// </summary>
	void Update()
	{
		updateFadeProcess();
	}
			
	/// <summary>
	/// フェードシーケンスを開始する
	/// </summary>
	/// <param name="fadeScreen">Fade screen.</param>
	public void StartFadeSequence( GameObject fadeScreen )
	{
		executeScreen = fadeScreen;
		// The screen starts inactive; FadeIn or FadeOut activates it when the fade actually
		// starts.
		Utility.SetActiveRecursively( executeScreen, false );
	}
	
	/// <summary>
	/// フェードを完了する
	/// </summary>
	public void FinishFadeSequence()
	{
		Utility.SetActiveRecursively( executeScreen, false );
		executeScreen = null;
		ChangeState( FadeState.None );
	}
	
	/// <summary>
	/// フェードを完了せずに、次回のフェードイン/フェードアウトを行う
	/// </summary>
	public void ContinueFadeSequence()
	{
		// Unlike FinishFadeSequence, this leaves the screen in whatever active state it has.
		executeScreen = null;
		ChangeState( FadeState.None );
	}

	/// <summary>
	/// フェードイン開始
	/// </summary>
	public bool FadeIn()
	{
		// Without a screen from StartFadeSequence, the request is refused and the state stays
		// unchanged.
		if ( executeScreen == null )
		{
			return false;
		}
		Utility.SetActiveRecursively( executeScreen, true );
		ChangeState( FadeState.StartFadeIn );
		return true;
	}
	
	/// <summary>
	/// フェードアウト開始
	/// </summary>
	public bool FadeOut()
	{ 
		if ( executeScreen == null )
		{
			return false;
		}
		Utility.SetActiveRecursively( executeScreen, true );
		ChangeState( FadeState.StartFadeOut );
		return true;
	}
	
	/// <summary>
	/// ゲームオブジェクトを取得する
	/// </summary>
	/// <returns>The game object.</returns>
	public GameObject GetGameObject()
	{
		return gameObject;
	}
	
	//===================================================================
	// プライベート
	//===================================================================
		
	/// <summary>
	/// 無処理
	/// </summary>
	private void NoneProcess()
	{ }
	
	/// <summary>
	/// フェード動作の処理
	/// </summary>
	private void Update_FadeProcess()
	{
		// Runs before the screen check, so input control continues even when no fade is active.
		updateBlockInputProcess();
		if ( executeScreen == null )
		{
			return;
		}
		
		switch( fadeState )
		{
		case FadeState.StartFadeIn:
			// The begin event fires once, because the state moves to FadingIn in the same frame.
			eventInterface.OnFadeInBegins();
			if ( !executeScreen.GetComponent<Animation>().IsPlaying("FadeIn") )
			{
				executeScreen.GetComponent<Animation>().Play("FadeIn");
			}
			ChangeState( FadeState.FadingIn );
			break;
		case FadeState.FadingIn:
			// Completion is detected on the first frame the clip has stopped playing, and only
			// then is the owner told.
			if ( !executeScreen.GetComponent<Animation>().IsPlaying("FadeIn") )
			{
				ChangeState( FadeState.FinishFadeIn );
				eventInterface.OnFadeInCompleted();
			}
			break;
		case FadeState.StartFadeOut:
			eventInterface.OnFadeOutBegins();
			if ( !executeScreen.GetComponent<Animation>().IsPlaying("FadeOut") )
			{
				executeScreen.GetComponent<Animation>().Play("FadeOut");
			}
			ChangeState( FadeState.FadingOut );
			break;
		case FadeState.FadingOut:
			if ( !executeScreen.GetComponent<Animation>().IsPlaying("FadeOut") )
			{
				ChangeState( FadeState.FinishFadeOut );
				eventInterface.OnFadeOutCompleted();
			}
			break;
		}
		// Runs after this frame's state change, so the owner sees FinishFadeIn or FinishFadeOut in
		// the same frame it is set.
		updateFadeSequenceProcess();
	}
	
	/// <summary>
	/// フェードの動作状態に変更する
	/// </summary>
	/// <param name="stateType">State type.</param>
	private void ChangeState( FadeState stateType )
	{
		fadeState = stateType;
	}
	
	//===================================================================
	// 変数
	//===================================================================
	private FadeState fadeState;
	private IFaderEvent eventInterface;
	private GameObject executeScreen;
	private System.Action updateFadeProcess;
	private System.Action updateFadeSequenceProcess;
	private System.Action updateBlockInputProcess;
}
