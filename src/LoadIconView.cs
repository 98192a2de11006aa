/*
 * Shows or hides a looping load icon on a PackedSprite. SetLoadStatus toggles the sprite's
 * GameObject and records the loading flag. Each time the component is enabled, it waits until the
 * end of the frame and then re-applies that flag. Starting or stopping the animation itself is
 * delayed by another end-of-frame wait.
 */
using System.Collections;
using UnityEngine;

using EZGUI;

/// <summary>
/// 読み込みアイコンの管理クラス
/// </summary>
[RequireComponent(typeof(PackedSprite))]
public class LoadIconView : MonoBehaviour
{
	/// <summary>
	/// このビュークラスが管理する読み込みアイコンのスプライト
	/// </summary>
    PackedSprite loadingIcon;

    /// <summary>
    /// 読み込み中かどうか
    /// </summary>
    bool isLoading = false;

	#region unity message

    /// <summary>
    /// 参照を初期化します
    /// </summary>
	void Awake()
	{
        loadingIcon = GetComponent<PackedSprite>();
        // Playback is left to OnFixedEnable, so the icon does not animate before its loading state
        // is known.
        loadingIcon.playAnimOnStart = false;
    }

	#endregion

	#region public method

    /// <summary>
    /// 読み込みアイコンの状態を管理する
    /// </summary>
    /// <param name="status">Status.</param>
	public void SetLoadStatus(bool status)
    {
		// Changes the object's active state and the flag only. The animation is restarted on the
		// next enable.
		if (status)
		{
			StartLoadIcon();
		}
		else
		{
			StopLoadIcon();
		}
	}

	#endregion

	#region private method

	protected virtual void OnEnable()
    {
        StartCoroutine(this.FixedEnable());
    }

    IEnumerator FixedEnable()
    {
        // The wait lets any activation changes made during the frame settle before the state is
        // re-applied.
        yield return new WaitForEndOfFrame();

        OnFixedEnable();
    }
	/// <summary>
	/// コンポーネントが有効になった時、読み込み中ならアイコンを有効にする
	/// </summary>
    protected virtual void OnFixedEnable()
    {
		//一応ガードを追加
		if (loadingIcon != null)
		{
			Utility.SetActive (loadingIcon.gameObject, isLoading);
		}
		//遷移の連続等のシーンで非アクティブな状態に切り替わる可能性が出てきた為
		if (Utility.IsActiveInHierarchy(gameObject))
		{
			if (isLoading)
			{
				StartCoroutine(this.SetLoadAnim(true));
			}
			else
			{
				StartCoroutine(this.SetLoadAnim(false));
			}
		}
    }

    /// <summary>
    /// 読み込みアイコンを開始する
    /// </summary>
    private void StartLoadIcon()
    {
		if (loadingIcon != null)
		{
			Utility.SetActive (loadingIcon.gameObject, true);
		}
        isLoading = true;
    }
	/// <summary>
	/// 読み込みアイコンを終了する
	/// </summary>
	private void StopLoadIcon()
    {
		if (loadingIcon != null)
		{
			Utility.SetActive (loadingIcon.gameObject, false);
		}
        isLoading = false;
    }
	/// <summary>
	/// アイコンをくるくるさせる
	/// </summary>
	/// <returns>The load animation.</returns>
	/// <param name="play">If set to <c>true</c> play.</param>
    private IEnumerator SetLoadAnim(bool play)
	{
		// Stops early if Awake found no sprite.
		if (loadingIcon == null) yield break;

		yield return new WaitForEndOfFrame ();

		if (play) 
		{
			// Plays the sprite's first animation.
			loadingIcon.PlayAnim (0);
		} 
		else 
		{
			loadingIcon.StopAnim ();
		}
	}

	#endregion
}
