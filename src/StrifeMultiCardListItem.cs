/*
 * Builds one list cell that holds two card thumbnails stacked vertically. Each thumbnail has a
 * background frame of its own. Initialize hands both thumbnails to the caller's list so that the
 * caller can fill and show them.
 */
using System.Collections.Generic;
using UnityEngine;

public class StrifeMultiCardListItem : MonoBehaviour
{
	[SerializeField] private GameObject cardThumbnailViewPrefab;
	[SerializeField] private GameObject backgroundPrefab;

	private CardThumbnailView topCardThumbailView;
	private CardThumbnailView bottomCardThumbailView;

	private static readonly Vector3 cardScale = new Vector3(0.8f, 0.8f, 1f);
	private static readonly Vector3 topCardPosition = new Vector3(0f, 40f, -1f);
	private static readonly Vector3 bottomCardPosition = new Vector3(0f, -40f, -1f);
	/// <summary>
	/// The frame sits one unit further along z than its card at the same x and y. The top frame
	/// ends up at (0, 40, 0) for a card at (0, 40, -1).
	/// </summary>
	private static readonly Vector3 backgroundOffset = new Vector3(0f, 0f, 1f);

	public void Initialize(List<CardThumbnailView> cardThumbnails)
	{
		topCardThumbailView = Utility.InstantiateGetComponent<CardThumbnailView>(gameObject, cardThumbnailViewPrefab);
		topCardThumbailView.transform.localScale = cardScale;
		topCardThumbailView.transform.localPosition = topCardPosition;
		Utility.SetActive(topCardThumbailView.gameObject, false);

		bottomCardThumbailView =
			Utility.InstantiateGetComponent<CardThumbnailView>(gameObject, cardThumbnailViewPrefab);
		bottomCardThumbailView.transform.localScale = cardScale;
		bottomCardThumbailView.transform.localPosition = bottomCardPosition;
		Utility.SetActive(bottomCardThumbailView.gameObject, false);

		// SetBackground reads the thumbnails' positions, so it has to run after both are placed.
		// Each Initialize call creates two more thumbnails and two more frames.
		SetBackground();
		// The top thumbnail is appended before the bottom one, so the caller's list holds pairs in
		// top-then-bottom order, both hidden until the caller shows them.
		cardThumbnails.Add(topCardThumbailView);
		cardThumbnails.Add(bottomCardThumbailView);
	}

	private void SetBackground()
	{
		// 上段
		var topCardFrame = Utility.Instantiate(gameObject, backgroundPrefab);
		topCardFrame.transform.localPosition = topCardThumbailView.transform.localPosition + backgroundOffset;

		// 下段
		var bottomCardFrame = Utility.Instantiate(gameObject, backgroundPrefab.gameObject);
		bottomCardFrame.transform.localPosition = bottomCardThumbailView.transform.localPosition + backgroundOffset;
	}
}
