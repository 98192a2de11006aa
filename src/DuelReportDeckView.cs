/*
 * Slides a report deck panel in or out with named animation clips, picking the own or opponent
 * clips by isOwnDeck. isHidden ignores repeated show or hide calls.
 */
using UnityEngine;
using Solleren.IteratorTasks;

public class DuelReportDeckView : MonoBehaviour
{
	const float defaultPositionX = 254f;
	const float animationEndPositionX = 0f;

	[SerializeField]bool isOwnDeck = true;

	bool isHidden = true;

	public void StartShowingAnimation()
	{
		if (!isHidden)
			return;/* already showed */

		isHidden = false;
		var animationName = isOwnDeck ? "OwnDeckShowing" : "OpponentDeckShowing";
		GetComponent<Animation>().Play(animationName);
	}

	public void StartHidingAnimation()
	{
		if (isHidden)
			return;/* already hided */

		isHidden = true;
		var animationName = isOwnDeck ? "OwnDeckHiding" : "OpponentDeckHiding";
		GetComponent<Animation>().Play(animationName);
	}

	public void SetAnimationEndPosition()
	{
		this.transform.localPosition = new Vector3(animationEndPositionX, 0f, -0.1f);
	}

	public void ResetPosition()
	{
		// The own deck rests at x -254 and the opponent deck at +254, and both end at x 0 when
		// shown.
		var positionX = isOwnDeck ? -defaultPositionX : defaultPositionX;
		this.transform.localPosition = new Vector3(positionX, 0f, -0.1f);
	}

	public void Reset()
	{
		// Stops any running clip and marks the deck hidden so the next StartShowingAnimation plays
		// again.
		GetComponent<Animation>().Stop();
		isHidden = true;
		ResetPosition();
	}
}
