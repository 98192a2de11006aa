/*
 * Shows tutorial guide overlays on the deck screens while the user's key quest 16 or 4 is active
 * and not complete. Start launches coroutines that poll each frame for the card deck view and, for
 * quest 16, also for the card detail panel. Their tutorial events, and those of each product view
 * the panel creates, all go to OnTutorialIndexChanged. That handler spawns guide prefabs as
 * children of this object, so HideTutorialGuide can clear them by destroying every child.
 */
using UnityEngine;
using System.Collections;
using Solleren.TSS.ViewModels;
using Solleren.TSS.Models;
using Solleren.TSS.Infrastructure;

public class DeckTutorialController : EventDrivenBehavior
{
    #region Private Field References

    CardDeckView _cardDeckView;
    CardDetailPopupView cardDetailPopupView;
    TroopProductView troopProductView;
    GameObject cardDetailPopupObject;
    TutorialView _view;

    #endregion

    void Start()
    {
        var questInfo = GameModel.Current.User.KeyQuest;
        if (questInfo == null) return;
        if (questInfo.IsComplete) return;

        // Quest 16 watches both the deck view and the detail panel, while quest 4 watches only the
        // deck view.
        if (questInfo.QuestId == 16)
        {
            StartCoroutine(FindCardDeckView());
            StartCoroutine(FindCardDetailPopup());
        }

        if (questInfo.QuestId == 4)
        {
            StartCoroutine(FindCardDeckView());
        }
    }

    IEnumerator FindCardDeckView()
    {
        while (_cardDeckView == null)
        {
            if (GameModel.Current.User.IsTutorial == false)
                yield break;

            var go = GameObject.Find("CardDeckView");
            if (go != null)
            {
                // The view is read a second after its object appears. _cardDeckView stays null
                // during the wait, so the loop keeps running. The loop also ends early if the user
                // leaves the tutorial.
                yield return new WaitForSeconds(1.0f);
                _cardDeckView = go.GetComponent<CardDeckView>();
                _cardDeckView.DeckTutorialChanged += OnTutorialIndexChanged;
            }
            yield return null;
        }
    }

    IEnumerator FindCardDetailPopup()
    {
        while (cardDetailPopupObject == null)
        {
            cardDetailPopupObject = GameObject.Find("CardDetailPanel");
            if (cardDetailPopupObject != null)
            {
                cardDetailPopupView = cardDetailPopupObject.GetComponent<CardDetailPopupView>();
                // The panel gets two callbacks: one for each product view it creates, and one for
                // its own tutorial steps.
                cardDetailPopupView.SetTutorialDelegate(OnCreateProductView, OnTutorialIndexChanged);
            }
            yield return null;
        }
    }

    void OnCreateProductView(GameObject productViewObject)
    {
        troopProductView = productViewObject.GetComponent<TroopProductView>();
        if (troopProductView)
        {
            troopProductView.TroopProductionTutorialChanged += OnTutorialIndexChanged;
        }
    }

    void OnTutorialIndexChanged(Tutorial tutorial, Vector3 pos)
    {
        // Forwards with no move function, so both event shapes share one handler.
        OnTutorialIndexChanged(tutorial, pos, null);
    }

    void OnTutorialIndexChanged(Tutorial tutorial, Vector3 pos, System.Func<GameObject, IEnumerator> moveFunc)
    {
        if (tutorial == null) {
            HideTutorialGuide();
        } else {
            var questInfo = GameModel.Current.User.KeyQuest;
            if (questInfo == null) return;
            // Steps that belong to a quest other than the current key quest, or to a finished one,
            // are ignored.
            if (questInfo.QuestId != (int)tutorial.QuestID) return;
            if (questInfo.IsComplete) return;

            if (questInfo.QuestId == 16 || 
                questInfo.QuestId == 4)
            {
                
                // A step flagged Duplicate keeps earlier guides on screen, so several can show at
                // once. Otherwise the old guides are removed first.
                if (!tutorial.Duplicate) HideTutorialGuide();
                var tutorialPrefab = Instantiate(Resources.Load("Common/Prefabs/TutorialGuide")) as GameObject;
                tutorialPrefab.transform.parent = this.transform;
                _view = tutorialPrefab.GetComponent<TutorialView>();

                if (tutorial != null) _view.Show(tutorial, pos, moveFunc);
                else _view.Hide();

            }
        }
    }

    void HideTutorialGuide()
    {
        foreach (Transform child in transform)
        {
            Destroy(child.gameObject);
        }
    }

    void OnDisable()
    {
        StopAllCoroutines();
    }
}
