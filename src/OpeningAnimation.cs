/*
 * Plays the opening sequence: Start logs a start event and, after a one-second wait, shows the
 * first sentence and plays clip OPAnimation01. The remaining Start and End methods have no callers
 * in this class. Each one hides or shows illustrations, plays the next numbered clip or starts
 * StepText for one localized sentence, moving through clips 01 to 06. Text lines are prefab
 * instances kept in textObjectList. AnimationEnd stops all coroutines, logs the end event and
 * changes to the world selection scene.
 */
using UnityEngine;
using System.Collections;
using Solleren.TSS.Models;
using System.Collections.Generic;
using Solleren.TSS.Infrastructure;

public class OpeningAnimation : MonoBehaviour
{	
	[SerializeField]
	private GameObject openingTextPrefab;
	[SerializeField]
	private EZGUI.SpriteText firstSentence;
	[SerializeField]
	private EZGUI.SimpleSprite illust01;
	[SerializeField]
	private EZGUI.SimpleSprite illust02;
	[SerializeField]
	private EZGUI.SimpleSprite illust03;
	[SerializeField]
	private EZGUI.SimpleSprite titleCall;
	[SerializeField]
	private ParticleSystem textEffect;
	[SerializeField]
	private ParticleSystem titleEffect;

	/// <summary>
	/// Holds every spawned text line so that a new sentence or FourthSentenceEnd can destroy them.
	/// </summary>
	private List<GameObject> textObjectList = new List<GameObject>();

	void Start ()
	{
		GameModel.Current.KpiDriver.LogEvent ( "OpeningStart" );

		StartCoroutine (StartAnimation ());
	}

	string[] SetMessage(string text)
	{
		// '%' separates lines, e.g. "A%B" yields two lines, and text without '%' yields a single
		// line.
		string[] sentence = text.Split ('%');
		return sentence;
	}

	/// <summary>
	/// Spawns one line per tick, each 26 units below the previous one, and keeps looping after the
	/// last line, so it ends only when coroutines are stopped. E.g. lines "A", "\n", "B" starting
	/// at y 140 land at 140, 114 and 88, with waits of 2, 0.5 and 2 seconds.
	/// </summary>
	IEnumerator StepText(string[] sentence, Vector3 pos)
	{
		int lines = 0;
		float localPosY = pos.y;
		float sec = 1.5f;

		// Clears lines left by an earlier sentence before this one starts placing its own.
		DestoryTextObjects ();

		while (true) {
			if (sentence.Length > lines) {

				//Instantiate Text Prefub
				GameObject textPrefabInstance = Instantiate (openingTextPrefab);
				
				// Set Transform
				textPrefabInstance.transform.parent = this.transform;
				textPrefabInstance.transform.localPosition = new Vector3 (pos.x, localPosY, pos.z);

				// Get SpriteText
				EZGUI.SpriteText textComponent = textPrefabInstance.GetComponentInChildren<EZGUI.SpriteText> ();

				// Set Message
				string message = sentence [lines];

				// A line that is exactly a newline gets a short 0.5 s pause; any other line holds
				// for 2 s.
				if (message == "\n") {
					sec = 0.5f;
				}else {
					sec = 2f;
				}

				textComponent.Text = message;

				// add List
				textObjectList.Add (textPrefabInstance);

				// Next Line
				localPosY -= 26f;
				lines++;
			}

			// Wait
			yield return new WaitForSeconds (sec);	
		}
	}

	void DestoryTextObjects()
	{
		foreach (GameObject textObject in textObjectList) {
			Destroy (textObject);
		}
	}

	IEnumerator StartAnimation()
	{
		// wait
		yield return new WaitForSeconds(1f);

		//Set Text
		firstSentence.Text = TermDefinition.Instance.OpeningFirstSentence;

		//Play Animation
		GetComponent<Animation> ().Play ("OPAnimation01");
		// Only the first sentence uses the text effect; FirstSentenceEnd clears and stops it.
		textEffect.Play ();
	}

	void FirstSentenceEnd()
	{
		firstSentence.Hide (true);
		textEffect.Clear ();
		textEffect.Stop ();

		//Show Illust
		illust01.Hide(false);

		//Play Animation
		GetComponent<Animation> ().Play ("OPAnimation02");
	}

	void SecondSentenceStart()
	{
		string text = TermDefinition.Instance.OpeningSecondSentence;
		
		//Set Sprite Position
		Vector3 pos = new Vector3 (0f, 140f, -2.1f);	
		
		string[] sentence = SetMessage (text);
		StartCoroutine (StepText (sentence, pos));
	}

	void SecondSentenceEnd()
	{
		//Hide Illust
		illust01.Hide(true);

		//Play Animation
		GetComponent<Animation> ().Play ("OPAnimation03");
	}
	
	void ThirdSentenceStart()
	{
		string text = TermDefinition.Instance.OpeningThirdSentence;
		
		//Set Sprite Position
		Vector3 pos = new Vector3 (0f, 26f, -3.1f);
		
		string[] sentence = SetMessage (text);
		StartCoroutine (StepText (sentence, pos));
	}

	void ThirdSentenceEnd()
	{
		//Show Illust
		illust02.Hide(false);

		//Play animation
		GetComponent<Animation> ().Play ("OPAnimation04");
	}

	void FourthSentenceStart()
	{
		string text = TermDefinition.Instance.OpeningFourthSentence;
		
		//Set Sprite Position
		Vector3 pos = new Vector3 (0f, 56f, -4.1f);
		
		string[] sentence = SetMessage (text);
		StartCoroutine (StepText (sentence, pos));
	}

	void FourthSentenceEnd()
	{
		// Removes the earlier sentences' lines before the fifth sentence begins.
		DestoryTextObjects ();

		//Hide Illust
		illust02.Hide(true);

		//Show Illust
		illust03.Hide(false);
		
		//Play animation
		GetComponent<Animation> ().Play ("OPAnimation05");
	}

	void FifthSentenceStart()
	{
		string text = TermDefinition.Instance.OpeningFifthSentence;
		
		//Set Sprite Position
		Vector3 pos = new Vector3 (0f, 26f, -5.1f);
		
		string[] sentence = SetMessage (text);
		StartCoroutine (StepText (sentence, pos));
	}
	
	void FifthSentenceEnd()
	{
		//Hide Illust
		illust03.Hide(true);

		//Show Illust
		titleCall.Hide(false);

		//Play animation
		GetComponent<Animation> ().Play ("OPAnimation06");
		titleEffect.Play ();

		// An empty string splits into one empty line, so this run clears the remaining text and
		// keeps a coroutine looping until AnimationEnd.
		string text = string.Empty;
		
		//Set Sprite Position
		Vector3 pos = new Vector3 (0f, 0f, 0f);
		
		string[] sentence = SetMessage (text);
		StartCoroutine (StepText (sentence, pos));
	}

	void  AnimationEnd()
	{
		titleEffect.Clear ();
		titleEffect.Stop ();

		//Stop Coroutine
		StopAllCoroutines();

		// Runs after StopAllCoroutines, so no StepText loop outlives the scene change; skipping
		// the opening logs the same event and makes the same scene change.
		GameModel.Current.KpiDriver.LogEvent( "OpeningEnd" );
		GameModel.Current.SceneChanger.Change("WorldSelection");		
	}
}
