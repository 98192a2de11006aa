/*
 * Loads the player's recommended alliance profile from the server when the scene starts and copies
 * the result into a local model. It then opens and fills the profile view through a lazily created
 * event controller. That controller is held in a static field, so every instance of this class
 * shares it. The indicator is ended and scene readiness signalled whether or not the request
 * failed. While subscribed, chat open and close events hide and show the profile view.
 */
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.Infrastructure;
using Solleren.IteratorTasks;
using Solleren.TSS.RPC;

/// <summary>
/// RecommendedAllianceProfileController の概要の説明です。
/// </summary>
public class RecommendedAllianceProfileController : GameEventDrivenBehavior
{
	/// <summary>
	/// エラー時に起動リロードパネルです。
	/// </summary>
	[SerializeField]
	private GameObject reloadPrefab = null;
	
	private static RecommendedAllianceProfileEventController eventController = null;	
	private Solleren.TSS.Models.RecommendedAllianceProfileModel recommendedAllianceProfileModel;

	
	static RecommendedAllianceProfileController()
	{
	}
	
	
	/// <summary>
	/// Creates the event controller on first access; later calls, from any instance, get the same
	/// object.
	/// </summary>
	private static RecommendedAllianceProfileEventController EventController 
	{
		get 
		{
			if (eventController == null)
			{

				eventController = new RecommendedAllianceProfileEventController();
			}
			return eventController;
		}
	}

	/// <summary>
	/// Start assigns a new model itself, so a value set here before Start is replaced.
	/// </summary>
	public void RecommendedAllianceProfileModel(Solleren.TSS.Models.RecommendedAllianceProfileModel model)
	{
		recommendedAllianceProfileModel = model;
	}
	
	/// <summary>
	/// The chat handlers are added here and removed in UnsubscribeModel, so the view only toggles
	/// while subscribed.
	/// </summary>
	protected override void SubscribeModel(GameModel.ChildModels model)
	{
		GameModel.Current.ChatOpened += OnChatOpened;
		GameModel.Current.ChatClosed += OnChatClosed;
	}
	protected override void UnsubscribeModel(GameModel.ChildModels model)
	{
		GameModel.Current.ChatOpened -= OnChatOpened;
		GameModel.Current.ChatClosed -= OnChatClosed;
	}

	/// <summary>
	/// Start this instance.
	/// </summary>
	private void Start () {
		this.SetGame(GameModel.Current);
		var curentGameModel = GameModel.Current;
		curentGameModel.IndicatorController.BeginIndicator ();
		curentGameModel.Errored += this.ErrorResponsed;
		this.AddDisposable<GameModel>(curentGameModel, (x) =>{
			x.Errored -= this.ErrorResponsed;
		});
		curentGameModel.SceneChanger.AdjustScreen();

		recommendedAllianceProfileModel = new Solleren.TSS.Models.RecommendedAllianceProfileModel(curentGameModel);

		Solleren.TSS.Models.GameModel.Current.IndicatorController.BeginIndicator();
		// Only a successful response updates the model and opens the view; on error the view is
		// not opened.
		recommendedAllianceProfileModel.GetRecommendedAllianceProfile().OnComplete( t =>{
			
			if( t.Error == null ){
				this.recommendedAllianceProfileModel.ExperienceId = t.Result.ExperienceId;
				this.recommendedAllianceProfileModel.MoodId = t.Result.MoodId;
				this.recommendedAllianceProfileModel.IsShow = t.Result.IsShow;
				this.recommendedAllianceProfileModel.Description = t.Result.Description;
				this.recommendedAllianceProfileModel.UpdateMinute = t.Result.UpdateMinute;
				
				// The model is handed over before the view opens, so later mood or experience
				// popup requests have ids to read.
				EventController.SetRecommendedAllianceProfileModel(this.recommendedAllianceProfileModel);
				EventController.RecommendedAllianceProfileView.Open();
				
				EventController.RecommendedAllianceProfileView.RefreshView(t.Result);
				
			}
			curentGameModel.IndicatorController.EndIndicator();
			
			curentGameModel.SceneChanger.NotifyThatSceneChangeIsReady();
		});
	}
	
	/// <summary>
	/// Reading RecommendedAllianceProfileView here creates the view if it has not been loaded yet.
	/// </summary>
	private void OnChatOpened(){
		EventController.RecommendedAllianceProfileView.gameObject.SetActive(false);
	}
	private void OnChatClosed(){
		EventController.RecommendedAllianceProfileView.gameObject.SetActive(true);
	}
	
	private void ErrorResponsed()
	{
		Instantiate(reloadPrefab);
	}
}
