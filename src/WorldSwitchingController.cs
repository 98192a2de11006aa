/*
 * Runs a world-selection screen. Start lists only worlds whose RegistFlg is set as radio buttons
 * in the scroll list, checks and scrolls to the current world, and shows its details. Tapping a
 * world changes the selection and details, and disables the start button while that world has a
 * maintenance comment. Tapping start switches worlds asynchronously, then moves to Quest or City
 * on success, or to Title on error. Start ends by telling the scene changer the scene is ready.
 */
using EZGUI;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Solleren.IteratorTasks;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class WorldSwitchingController : MonoBehaviour
{
    [SerializeField] private CommonUIScrollList scrollList;
    [SerializeField] private GameObject wordItem;
    [SerializeField] private WorldDetailView detailView;
    [SerializeField] private UIButton startButton;
    [SerializeField] private UIButton titleButton;
    [SerializeField] private UIButton cpLogButton;

    private List<GameWorld> _gameWorldList;
    private GameWorld _selectedWorld = null;
    private ICPLogEvent cpLogEventInterface;

    void OnDestroy()
    {
        cpLogEventInterface = null;
    }

    void Start()
    {
        startButton.Text = TermDefinition.Instance.EnterToGame;
        titleButton.Text = string.Format(TermDefinition.Instance.GoTo, TermDefinition.Instance.Title);

        startButton.SetInputDelegate(OnGameStart);
        titleButton.SetInputDelegate(OnGotoTitle);

        var world = GameModel.Current.GameWorlds;
        if (world != null)
        {
            _gameWorldList = world.Where(x => { return x.RegistFlg; }).ToList();
            CreateWorldList(_gameWorldList);

            var current = GameModel.Current.World;
            // If the current world is not among the registered ones, IndexOf yields -1, and that
            // value is passed on to ScrollToItem unchanged.
            var selectedIndex = _gameWorldList.IndexOf(current);
            scrollList.ScrollToItem(selectedIndex, 0);
            scrollList.snap = true;
            detailView.SetData(current);
            _selectedWorld = current;
        }
        else
        {
            // With no world data, _selectedWorld stays null, so a tap on start does nothing.
            startButton.controlIsEnabled = false;
        }

        // Created in Start, so OnCpLogButton depends on Start having run.
        cpLogEventInterface = new CPLogController();
        cpLogButton.Text = TermDefinition.Instance.CPLogButtonText;
        cpLogButton.SetInputDelegate(OnCpLogButton);

        GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
    }

    private void CreateWorldList(List<GameWorld> worldList)
    {
        foreach (var world in worldList)
        {
            var goal = GameObject.Instantiate(wordItem) as GameObject;
            var button = goal.GetComponent<CommonListItemButton>();
            button.Create(CommonListItemButton.ButtonType.Radio, new Vector2(163, 38));
            var rb = button.RadioButton;

            rb.Text = world.WorldName;
            rb.data = world;
            rb.SetInputDelegate(OnWorldListButton);

            // Only the current world's button starts checked, matching the selection Start shows.
            rb.Value = (world == GameModel.Current.World) ? true : false;

            var item = goal.GetComponent<UIListItemContainer>();
            this.scrollList.AddItem(item);
        }
    }

    void OnWorldListButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Data is the GameWorld stored in rb.data when the list was built.
            _selectedWorld = ptr.targetObj.Data as GameWorld;
            detailView.SetData(_selectedWorld);
            this.startButton.controlIsEnabled = _selectedWorld.MaintenanceComment == null;
        }
    }

    void OnGameStart(ref POINTER_INFO ptr)
    {
        // The null check covers the case where no world list was loaded and nothing is selected.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && _selectedWorld != null)
        {
            GameModel.Current.IndicatorController.BeginIndicator();
            GameModel game = GameModel.Current;
            game.SwitchWorld(_selectedWorld).OnComplete(t =>
            {
                if (t.Error == null)
                {
                    // The login flag and world id are written only after a successful switch, and
                    // the id is read back from the world GameModel now holds.
                    PlayerPrefs.SetString("IsLogin", "true");
                    PlayerPrefs.SetInt("LoginWorldId", GameModel.Current.World.WorldId);
                    PlayerPrefs.Save();
                    // Quest is chosen only for an advanced world whose user is in the tutorial,
                    // when the world is not flagged as pre-open limited mode and the key quest
                    // exists with QuestId 0; every other case goes to City.
                    if (game.World.IsAdvancedWorld &&
                        game.User.IsTutorial &&
                        game.World.IsPreOpenLimitedMode != true &&
                        game.User.KeyQuest != null &&
                        game.User.KeyQuest.QuestId == 0)
                    {
                        game.SceneChanger.Change("Quest");
                    }
                    else
                    {
                        game.SceneChanger.Change("City");
                    }
                }
                else
                {
                    // A failed switch forces a return to Title instead of a normal change.
                    game.SceneChanger.ForceChange("Title");
                }
            });
        }
    }

    void OnGotoTitle(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // All sound is faded out before leaving for Title.
            SoundManager.Instance.StopAndFadeAll();
            GameModel.Current.SceneChanger.Change("Title");
        }
    }

    private void OnCpLogButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            cpLogEventInterface.OnOpenButton();
        }
    }
}
