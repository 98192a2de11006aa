/*
 * Loads the panel quest list from the server when the scene starts, and again when the user model
 * reports a cleared panel quest, puts each response into a fresh PanelQuestModel, and passes it to
 * a shared event controller that opens the view. That controller lives in a static field created
 * on first use, so all instances of this behaviour drive the same view. Opening and closing the
 * chat hide and show the view, and a game error spawns the reload prefab. Each fetch pairs its
 * indicator begins with ends, whether or not the request fails.
 */
using UnityEngine;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using Solleren.TSS.Infrastructure;


public class PanelQuestController : GameEventDrivenBehavior
{
    [SerializeField] GameObject reloadPrefab;

    /// <summary>
    /// Shared by all instances, and read through EventController so it is created on first use.
    /// </summary>
    private static PanelQuestEventController eventController;
	private PanelQuestModel panelQuestModel;

    private static PanelQuestEventController EventController
    {
        get
        {
            if (eventController == null)
            {
                eventController = new PanelQuestEventController();
            }
            return eventController;
        }
    }

    /// <summary>
    /// The chat handlers attach to GameModel.Current rather than to the passed child models, and
    /// UnsubscribeModel removes them from whichever game is current at that time.
    /// </summary>
    protected override void SubscribeModel(GameModel.ChildModels model)
    {
		model.User.PanelQuestCleared += PanelQuestCleared;
        GameModel.Current.ChatOpened += OnChatOpened;
        GameModel.Current.ChatClosed += OnChatClosed;
	}
	protected override void UnsubscribeModel(GameModel.ChildModels model)
    {
		model.User.PanelQuestCleared -= PanelQuestCleared;
		GameModel.Current.ChatOpened -= OnChatOpened;
		GameModel.Current.ChatClosed -= OnChatClosed;
    }

	private void Start()
	{
		SetGame(GameModel.Current);
        var curentGameModel = GameModel.Current;
		curentGameModel.IndicatorController.BeginIndicator();
		curentGameModel.Errored += ErrorResponsed;
		this.AddDisposable(curentGameModel, x => x.Errored -= ErrorResponsed);
		curentGameModel.SceneChanger.AdjustScreen();
		panelQuestModel = new PanelQuestModel(curentGameModel);
        
        // BeginIndicator is called twice but EndIndicator only once on completion; SceneChanger
        // ends the other when the fade-in after NotifyThatSceneChangeIsReady completes.
        GameModel.Current.IndicatorController.BeginIndicator();
		panelQuestModel.GetPanelQuestList().OnComplete(t =>
		{
			// A failed request leaves the view untouched, but the indicator still ends and the
			// scene change is still signalled.
			if(t.Error == null)
			{
				GetPanelQuestListResponse response = t.Result;
				panelQuestModel.PanelSetId = response.PanelSetId;
				panelQuestModel.ClearedPanelIdList = response.ClearedQuestIdList;
				panelQuestModel.CompletedPanelIdList = response.CompletedQuestIdList;
				EventController.SetPanelQuestModel(panelQuestModel);
				EventController.PanelQuestView.Open();
			}

            curentGameModel.IndicatorController.EndIndicator();
            curentGameModel.SceneChanger.NotifyThatSceneChangeIsReady();
		});
	}

	private void PanelQuestCleared()
	{
		// While the clear effect is running, the event is dropped rather than deferred, so no
		// reload happens for it.
		if(!EventController.PanelQuestView.IsClearEffectFinished)
		{
			return;
		}

		var curentGameModel = GameModel.Current;

		curentGameModel.IndicatorController.BeginIndicator();
		panelQuestModel = new PanelQuestModel(curentGameModel);
        
		GameModel.Current.IndicatorController.BeginIndicator();
		panelQuestModel.GetPanelQuestList().OnComplete(t =>
		{
			if(t.Error == null)
			{
				GetPanelQuestListResponse response = t.Result;
				panelQuestModel.PanelSetId = response.PanelSetId;
				panelQuestModel.ClearedPanelIdList = response.ClearedQuestIdList;
				panelQuestModel.CompletedPanelIdList = response.CompletedQuestIdList;
				EventController.SetPanelQuestModel(panelQuestModel);
				EventController.PanelQuestView.Open();
			}

			curentGameModel.IndicatorController.EndIndicator();
			// Both begins above end here: no scene change's fade-in ends one, as after Start.
			curentGameModel.IndicatorController.EndIndicator();
		});
	}

    private void OnChatOpened()
    {
        // Deactivating the whole view object hides it; OnChatClosed reactivates it and also closes
        // the detail panel.
        EventController.PanelQuestView.gameObject.SetActive(false);
    }
    private void OnChatClosed()
    {
        EventController.PanelQuestView.gameObject.SetActive(true);
		EventController.PanelQuestView.CloseDetailPanel();
    }

    private void ErrorResponsed()
    {
        Instantiate(reloadPrefab);
    }
}
