/*
 * Drives the pull-to-load indicator at a list edge: an arrow with a prompt while idle, or a
 * spinning loading icon with another message while loading. Icons are shown and hidden by moving
 * their z to -0.01 or 100 rather than by disabling them. isLoadingAnimating gates the spin in
 * Update, and StartLoading and StopLoading swap the two states.
 */
using UnityEngine;
using EZGUI;

using Solleren.TSS.Constant;

public class CommonScrollPager : MonoBehaviour
{
	[SerializeField]
	private SpriteText message;

	[SerializeField]
	private SimpleSprite arrowIcon;

	[SerializeField]
	private SimpleSprite loadingIcon;

	/// <summary>
	/// Set true only by ShowLoadingIcon and false only by HideLoadingIcon.
	/// </summary>
	private bool isLoadingAnimating;

	/// <summary>
	/// 矢印の向き
	/// </summary>
	public Direction ArrowDirection;

	void Update()
	{
		if (isLoadingAnimating)
		{
			// Spins about z at 80 degrees per second, whatever the frame rate.
			loadingIcon.gameObject.transform.Rotate(0f, 0f, Time.deltaTime * 80f);
		}
	}

	private float ArrowZRotation
	{
		get
		{
			return ArrowDirection == Direction.Top ? 180f : 0f;
		}
	}

	/// <summary>
	/// ローディングを止めて矢印を出す処理
	/// </summary>
	public void StopLoading()
	{
		ShowArrowIcon();
		HideLoadingIcon();

		arrowIcon.gameObject.transform.localRotation = new Quaternion(0f, 0f, ArrowZRotation, 0f);

		message.Text = TermDefinition.Instance.ScrollPagerMessageBeforeFlicking;
	}

	/// <summary>
	/// ロードを開始して、回転しているローディングアイコンを出す
	/// </summary>
	public void StartLoading()
	{
		HideArrowIcon();
		ShowLoadingIcon();

		message.Text = TermDefinition.Instance.ScrollPagerMessageAfterFlicking;
	}

	/// <summary>
	/// 矢印付きのアイコンを表示する
	/// </summary>
	private void ShowArrowIcon()
	{
		// Keeps x and y and changes only z.
		arrowIcon.gameObject.transform.localPosition = new Vector3(arrowIcon.gameObject.transform.localPosition.x, arrowIcon.gameObject.transform.localPosition.y, -.01f);
	}

	/// <summary>
	/// 矢印付きのアイコンを非表示にする
	/// </summary>
	private void HideArrowIcon()
	{
		arrowIcon.gameObject.transform.localPosition = new Vector3(arrowIcon.gameObject.transform.localPosition.x, arrowIcon.gameObject.transform.localPosition.y, 100f);
	}
	
	/// <summary>
	/// 回転しているローディングアイコンを表示する
	/// </summary>
	private void ShowLoadingIcon()
	{
		loadingIcon.gameObject.transform.localPosition = new Vector3(loadingIcon.gameObject.transform.localPosition.x, loadingIcon.gameObject.transform.localPosition.y, -.01f);
		isLoadingAnimating = true;
	}

	/// <summary>
	/// 回転しているローディングアイコンを非表示にする
	/// </summary>
	private void HideLoadingIcon()
	{
		loadingIcon.gameObject.transform.localPosition = new Vector3(loadingIcon.gameObject.transform.localPosition.x, loadingIcon.gameObject.transform.localPosition.y, 100f);
		isLoadingAnimating = false;
	}

	/// <summary>
	/// 表示する矢印向きの指定
	/// </summary>
	public enum Direction
	{
		Top,
		Bottom
	}
}
