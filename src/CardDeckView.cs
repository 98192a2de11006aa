using System;
using System.Collections;
using Solleren.TSS.Models;
using Solleren.TSS.ViewModels;
using UnityEngine;

/// <summary>
/// Deck screen of the village units. Sort and filter are handed to DeckView, leaving the screen
/// goes through a save check, and the key quest tutorials of the deck are raised from here.
/// </summary>
public class CardDeckView : MonoBehaviour
{
    [SerializeField]
    private EZGUI.UIButton exitButton;
    [SerializeField]
    private EZGUI.UIButton sortButton;
    [SerializeField]
    private EZGUI.UIButton filterButton;
    [SerializeField]
    private GameObject deckViewGameObject;
    [SerializeField]
    private EZGUI.SpriteText titleDeck;

    /// <summary>指がカードからデッキまで動く秒数</summary>
    [SerializeField]
    private float fingerMoveTime = 1.0f;

    private DeckControllerBase controller;

    private DeckUnitView deckUnitView;

    private DeckView deckView;

    private bool isTutorialShown;

    private Action<Tutorial, Vector3, Func<GameObject, IEnumerator>> deckTutorialChanged;

    /// <summary>
    /// Raised with a tutorial to show, or with null to hide them all. A handler added while a
    /// tutorial is shown gets it at once, since the tutorial controller subscribes late.
    /// </summary>
    public event Action<Tutorial, Vector3, Func<GameObject, IEnumerator>> DeckTutorialChanged
    {
        add
        {
            deckTutorialChanged += value;
            if (isTutorialShown)
            {
                RaiseTutorial(value);
            }
        }
        remove
        {
            deckTutorialChanged -= value;
        }
    }

    /// <summary>
    /// deckViewGameObject must carry a DeckView, or sort and filter presses will throw.
    /// </summary>
    public void Initialize(DeckControllerBase controller, DeckUnitView deckUnitView)
    {
        this.controller = controller;
        this.deckUnitView = deckUnitView;
        this.deckView = deckViewGameObject.GetComponent<DeckView>();

        titleDeck.Text = TermDefinition.Instance.Deck;
        sortButton.Text = TermDefinition.Instance.Sort;
        exitButton.Text = TermDefinition.Instance.Done;
        filterButton.Text = TermDefinition.Instance.Filter;
        sortButton.SetInputDelegate(OnPressSortButton);
        exitButton.SetInputDelegate(OnPressReturn);
        filterButton.SetInputDelegate(OnPressFilterButton);
    }

    /// <summary>
    /// チュートリアルを表示する
    /// </summary>
    public void ShowTutorial()
    {
        isTutorialShown = true;
        if (deckTutorialChanged != null)
        {
            RaiseTutorial(deckTutorialChanged);
        }
    }

    /// <summary>
    /// チュートリアルを非表示
    /// </summary>
    public void HideTutorial()
    {
        isTutorialShown = false;
        if (deckTutorialChanged != null)
        {
            deckTutorialChanged(null, Vector3.zero, null);
        }
    }

    /// <summary>
    /// Unit setup: a finger moves from a card of the list to the first deck slot, under the
    /// goddess's message. Troop production: an arrow points at a card that can be trained.
    /// </summary>
    private void RaiseTutorial(Action<Tutorial, Vector3, Func<GameObject, IEnumerator>> handler)
    {
        var user = GameModel.Current.User;
        if (deckView == null || deckView.CardList == null)
        {
            return;
        }
        var cardPos = deckView.CardList.GetTutorialTrainableCardPosition();
        if (!cardPos.HasValue)
        {
            return;
        }

        if (user.IsActiveKeyQuest(QuestID.SetupUnit))
        {
            var finger = TutorialViewModel.GetCurrentQuestTutorial(TutorialName.LocationIndicator);
            if (finger != null)
            {
                var from = cardPos.Value;
                var to = deckUnitView.GetDeckPos(0);
                to.z = from.z;
                handler(finger, from, go => MoveFinger(go, from, to));
            }
            var balloon = TutorialViewModel.GetCurrentQuestTutorial(TutorialName.SetupUnitSelectBalloon);
            if (balloon != null)
            {
                handler(balloon, TutorialViewModel.DefaultBalloonPosision(cardPos.Value.z), null);
            }
        }
        else if (user.IsActiveKeyQuest(QuestID.TroopProduction))
        {
            var arrow = TutorialViewModel.GetCurrentQuestTutorial(TutorialName.LocationIndicator);
            if (arrow != null)
            {
                var pos = cardPos.Value;
                // The arrow sits just above the card, nearer the camera.
                pos.y += 34;
                pos.z -= 1.1f;
                handler(arrow, pos, null);
            }
        }
    }

    /// <summary>
    /// Moves the guide from the card to the slot again and again while it is shown.
    /// </summary>
    private IEnumerator MoveFinger(GameObject go, Vector3 from, Vector3 to)
    {
        while (go != null)
        {
            float t = 0f;
            while (go != null && t < 1f)
            {
                t += (fingerMoveTime > 0f) ? Time.deltaTime / fingerMoveTime : 1f;
                go.transform.position = Vector3.Lerp(from, to, Mathf.Min(t, 1f));
                yield return null;
            }
            yield return new WaitForSeconds(0.5f);
        }
    }

    /// <summary>
    /// The scene changes back only when CheckAndSave returns true. Otherwise the player stays here.
    /// </summary>
    void OnPressReturn(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            if (deckUnitView.CheckAndSave(null, false))
            {
                controller.HideTutorial();
                GameModel.Current.SceneChanger.Back();
            }
        }
    }

    void OnPressSortButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            deckView.CreateSortDialog(null);
        }
    }

    private void OnPressFilterButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            deckView.CreateFilterDialog(null);
        }
    }
}
