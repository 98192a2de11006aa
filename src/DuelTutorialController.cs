/*
 * Shows tutorial guide overlays during duel entry. In the Duel scene it waits for the duel model's
 * first response and then polls for the DuelView; in other scenes it polls for the
 * DuelDeckController. The tutorial event of either object goes to OnTutorialIndexChanged, which
 * spawns guide prefabs under this object or clears them.
 */
using UnityEngine;
using System.Collections;
using Solleren.TSS.ViewModels;
using Solleren.TSS.Models;
using Solleren.TSS.Infrastructure;

public class DuelTutorialController : EventDrivenBehavior
{

    #region Private FIeld Varibles

    private DuelDeckController _duelDeckController;
    private DuelView _duelView;
    private TutorialView _view;

    #endregion

    void Start()
    {
        if (Application.loadedLevelName == "Duel")
        {
            GameModel.Current.Duel.GetDuelResponded += new System.Action(GetDuelCallback);
        }
        else
        {
            StartCoroutine(FindCardDeckView());
        }
    }

    void GetDuelCallback()
    {
        // Unsubscribing here makes the callback run only once. A new delegate to the same method
        // on the same instance compares equal, so this removes the one added in Start.
        GameModel.Current.Duel.GetDuelResponded -= new System.Action(GetDuelCallback);
        StartCoroutine(FindDuelView());
    }

    IEnumerator FindCardDeckView()
    {
        while (_duelDeckController == null)
        {
            // Each frame the search stops if no TutorialControllerForDuel object exists. The deck
            // controller is looked up only while no TutorialControllerForDeck object exists and
            // the duel is in tutorial mode.
            GameObject tutorialController = GameObject.Find("TutorialControllerForDuel");
            if (tutorialController == null) yield break;
            tutorialController = GameObject.Find("TutorialControllerForDeck");
            if (tutorialController == null)
            {
                if (GameModel.Current.Duel.IsTutorial == false) yield break;
                var go = GameObject.Find("DuelDeckController");
                if (go != null)
                {
                    _duelDeckController = go.GetComponent<DuelDeckController>();
                    _duelDeckController.DuelEntryTutorialChanged += OnTutorialIndexChanged;
                }
            }
            yield return null;
        }
    }

    IEnumerator FindDuelView()
    {
        while (_duelView == null)
        {
            var go = GameObject.Find("DuelView");
            if (go != null)
            {
                _duelView = go.GetComponent<DuelView>();
                _duelView.DuelEntryTutorialChanged += OnTutorialIndexChanged;
            }
            yield return null;
        }
    }

    void OnTutorialIndexChanged(TutorialType? guideType, string guideText, Vector3 pos)
    {
        if (guideType.HasValue)
        {
            // Earlier guides are not cleared here; a call with no guide type clears them all.
            var tutorialPrefab = Instantiate(Resources.Load("Common/Prefabs/TutorialGuide")) as GameObject;
            tutorialPrefab.transform.parent = this.transform;
            _view = tutorialPrefab.GetComponent<TutorialView>();
            _view.Show(guideType.Value, guideText, pos);
        }
        else
        {
            HideTutorialGuide();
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
        // Removing a handler that was never added, or was already removed, has no effect, so this
        // also runs cleanly outside the Duel scene.
        GameModel.Current.Duel.GetDuelResponded -= new System.Action(GetDuelCallback);
        StopAllCoroutines();
    }
}
