/*
 * Plays a goddess speech balloon. SetKeyQuest cycles through the key quest's balloon lines, or
 * shows an achievement message for a completed quest outside the tutorial. SetTutorial shows a
 * single line. Both stop any running balloon coroutine before starting a new one. Each sequence
 * opens with the start animation and ends with the end animation.
 */
using UnityEngine;
using System.Collections;
using Solleren.TSS.View;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using EZGUI;
using Solleren.TSS.ViewModels;

public class GoddessBalloonView : EventDrivenBehavior
{
    [SerializeField]
    private SpriteText balloonText;

    public void SetKeyQuest()
    {
        StopAllCoroutines();
        StartCoroutine(UpdateKeyQuest());
    }

    private IEnumerator UpdateKeyQuest()
    {
        int textIndex = 0;
        // The user's KeyQuest is read with no null check, so this expects the user to have a key
        // quest.
        var keyQuest = GameModel.Current.User.KeyQuest.KeyQuest;
        var anim = GetComponent<Animation>();
        if ((keyQuest != null) && (keyQuest.BalloonText != null))
        {
            anim.Play("TutorialBalloonStart");
            // For a quest completed during the tutorial, only the start animation plays, with no
            // text change and no end animation.
            if (GameModel.Current.User.KeyQuest.IsComplete)
            {
                if (GameModel.Current.User.IsTutorial == false)
                {
                    balloonText.Text = TermDefinition.Instance.KeyQuestGoddessAchieveMessage;
                    yield return new WaitForSeconds(4.0f);
                    anim.Play("TutorialBalloonEnd");
                }
            }
            else
            {
                while (textIndex < keyQuest.BalloonText.Count)
                {
                    string text = keyQuest.BalloonText.ToArray()[textIndex].ToString();
                    balloonText.Text = text;
                    // Each line stays for one second plus 0.2 seconds per character, so a
                    // 20-character line shows for 5 seconds.
                    yield return new WaitForSeconds(1.0f + text.Length * 0.2f);
                    ++textIndex;
                }
                anim.Play("TutorialBalloonEnd");
            }
        }
        else
        {
            // Without balloon text, the balloon is deactivated instead.
            Utility.SetActiveRecursively(gameObject, false);
            StopAllCoroutines();
        }
    }

    public void SetTutorial(string text)
    {
        StopAllCoroutines();
        StartCoroutine(UpdateTutorial(text));
    }

    private IEnumerator UpdateTutorial(string text)
    {
        var anim = GetComponent<Animation>();
        anim.Play("TutorialBalloonStart");
        balloonText.Text = text;
        yield return new WaitForSeconds(1.0f + text.Length * 0.2f);
        anim.Play("TutorialBalloonEnd");
    }


    private void TutorialBalloonAnimationFinished()
    {
        Utility.SetActiveRecursively(gameObject, false);
    }

    public void Hide()
    {
        Utility.SetActiveRecursively(gameObject, false);
    }

    void OnDisable()
    {
        StopAllCoroutines();
    }

}
