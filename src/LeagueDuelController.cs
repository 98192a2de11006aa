/*
 * Drives the league duel lobby screen. On Start it refreshes duel state, loads the duel card list
 * if needed and builds one unit from the deck's first three card ids. It then either fetches
 * member order info and fills in the team, match results and report panel, or switches to the
 * "Duel" scene when no league duel is visible. Scene readiness is signalled after the league data
 * request ends or when card loading fails. Button taps lead to other scenes or web pages, and read
 * report ids are sent just before any scene change.
 */
using Solleren.IteratorTasks;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using System.Collections.Generic;
using UnityEngine;

public class LeagueDuelController : MonoBehaviour
{
    #region Editor Member

    /// <summary>
    /// Holds the buttons wired in Start and the button layout changed by SetData.
    /// </summary>
    [SerializeField] private LeagueDuelView                 view;
    /// <summary>
    /// Slot for the local player's own entry; SetMemberData leaves its name and rank labels
    /// unchanged.
    /// </summary>
    [SerializeField] private LeagueDuelMemberItem           leagueDuelUser;
    /// <summary>
    /// Slots for the other team members, filled in TeamMembers order; members beyond this list's
    /// count are not shown.
    /// </summary>
    [SerializeField] private List<LeagueDuelMemberItem>     leagueDuelMembers;
    [SerializeField] private LeagueDuelMatchResultView      leagueDuelMatchResultView;
    [SerializeField] private GameObject                     duelReportPanelPrefab;
    #endregion // Editor Member 

    #region Private Member 

    /// <summary>
    /// Created by ShowDuelReportPanel on first use and reused by later SetData calls.
    /// </summary>
    GameObject          duelReportPanelObject = null;
    /// <summary>
    /// Thumbnail material loaded from Resources on first use and shared by every card sprite on
    /// this screen.
    /// </summary>
    Material            cardTumbMaterial = null;

    #endregion // Private Member 

    #region MonoBehaviour Function

    void Start()
    {
        GameModel.Current.SceneChanger.AdjustScreen();

        // The callback result r tells whether a league duel should be shown; the nested tasks
        // below run only after this update returns.
        GameModel.Current.Duel.UpdateDuel((r) =>
        {
            // Wraps the load iterator in a Task so OnComplete can chain on it; the chained task is
            // started through GameModel.StartTask.
            Task c = new Task(GameModel.Current.DuelCard.Cards.LoadIfInvalid());
            var task = c.OnComplete((Task t) =>
            {
                if (t.Error == null)
                {
                    // The unit is rebuilt before the branch, so it exists even when the code
                    // switches to the "Duel" scene.
                    CreateDuelUnit(); // デッキ情報からユニット作成
                    if (r.LeagueDuelVisible && r.LeagueDuel != null)
                    {
                        GameModel.Current.Duel.GetLeagueDuelMemberOrderInfo().OnComplete((task2) =>
                        {
                            if (task2.Error == null)
                            {
                                SetData(GameModel.Current.Duel);
                            }

                            // Readiness is signalled even when the order info request fails, so
                            // the scene still opens; SetData is skipped in that case.
                            GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
                        });
                    }
                    else
                    {
                        // No league duel to show, so the code goes to the normal duel scene; this
                        // branch does not call NotifyThatSceneChangeIsReady itself.
                        GameModel.Current.SceneChanger.Change("Duel");
                    }
                }
                else
                {
                    // Card loading failed: the screen is still marked ready, without unit or
                    // league data.
                    GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
                }
            });
            GameModel.Current.StartTask(task);
        });

        // Read report ids are sent when the scene is about to change.
        GameModel.Current.SceneChanger.OnBeforeSceneChange += () => { GameModel.Current.Duel.SendReadReportId(); };

        // Buttons are wired at once, before the async data arrives, so they can be tapped before
        // SetData has run.
        view.DuelButton.SetInputDelegate(OnDuelButton);
        view.DuelOrderButton.SetInputDelegate(OnDuelOrderButton);
        view.HelpButton.SetInputDelegate(OnHelpButton);
        view.ReportButton.SetInputDelegate(OnReportButton);
        view.RankingButton.SetInputDelegate(OnRankingButton);
        view.PlayTableButton.SetInputDelegate(OnPlayTableButton);
        view.DeckButton.SetInputDelegate(OnDeckButton);
    }

    #endregion // MonoBehaviour Function

    #region Private Helper

    /// <summary>
    /// DuelUnit作成 
    /// </summary>
    private void CreateDuelUnit()
    {
        // Replaces every existing duel unit with one unit built from the deck. The deck must hold
        // at least three card ids, or cards[2] throws.
        GameModel.Current.DuelCard.Units.Clear();

        var cards = GameModel.Current.Duel.Deck.CardId.ToArray();
        var tmpUnit = new Unit(0, -1, null, null, cards[0], cards[1], cards[2], null, null, null, 0);
        var units = new List<Unit>();
        units.Add(tmpUnit);

        GameModel.Current.DuelCard.Units.Init(units);
        // Selects the new unit so it is the current one.
        GameModel.Current.DuelCard.CurrentUnitId = tmpUnit.UnitId;
    }

    void SetData( DuelModel duel )
    {
        // With order change enabled, the order button is shown. Otherwise it is hidden and the
        // deck button is resized to 100x38 and moved to x = 68. Its collider gets the same size so
        // the tap area matches the sprite.
        if ( duel.EnableOrderChange() == true )
        {
            Utility.SetActiveRecursively( view.DuelOrderButton.gameObject , true );
        }
        else
        {
            view.DeckButton.GetComponent<CommonUIButton>().SetSize( 100.0f , 38.0f );
            view.DeckButton.GetComponent<BoxCollider>().size = new Vector3( 100.0f , 38.0f , 0.0f );
            view.DeckButton.transform.localPosition = new Vector3( 68.0f , view.DeckButton.transform.localPosition.y , view.DeckButton.transform.localPosition.z );
            Utility.SetActiveRecursively( view.DuelOrderButton.gameObject , false );
        }

        // The button layout above is applied even when there is no league duel data.
        if (duel.LeagueDuel == null) return;

        ShowChangeOrderAnnouncement(duel);

        view.SetData();
        int index = 0;
        // Example: four members with the local user third. The user goes to leagueDuelUser, and
        // members 1, 2 and 4 go to leagueDuelMembers[0], [1] and [2].
        foreach (var member in duel.LeagueDuel.TeamMembers)
        {
            if (member.UserId == GameModel.Current.User.SimpleUser.UserId)
            {
                SetMemberData(member, leagueDuelUser);
            }
            else
            {
                if (index < leagueDuelMembers.Count)
                {
                    SetMemberData(member, leagueDuelMembers[index]);
                    index++;
                }
            }
        }

        ShowDuelReportPanel();
        leagueDuelMatchResultView.ShowMatchResult(GameModel.Current.Duel.LeagueDuelMatchInfos);
    }

    void SetMemberData(TeamMember member, LeagueDuelMemberItem leagueDuelMember)
    {
        // The local user's own name and rank labels are not set here.
        if (member.UserId != GameModel.Current.User.SimpleUser.UserId)
        {
            leagueDuelMember.MemberName.Text = member.Name;
            leagueDuelMember.MemberDuelRank.Text = DuelViewModel.GetDuelRankString(member.Grade);
        }

        // MemberCards is indexed by card position, so it needs at least as many sprites as
        // CardNumbers has entries.
        for (int i = 0; i < member.CardNumbers.Count; i++)
        {
            EZGUI.SimpleSprite card = leagueDuelMember.MemberCards[i];
            int cardNumber = member.CardNumbers[i];
            SetCardThumbnail(card, cardNumber);
        }

        // The leader icon is updated only when order change is enabled.
        if (GameModel.Current.Duel.EnableOrderChange() == true)
        {
            leagueDuelMember.SetLeaderIcon(member.IsLeader);
        }
    }

    void ShowDuelReportPanel()
    {
        // The panel is created once under this object at z = -400 and dismissed at once;
        // ShowReport(null) then runs on every call.
        if (duelReportPanelObject == null)
        {
            var prefab = duelReportPanelPrefab;
            duelReportPanelObject = Utility.Instantiate(gameObject, prefab);
            duelReportPanelObject.transform.localPosition = new Vector3(0f, 0f, -400f);

            var panel = duelReportPanelObject.GetComponent<EZGUI.UIPanel>();
            panel.Dismiss();
        }

        var reportPanel = duelReportPanelObject.GetComponent<DuelReportPanelView>();
        reportPanel.ShowReport(null);
    }

    void SetCardThumbnail(EZGUI.SimpleSprite card, int number)
    {
        if (cardTumbMaterial == null)
        {
            cardTumbMaterial = Resources.Load("Card/Materials/CardThumbnail") as Material;
        }

        var master = GameModel.Current.Master.GetCardMaster(number);
        // The thumbnail index is derived from the card's character id and supplies the atlas
        // number and UV rect used below.
        var tiID = new CardThumbnailIndex(master.CharacterId);
        var loadingIcon = card.GetComponentInChildren<EZGUI.PackedSprite>();
        // Shows the loading icon until the texture callback hides it.
        loadingIcon.Hide(false);

        GameModel.Current.AssetLoader.GetCardThumbnail(tiID.Number, (tex) =>
        {
            // The texture may arrive after this controller is destroyed; Unity's overloaded null
            // check on `this` skips the update in that case. The texture is also applied only when
            // tiID.CharecterId equals the master's CharacterId.
            if (this != null && master.CharacterId == tiID.CharecterId)
            {
                card.GetComponent<Renderer>().material = cardTumbMaterial;
                card.GetComponent<Renderer>().material.mainTexture = tex;
                // The UV rect picks this character's cell out of the loaded thumbnail texture.
                card.SetUVs(new Rect(tiID.U, tiID.V, tiID.Width, tiID.Height));
                loadingIcon.Hide(true);
            }
        });
    }
    #endregion // helper private

    #region DelegateFunction

    private void OnDuelButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.SceneChanger.Change("Duel");
        }
    }

    private void OnDuelOrderButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Once the league has finished, only a message dialog opens instead of the order
            // change scene.
            if (GameModel.Current.Duel.IsLeagueDuelFinished() == true)
            {
                GameModel.Current.ShowDialog(TermDefinition.Instance.LeagueDuelChangeOrderAfterLeagueMessage
                    ,
                    new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, f =>
                        {
                            GameModel.Current.CloseDialog();
                        }));
            }
            else
            {
                GameModel.Current.SceneChanger.Change("LeagueDuelChangeOrder");
            }
        }
    }

    private void OnHelpButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Closes any open web view before opening a page or changing scene.
            GameModel.Current.WebViewController.Close();
            GameModel.Current.OpenPage("/pvp_league/reward");
        }
    }

    private void OnReportButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.WebViewController.Close();
            GameModel.Current.WebView.OpenWebView("/pvp_league/list.php");
        }
    }

    private void OnRankingButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.WebViewController.Close();
            // The page state is set before the scene change so the Ranking scene opens on league
            // ranking.
            GameModel.Current.HtmlData.OpenPageState = HtmlUseData.PageState.LeagueDuelRanking;
            GameModel.Current.SceneChanger.Change("Ranking");
        }
    }

    private void OnPlayTableButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.WebViewController.Close();
            // Set before the change so the play table scene can read it.
            GameModel.Current.HtmlData.ShowLeagueDuel = true;
            GameModel.Current.SceneChanger.Change("DuelPlayTable");
        }
    }

    private void OnDeckButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.SceneChanger.Change("DuelDeck");
        }
    }
    #endregion

    /// <summary>
    /// Shows the leader's order change dialog once per league period, tracked in the PlayerPrefs
    /// key "LeagueDuelPeriod". Example: the stored value is "A" and the current period is "B". The
    /// key is deleted, then set to "B" and the dialog is shown; later visits during "B" show
    /// nothing. Non-leaders return without touching the key. When order change is disabled the key
    /// is removed, so the dialog shows again once it is enabled.
    /// </summary>
    private void ShowChangeOrderAnnouncement(DuelModel duel)
    {
        if ( GameModel.Current.Duel.EnableOrderChange() == true )
        {
            if ( duel.IsLeader() == false ) return;
            if ( PlayerPrefs.HasKey( "LeagueDuelPeriod" ) == true && PlayerPrefs.GetString( "LeagueDuelPeriod" ) != duel.LeagueDuel.LeaguePeriod )
            {
                PlayerPrefs.DeleteKey( "LeagueDuelPeriod" );
            }
            if ( PlayerPrefs.HasKey( "LeagueDuelPeriod" ) == false )
            {
                PlayerPrefs.SetString( "LeagueDuelPeriod" , duel.LeagueDuel.LeaguePeriod );
                PlayerPrefs.Save();

                GameModel.Current.ShowDialog(TermDefinition.Instance.LeagueDuelChangeOrderNavigationMessageForLeader
                    ,
                    new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, f =>
                        {
                            GameModel.Current.CloseDialog();
                        }));

            }
                
        }
        else
        {
            PlayerPrefs.DeleteKey( "LeagueDuelPeriod" );
        }
    }
}
