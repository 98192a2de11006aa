/*
 * Coordinates loading-screen fades by pairing a Fader component, which animates one screen object
 * per frame, with two LoadingScreenView screens (black and animated) that it creates and places in
 * front of the current scene's camera. Public request methods set fadeSequenceState and
 * requestFadeSequenceState, pick and position a screen, then start the Fader. On every frame the
 * Fader calls back into this object to lock or unlock UI input and to turn its progress into
 * Showed, Hided or Finish states, notifying the IFadeSequenceEvent target. Initialize must run
 * first, and FadeSequenceEventInterface must be set before any fade, because both fader and that
 * target are dereferenced without checks. One-shot actions registered here fire from the Fader's
 * per-frame events and are cleared after they run.
 */
using UnityEngine;
using Solleren.TSS.Models;
using EZGUI;


///<summary>
/// フェードを管理するクラス
///</summary>
public class FadeController : 
IFadeScreenEvent, 
IFaderEvent,
IFader
{
	//===================================================================
	// IFader
	//===================================================================
	#region IFader
	void IFader.AdjustScreen()
	{
		AdjustScreenInternal( UseFadeScreenType );
	}
	
	void IFader.AdjustScreen( ScreenType screenType )
	{
		AdjustScreenInternal( screenType );
	}
	
	/// <summary>
	/// Replaces all four one-shot actions at once, so passing null for one drops any pending action
	/// for that event.
	/// </summary>
	void IFader.SetFadeCallback( System.Action onFadeInBegins, System.Action onFadeInCompleted, System.Action onFadeOutBegins, System.Action onFadeOutCompleted )
	{
		this.onFadeInBegins = onFadeInBegins;
		this.onFadeInCompleted = onFadeInCompleted;
		this.onFadeOutBegins = onFadeOutBegins;
		this.onFadeOutCompleted = onFadeOutCompleted;
	}
	
	void IFader.FadeIn()
	{
		// フェードの遷移状態を変更して画面を表示させる
		ChangeSequenceState( FadeSequenceState.RequestFadeIn );
		// Copying the state into requestFadeSequenceState marks this as a fade-in request. Only
		// the request methods set that field, and Update_SequenceCheckProcess reads it to choose
		// which completion branch applies.
		requestFadeSequenceState = fadeSequenceState;
		AdjustScreenInternal( ScreenType.AnimationLoadingScreen );
		// Always fades the animated loading screen, which is the one adjusted above.
		FadeIn( ScreenType.AnimationLoadingScreen );
	}

	/// <summary>
	/// Keeps whatever one-shot actions are already registered, unlike the overload that takes
	/// actions.
	/// </summary>
	void IFader.FadeIn( ScreenType screenType )
	{
		// フェードの遷移状態を変更して画面を表示させる
		ChangeSequenceState( FadeSequenceState.RequestFadeIn );
		requestFadeSequenceState = fadeSequenceState;
		AdjustScreenInternal( screenType );
		FadeIn( screenType );
	}
	
	void IFader.FadeIn( ScreenType screenType, System.Action onFadeInBegin, System.Action onFadeInComplete )
	{
		// フェードの遷移状態を変更して画面を表示させる
		onFadeInBegins = onFadeInBegin;
		onFadeInCompleted = onFadeInComplete;
		// Clearing the fade-out actions stops a stale action left from an earlier fade-out from
		// firing during this fade-in.
		onFadeOutBegins = null;
		onFadeOutCompleted = null;
		ChangeSequenceState( FadeSequenceState.RequestFadeIn );
		requestFadeSequenceState = fadeSequenceState;
		AdjustScreenInternal( screenType );
		FadeIn( screenType );
	}

	void IFader.FadeOut()
	{
		// フェードの遷移状態を変更して画面を隠す
		ChangeSequenceState( FadeSequenceState.RequestFadeOut );
		// Recorded as a fade-out request, which routes completion to the Hided branch of
		// Update_SequenceCheckProcess.
		requestFadeSequenceState = fadeSequenceState;
		AdjustScreenInternal( ScreenType.AnimationLoadingScreen );
		// Always fades the animated loading screen, which is the one adjusted above.
		FadeOut( ScreenType.AnimationLoadingScreen );
	}

	void IFader.FadeOut( ScreenType screenType )
	{
		// フェードの遷移状態を変更して画面を隠す
		ChangeSequenceState( FadeSequenceState.RequestFadeOut );
		requestFadeSequenceState = fadeSequenceState;
		AdjustScreenInternal( screenType );
		FadeOut( screenType );
	}
	
	void IFader.FadeOut( ScreenType screenType, System.Action onFadeOutBegin, System.Action onFadeOutComplete )
	{
		// フェードの遷移状態を変更して画面を隠す
		onFadeInBegins = null;
		// The fade-in actions are cleared for the same reason the fade-in overload clears the
		// fade-out ones.
		onFadeInCompleted = null;
		onFadeOutBegins = onFadeOutBegin;
		onFadeOutCompleted = onFadeOutComplete;
		ChangeSequenceState( FadeSequenceState.RequestFadeOut );
		requestFadeSequenceState = fadeSequenceState;
		AdjustScreenInternal( screenType );
		FadeOut( screenType );
	}

	/// <summary>
	/// The dialog is only stored here; while it is active, Update_InputControlCheckProcess skips
	/// its full lock logic.
	/// </summary>
	void IFader.SetCommonDialog( GameObject dialogObject )
	{
		commonDialog = dialogObject;
	}
	
	void IFader.UnSetCommonDialog()
	{
		commonDialog = null;
	}

	#endregion
	
	//===================================================================
	// IFaderEvent
	//===================================================================
	#region IFaderEvent
	void IFaderEvent.OnFadeSequenceProcess()
	{
		// Runs after the Fader has advanced its animation state for the frame, and only while the
		// Fader holds a screen.
		Update_SequenceCheckProcess();
	}

	void IFaderEvent.OnBlockInputProcess()
	{
		// Runs at the start of every Fader frame, even when no fade is active, so the input lock
		// follows the sequence state continuously.
		Update_InputControlCheckProcess();
	}

	void IFaderEvent.OnFadeInBegins()
	{
		if ( onFadeInBegins != null )
		{
			onFadeInBegins();
			// Cleared after invoking, so each registration runs at most once even though the Fader
			// reports this event on every fade.
			onFadeInBegins = null;
		}
	}

	void IFaderEvent.OnFadeInCompleted()
	{
		if ( onFadeInCompleted != null )
		{
			onFadeInCompleted();
			onFadeInCompleted = null;
		}
	}

	void IFaderEvent.OnFadeOutBegins()
	{
		if ( onFadeOutBegins != null )
		{
			onFadeOutBegins();
			onFadeOutBegins = null;
		}
	}

	void IFaderEvent.OnFadeOutCompleted()
	{
		if ( onFadeOutCompleted != null )
		{
			onFadeOutCompleted();
			onFadeOutCompleted = null;
		}
	}

	#endregion
	
	//===================================================================
	// IFadeScreenEvent
	//===================================================================
	
	#region IFadeScreenEvent
	void IFadeScreenEvent.OnRelease( LoadingScreenView screenView )
	{
		// Nulling the reference lets AdjustScreenInternal recreate the destroyed view the next
		// time that screen type is needed.
		if ( screenView == animationLoadingScreen )
		{
			animationLoadingScreen = null;
		}
		else if ( screenView == blackScreen )
		{
			blackScreen = null;
		}
	}
	#endregion

	//===================================================================
	// プロパティ
	//===================================================================
	
	/// <summary>
	/// 使用するフェード用の画面タイプ
	/// </summary>
	/// <value>The type of the use fade screen.</value>
	public ScreenType UseFadeScreenType
	{
		get
		{
			// Before any fade has started this is BlackScreen, the enum's default value.
			return startFadeScreen;
		}
	}
	
	/// <summary>
	/// フェードの遷移状態
	/// </summary>
	/// <value>The fade sequence status.</value>
	public FadeSequenceState FadeSequenceStatus
	{
		get
		{
			return fadeSequenceState;
		}
	}
	
	/// <summary>
	/// フェードが終了しているか検査する
	/// </summary>
	/// <value><c>true</c> if this instance is finished; otherwise, <c>false</c>.</value>
	public bool IsFinished
	{
		get
		{
			// False until Initialize has created the Fader.
			return fader != null && fader.IsFinished;
		}
	}
	
	/// <summary>
	/// 初期化
	/// </summary>
	public void Initialize()
	{
		ChangeSequenceState( FadeSequenceState.None );

		// The Fader must exist before either screen is created, because CreateFadeScreen reads its
		// GameObject.
		fader = Utility.InstantiateGetComponent<Fader>( null, screenPrefabPath + FaderPrefabName );
		blackScreen = CreateFadeScreen( ScreenType.BlackScreen );
		Utility.SetActiveSelf( blackScreen.GetGameObject(), false );
		animationLoadingScreen = CreateFadeScreen( ScreenType.AnimationLoadingScreen );
		Utility.SetActiveSelf( animationLoadingScreen.GetGameObject(), false );
		// Hooks the Fader's per-frame delegates to this object; until this call its Update runs no
		// fade logic.
		fader.Initialize( this );
	}
	
	/// <summary>
	/// フェードの通知先を設定する
	/// </summary>
	/// <param name="fadeSequenceInterface">Fade sequence interface.</param>
	public void FadeSequenceEventInterface( IFadeSequenceEvent fadeSequenceInterface )
	{
		this.fadeSequenceInterface = fadeSequenceInterface;
	}

	/// <summary>
	/// フェードアウト中であるか検査する
	/// </summary>
	/// <value><c>true</c> if this instance is fade out; otherwise, <c>false</c>.</value>
	public bool IsFadeOut
	{
		get
		{
			return fadeSequenceState == FadeSequenceState.RequestFadeOut || fadeSequenceState == FadeSequenceState.StartFadeOut;
		}
	}
	
	/// <summary>
	/// フェードイン中であるか検査する
	/// </summary>
	/// <value><c>true</c> if this instance is fade in; otherwise, <c>false</c>.</value>
	public bool IsFadeIn
	{
		get
		{
			return fadeSequenceState == FadeSequenceState.RequestFadeIn || fadeSequenceState == FadeSequenceState.StartFadeIn;
		}
	}
	
	/// <summary>
	/// 非表示中であるか検査する
	/// </summary>
	/// <value><c>true</c> if this instance is hided; otherwise, <c>false</c>.</value>
	public bool IsHided
	{
		get
		{
			return fadeSequenceState == FadeSequenceState.Hided;
		}
	}
	
	/// <summary>
	/// フェードの遷移状態を検査する
	/// </summary>
	public void Update_SequenceCheckProcess()
	{
		// 表示通知（フェードイン遷移通知）
		if ( fadeSequenceState != FadeSequenceState.Showed &&
		     ( requestFadeSequenceState == FadeSequenceState.RequestFadeIn || fadeSequenceState == FadeSequenceState.StartFadeIn ) &&
		     fader.StateType == Fader.FadeState.FinishFadeIn )
  		{
			// Reached when the Fader finishes a fade-in after a fade-in request, or after
			// FadeInAfterSceneChange set StartFadeIn. The state check makes the notification fire
			// once, even though the Fader stays at FinishFadeIn on later frames.
			ChangeSequenceState( FadeSequenceState.Showed );
			fadeSequenceInterface.OnFadeInCompleted();
		}
		// フェードインの結果（フェードアウト遷移通知）
		else if ( fadeSequenceState != FadeSequenceState.FinishFadeIn &&
		          requestFadeSequenceState == FadeSequenceState.RequestFadeIn &&
		          fader.StateType == Fader.FadeState.FinishFadeOut )
		{
			// Only a Fader fade-out that follows a fade-in request lands here. The sequence is
			// then ended, which hides the screen and returns the Fader to None.
			ChangeSequenceState( FadeSequenceState.FinishFadeIn );
			fadeSequenceInterface.OnFadeOutCompleted();
			CompletedFadeSequence();
		}
		// 非表示通知（フェードアウト遷移通知）
		else if ( fadeSequenceState != FadeSequenceState.Hided &&
		          ( requestFadeSequenceState == FadeSequenceState.RequestFadeOut || fadeSequenceState == FadeSequenceState.StartFadeOut ) &&
		          fader.StateType == Fader.FadeState.FinishFadeOut )
		{
			// The screen is not released here: the Fader keeps its screen and its FinishFadeOut
			// state, so FadeInAfterSceneChange can later play FadeIn on the same object.
			ChangeSequenceState( FadeSequenceState.Hided );
			fadeSequenceInterface.OnFadeOutCompleted();
		}
		// フェードアウトの結果（フェードイン遷移通知）
		else if ( fadeSequenceState != FadeSequenceState.FinishFadeOut &&
		          requestFadeSequenceState == FadeSequenceState.RequestFadeOut &&
		          fader.StateType == Fader.FadeState.FinishFadeIn )
		{
			// Trace: after FadeOutBeforeSceneChange and then FadeInAfterSceneChange,
			// requestFadeSequenceState is still RequestFadeOut. On the frame the FadeIn clip ends,
			// the first branch sets Showed. On the next frame this branch matches, sends
			// OnFadeInCompleted a second time and ends the sequence.
			ChangeSequenceState( FadeSequenceState.FinishFadeOut );
			fadeSequenceInterface.OnFadeInCompleted();
			CompletedFadeSequence();
		}
	}
	
	public void Update_InputControlCheckProcess()
	{
		// Input is managed only after AdjustScreenInternal has found a UIManager, and the full
		// lock or unlock runs only while no common dialog is active.
		if( uiManager != null && ( commonDialog == null || !Utility.IsActive( commonDialog ) ) )
		{
			switch( fadeSequenceState )
			{
			// Idle and finished states release both the UIManager lock and the NGUI camera lock.
			// Each lock is checked first, so the unlock call and its log run only on a change.
			case FadeSequenceState.None:
			case FadeSequenceState.Showed:
			case FadeSequenceState.FinishFadeOut:
			case FadeSequenceState.FinishFadeIn:
				if( uiManager.blockInput )
				{
					CustomDebug.Log("uiManager ==> unlockInput");
					uiManager.UnlockInput();
				}
				if( NGUIUtility.HasLockedUICameraInput() )
				{
					NGUIUtility.UnlockUICamerasInput();
				}
				break;
			// Request, Start and Hided states all lock input; Hided keeps the lock until a fade-in
			// moves the state on.
			default:
				if(!uiManager.blockInput)
				{// ローディング画面が表示されている時にUIManagerを使ったボタン入力を防ぐ
					CustomDebug.Log("uiManager ==> lockInput");
					uiManager.LockInput();
				}
				if( !NGUIUtility.HasLockedUICameraInput() )
				{
					NGUIUtility.LockUICamerasInput();
				}
				break;
			}
		}
		// ダイアログ表示時に無効にする
		else if( uiManager != null && uiManager.blockInput )
		{
			// While a common dialog is active, only the UIManager lock is lifted; the NGUI camera
			// lock is left as it is.
			uiManager.UnlockInput();
		}
	}

	/// <summary>
	/// シーン変更の前にフェードアウト処理を実行する
	/// </summary>
	/// <param name="screenType">Screen type.</param>
	/// <param name="onFadeOutBegin">On fade out begin.</param>
	/// <param name="onFadeOutComplete">On fade out complete.</param>
	public bool FadeOutBeforeSceneChange( ScreenType screenType, System.Action onFadeOutBegin, System.Action onFadeOutComplete )
	{
		// Unlike the IFader overloads, no screen placement is done here, and the caller gets back
		// the Fader's result of starting the fade-out.
		onFadeInBegins = null;
		onFadeInCompleted = null;
		onFadeOutBegins = onFadeOutBegin;
		onFadeOutCompleted = onFadeOutComplete;
		ChangeSequenceState( FadeSequenceState.RequestFadeOut );
		requestFadeSequenceState = fadeSequenceState;
		return FadeOut( screenType );
	}
	
	/// <summary>
	/// シーン変更の後のフェードイン処理を実行する
	/// </summary>
	/// <param name="sceneName">Scene name.</param>
	public bool FadeInAfterSceneChange( string sceneName )
	{
		// Only a sequence that has reached Hided can continue; otherwise false is returned without
		// touching the Fader.
		if ( fadeSequenceState != FadeSequenceState.Hided )
		{
			return false;
		}
		// Sets StartFadeIn directly, without a new request, so the Showed branch of
		// Update_SequenceCheckProcess can match on the state alone.
		ChangeSequenceState( FadeSequenceState.StartFadeIn );
		return fader.FadeIn();
	}
	
	/// <summary>
	/// シーンに合わせて画面の位置とレイヤーを調整する
	/// </summary>
	/// <param name="screenType">Screen type.</param>
	/// <param name="sceneName">Scene name.</param>
	public void AdjustScreen( ScreenType screenType, string sceneName )
	{
		// Passes the scene name through to the scene master lookup; the other overloads pass null.
		AdjustScreenInternal( screenType, false, sceneName );
	}
	
	/// <summary>
	/// フェードの動作状態を変更する
	/// </summary>
	/// <param name="stateType">State type.</param>
	private void ChangeSequenceState( FadeSequenceState stateType )
	{
		fadeSequenceState = stateType;
	}
	
	private void AdjustScreenInternal( ScreenType screenType )
	{
		AdjustScreenInternal( screenType, false, null );
	}
	
	private void AdjustScreenInternal( ScreenType screenType, bool setActive, string sceneName )
	{
		// A screen that was never created, or whose reference OnRelease cleared, is rebuilt here.
		GameObject screenObject = GetScreenGameObject( screenType );
  		
		if ( screenObject == null )
		{
			screenObject = CreateFadeScreen( screenType ).GetGameObject();
		}
		
		SceneMaster sceneMaster = null;
		// If the callback has not assigned a result by the time GetSceneMaster returns, a default
		// SceneMaster is built instead.
		GameModel.Current.Master.GetSceneMaster (
			sceneName,
			(SceneMaster master) =>
			{
				sceneMaster = master;
			}
		);
		if( sceneMaster == null )
		{
			sceneMaster = new SceneMaster(sceneName, "Default", false, 0.0f);
		}

		GameObject targetCamera = null;
		GameObject uiCamera = null;
		Vector3 	pos = Vector3.zero;
		string layerName = string.Empty;

		// GUICamera takes precedence over MainCamera. With neither present, the method returns
		// before touching uiManager, position or layer.
		targetCamera = GameObject.Find("GUICamera");
		uiCamera = GameObject.Find("MainCamera");
		
		if ( targetCamera != null ) // Client上で描画されるシーンの場合
		{
			layerName = "GUI";
			Vector3 cameraCenter = targetCamera.transform.position;
			// Example: a camera at (0, 0, -10) places the screen at (0, 0, 10), 20 units along z
			// from the camera.
			pos = new Vector3(cameraCenter.x, cameraCenter.y, cameraCenter.z + 20);
		}
		else if ( uiCamera != null ) // Client下にRoot描画される場合
		{
			layerName = "Default";		
			Vector3 cameraCenter = uiCamera.transform.position;
			pos = new Vector3(cameraCenter.x, cameraCenter.y, cameraCenter.z+20);
		}
		else
		{
			return;
		}

		// uiManager is refreshed on each adjustment, so input control follows the current scene's
		// UIManager.
		uiManager = GameObject.Find("UIManager").GetComponent<UIManager>();

		// NGUIカメラ使用時は、オーバーレイカメラを参照
		if( NGUIRoot.Instance.IsNGUICamera )
		{
			// With NGUI cameras, the overlay camera's position and layer override whichever camera
			// was found above.
			layerName = "GUIOverlap";
			pos = EZGUIOverlayCamera.Instance.NowLoadingScreenPosition;
		}

		
		screenObject.transform.position = pos;
		screenObject.layer = LayerMask.NameToLayer(layerName);
		// Only direct children receive the layer; deeper descendants keep theirs.
		foreach( Transform child in screenObject.transform)
		{
			child.gameObject.layer = LayerMask.NameToLayer(layerName);
		}
	}
	
	/// <summary>
	/// 画面タイプからゲームオブジェクトを取得する
	/// </summary>
	/// <returns>The screen game object.</returns>
	/// <param name="screenType">Screen type.</param>
	private GameObject GetScreenGameObject( ScreenType screenType )
	{ 
		GameObject screenObject = null;
		
		// Returns null when the matching view has not been created or has been released.
		switch( screenType )
		{
		case ScreenType.AnimationLoadingScreen:
			if ( animationLoadingScreen != null )
			{
				screenObject = animationLoadingScreen.GetGameObject();
			}
			break;
		case ScreenType.BlackScreen:
			if ( blackScreen != null )
			{
				screenObject = blackScreen.GetGameObject();
			}
			break;
		}
		return screenObject;
	}
	
	/// <summary>
	/// フェードインを行う
	/// </summary>
	/// <param name="screenType">Screen type.</param>
	private bool FadeIn( ScreenType screenType )
	{
		GameObject screenObject = GetScreenGameObject( screenType );
		
		// The sequence target is told about the fade synchronously here, while the Fader's own
		// begin event comes on its next Update.
		fader.StartFadeSequence( screenObject );
		startFadeScreen = screenType;
		if ( startFadeScreen == ScreenType.AnimationLoadingScreen )
		{
			// Marks the animated screen as loading, which keeps its blink loop running until
			// CompletedFadeSequence clears the flag.
			animationLoadingScreen.SetIsLoading( true );
		}
		fadeSequenceInterface.OnFadeInBegins();
		// Returns false when screenObject is null, because the Fader refuses a fade without a
		// screen.
		return fader.FadeIn();
	}

	/// <summary>
	/// フェードアウトを行う
	/// </summary>
	/// <param name="screenType">Screen type.</param>
	private bool FadeOut( ScreenType screenType )
	{
		GameObject screenObject = GetScreenGameObject( screenType );
		fader.StartFadeSequence( screenObject );
		startFadeScreen = screenType;
		if ( startFadeScreen == ScreenType.AnimationLoadingScreen )
		{
			animationLoadingScreen.SetIsLoading( true );
		}
		fadeSequenceInterface.OnFadeOutBegins();
		return fader.FadeOut();
	}

	/// <summary>
	/// フェードの動作を完了する
	/// </summary>
	private void CompletedFadeSequence()
	{
		// startFadeScreen still holds the screen of the last fade started, so the loading flag is
		// cleared on the same view it was set on.
		if ( startFadeScreen == ScreenType.AnimationLoadingScreen )
		{
			animationLoadingScreen.SetIsLoading( false );
		}
		// Deactivates the screen and returns the Fader to None; after that, its sequence checks
		// stop until a new fade starts.
		fader.FinishFadeSequence();
	}
	
	/// <summary>
	/// 引数のタイプによってフェード画面を生成する
	/// </summary>
	/// <param name="screenType">Screen type.</param>
	private LoadingScreenView CreateFadeScreen( ScreenType screenType )
	{
		// Each case assigns its field as well as returning the view, and starts the view inactive;
		// any other value yields null.
		switch( screenType )
		{
		case ScreenType.BlackScreen:
			blackScreen = Utility.InstantiateGetComponent<LoadingScreenView>( fader.GetGameObject(), screenPrefabPath + BlackScreenPrefabName );
			blackScreen.Initialize( this );
			Utility.SetActiveSelf( blackScreen.GetGameObject(), false );
			return blackScreen;
		case ScreenType.AnimationLoadingScreen:
			animationLoadingScreen = Utility.InstantiateGetComponent<LoadingScreenView>( fader.GetGameObject(), screenPrefabPath + "AnimationScreen" );
			animationLoadingScreen.Initialize( this );
			Utility.SetActiveSelf( animationLoadingScreen.GetGameObject(), false );
			return animationLoadingScreen;
		}
		
		return null;
	}

	//===================================================================
	#region フェードの遷移状態
	/// <summary>
	/// フェードの遷移状態
	/// </summary>
	public enum FadeSequenceState
	{
		/// <summary>
		/// フェードを行わない
		/// </summary>
		None,				// フェードを行わない
		/// <summary>
		/// フェードイン遷移を要求
		/// </summary>
		RequestFadeIn,		// フェードイン遷移を要求
		/// <summary>
		/// フェードアウト遷移を要求
		/// </summary>
		RequestFadeOut,		// フェードアウト遷移を要求
		/// <summary>
		/// フェードイン遷移を開始
		/// </summary>
		StartFadeIn,		// フェードイン遷移を開始
		/// <summary>
		/// フェードアウト遷移を開始
		/// </summary>
		StartFadeOut,		// フェードアウト遷移を開始
		/// <summary>
		/// Reached when a fade-out request finishes; the Fader keeps its screen so a later fade-in
		/// can reuse it.
		/// </summary>
		Hided,				// 非表示中
		/// <summary>
		/// Reached when a fade-in request, or FadeInAfterSceneChange, finishes its animation.
		/// </summary>
		Showed,				// 表示中
		/// <summary>
		/// フェードイン遷移を終了
		/// </summary>
		FinishFadeIn,		// フェードイン遷移を終了
		/// <summary>
		/// フェードアウト遷移を終了
		/// </summary>
		FinishFadeOut		// フェードアウト遷移を終了
	};
	#endregion

	/// <summary>
	/// 画面タイプ
	/// </summary>
	public enum ScreenType
	{
		/// <summary>
		/// 画面を黒くする
		/// </summary>
		BlackScreen,		// 画面を黒くする
		/// <summary>
		/// 通信中を表示する
		/// </summary>
		AnimationLoadingScreen,	// 通信中を表示する
	};
	#region Variables
	/// <summary>
	/// Prefab paths are this folder plus a name, for example "LoadingScreen/" + "Fader".
	/// </summary>
	private const string screenPrefabPath = "LoadingScreen/";
	private const string BlackScreenPrefabName = "DefaultScreen";
	private const string FaderPrefabName = "Fader";
	#endregion

	#region Members
	/// <summary>
	/// Receives the begin and completed notifications; it must be set before any fade starts.
	/// </summary>
	private IFadeSequenceEvent fadeSequenceInterface;
	private LoadingScreenView animationLoadingScreen;
	private LoadingScreenView blackScreen;
	private Fader fader;
	/// <summary>
	/// Set only by AdjustScreenInternal when a camera is found; while it is null,
	/// Update_InputControlCheckProcess does nothing.
	/// </summary>
	private UIManager uiManager;
	private ScreenType startFadeScreen;
	
	/// <summary>
	/// コモンダイアログ非表示時の操作制限用
	/// 要：常設しているルートのUIManagerから設定する
	/// </summary>
	private GameObject commonDialog;

	private FadeSequenceState fadeSequenceState;
	/// <summary>
	/// Holds the last requested direction. Later state changes leave it untouched, so it tells the
	/// sequence checks which way the current fade was asked to go.
	/// </summary>
	private FadeSequenceState requestFadeSequenceState;
	/// <summary>
	/// One-shot actions run from the Fader's events; each is cleared after it runs.
	/// </summary>
	private System.Action onFadeInBegins;
	private System.Action onFadeInCompleted;
	private System.Action onFadeOutBegins;
	private System.Action onFadeOutCompleted;
	#endregion
}
