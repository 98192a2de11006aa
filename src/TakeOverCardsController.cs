/*
 * Runs the screen where the player picks which cards of one sub-world to take over. Start asks the
 * take-over model for the current sub-world and fetches its characters asynchronously. The
 * callback stores those characters in _vm and preselects every card when they fit the limit, then
 * StartDeckView opens the deck selector with a computed slot count. Finishing requires exactly
 * slotCount cards, an optional warning about important cards, and the confirmation panel.
 * NextScene then saves the choice and either reloads this scene for the next sub-world or moves on
 * to the overall confirmation. Going back steps to the previous sub-world in the same way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Card;
using Solleren.TSS.RPC;
using UnityEngine;

public class TakeOverCardsController : MonoBehaviour {
    [SerializeField] private CardSelectorDeckView deckView;
    [SerializeField] private GameObject confirmPanelObject = null;

    private TakeOverCardsViewModel _vm = new TakeOverCardsViewModel();

    private int slotCount;

    private void Start()
    {
        var model = GameModel.Current;

        model.SceneChanger.AdjustScreen();

        var subWorldInfo = model.TakeOver.GetSubWorld();
        // Without a sub-world the deck view is never started, so NotifyThatSceneChangeIsReady is
        // not called from this scene.
        if (subWorldInfo == null)
        {
            CustomDebug.Log("subWorldInfo is null.");
            return;
        }
        model.TakeOver.GetSubWorldCardCharacter(model.LoginInfo.LoginToken, subWorldInfo.WorldId,
            cardCharacterList =>
            {
                _vm.SubWorldCardCharacter = cardCharacterList;
                _vm.worldId = subWorldInfo.WorldId;

                // When the world holds no more characters than may be taken over, every card is
                // preselected. For example, with a limit of 5 and exactly 5 characters, all 5 are
                // stored before the deck view reads them back via GetSubWorldCardIds.
                if (cardCharacterList.Count <= model.TakeOver.TakingOverCardNum)
                {
                    var cardIds = cardCharacterList.Select(x => x.CardId);
                    model.TakeOver.SetSubWorldCards(subWorldInfo.WorldId, cardIds.ToList());
                }
                StartDeckView(subWorldInfo.WorldId, subWorldInfo.WorldName, subWorldInfo.UserName);
            });
    }

    void StartDeckView(int worldId, string worldName, string userName)
    {
        var title = string.Format("{0} ({1})", TermDefinition.Instance.Title_TakeOverCards, worldName);

        // Normally the player fills TakingOverCardNum slots. With a limit of 5 and 8 characters
        // the slot count stays 5. With fewer characters than the limit, the slot count becomes the
        // size of the shared card collection instead.
        slotCount = GameModel.Current.TakeOver.TakingOverCardNum;
        if (_vm.SubWorldCardCharacter.Count < GameModel.Current.TakeOver.TakingOverCardNum)
            slotCount = GameModel.Current.Card.Cards.Count();
        var cardIds = GameModel.Current.TakeOver.GetSubWorldCardIds(worldId);

        deckView.TitleText = title;
        deckView.CardCountText = TermDefinition.Instance.TakeOverCardsCount;
        deckView.BalloonText = "[#24162A]" + TermDefinition.Instance.TakeOverDragHereToCard;

        deckView.Begin(
            DeckView.DeckType.CARD_SELECTOR,
            GameModel.Current.Card,
            CreateSortConfig(),
            slotCount,
            cardIds,
            new CardDetailViewStatus(CardDetailType.TakeOver),
            OnBack,
            OnFinish
        );

        var message = string.Empty;
        // Uses the "everything is taken over" welcome when the world fits within the limit.
        // Otherwise it uses the message that states how many cards to choose.
        if (_vm.SubWorldCardCharacter.Count <= GameModel.Current.TakeOver.TakingOverCardNum)
        {
            message = string.Format(TermDefinition.Instance.TakeOverWelcomeMessage2, worldName, GameModel.Current.TakeOver.TakingOverCardNum);
        }
        else
        {
            message = string.Format(TermDefinition.Instance.TakeOverWelcomeMessage, worldName, slotCount);
        }

        GameModel.Current.ShowDialog(
            message,
            new CommonDialogWindow.ButtonStruct(
                TermDefinition.Instance.Ok,
                f =>
                {
                    GameModel.Current.CloseDialog();
                    return;
                }));

        // Signals readiness only after the deck view and welcome dialog are set up.
        GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
    }

    /// <summary>
    /// Runs AcceptFunc at once when the model reports no important cards. Otherwise it shows a
    /// dialog in which only Accept continues; Decline just closes the dialog and leaves the
    /// selection as it was.
    /// </summary>
    void CheckImportantCards(List<int> cardIds, Action AcceptFunc)
    {
        var isImportantCardsMessage = GameModel.Current.TakeOver.GetImportantCardsMessage(cardIds, _vm.SubWorldCardCharacter);

        if (isImportantCardsMessage != string.Empty)
        {
            GameModel.Current.ShowDialog(
                string.Format(TermDefinition.Instance.TakeOverImportantCardsDialogMessage, "[#FF3C3C]" + isImportantCardsMessage + "[#24162A]"),
                new CommonDialogWindow.ButtonStruct(
                    TermDefinition.Instance.Accept,
                    f =>
                    {
                        GameModel.Current.CloseDialog();
                        AcceptFunc();
                        return;
                    }),
                new CommonDialogWindow.ButtonStruct(
                    TermDefinition.Instance.Decline,
                    f =>
                    {
                        GameModel.Current.CloseDialog();
                        return;
                    }),
                CommonDialogWindow.DialogSize.Middle,
                CommonDialogWindow.AlignmentType.Left);
        }
        else
        {
            AcceptFunc();
        }
    }

    void OnBack()
    {
        // Leaving with cards already placed first asks for confirmation, since going back abandons
        // that selection.
        if (deckView.GetDeckSetCardNum() > 0)
        {
            GameModel.Current.ShowConfirmDialog(TermDefinition.Instance.TakeOverSetCardWarningMessage, _BackScene);
            return;
        }
        _BackScene();
    }

    void _BackScene()
    {
        // BackSubWorld returning true means there is an earlier sub-world, so this scene is
        // reloaded to edit it. Otherwise the previous scene is restored.
        if (GameModel.Current.TakeOver.BackSubWorld())
        {
            GameModel.Current.SceneChanger.Change("TakeOverCards");
            return;
        }
        GameModel.Current.SceneChanger.Back();
    }

    void WarningLackCardDialogWindow()
    {
        GameModel.Current.ShowDialog(
            string.Format(TermDefinition.Instance.TakeOverLackCardMessage, slotCount),
            new CommonDialogWindow.ButtonStruct(
                TermDefinition.Instance.Ok,
                f =>
                {
                    GameModel.Current.CloseDialog();
                    return;
                }));
    }

    void OnFinish()
    {    
        // Only an exact match with slotCount proceeds; both fewer and more cards lead to the
        // shortage warning.
        if (deckView.GetDeckSetCardNum() == slotCount)
        {
            var cardIds = deckView.GetDeckSetCardIds();
            CheckImportantCards(cardIds, () =>
            {
                var confirmationPanelController = confirmPanelObject.GetComponent<TakeOverCardsConfirmationPanel>();
                confirmationPanelController.SetData(_vm.SubWorldCardCharacter, cardIds, () => NextScene(cardIds));

                var confirmationPanel = confirmPanelObject.GetComponent<EZGUI.UIPanel>();
                confirmationPanel.BringIn();
            });
        }
        else
        {
            WarningLackCardDialogWindow();
        }
    }

    void NextScene(List<int> cardIds)
    {
        // The selection is saved under the world id captured in Start.
        GameModel.Current.TakeOver.SetSubWorldCards(_vm.worldId, cardIds);

        if (GameModel.Current.TakeOver.IsNextSubWorld())
        {
            // The sub-world is advanced before the scene reloads because the new scene's Start
            // reads the current sub-world again through GetSubWorld.
            GameModel.Current.TakeOver.ForwardSubWorld();
            GameModel.Current.SceneChanger.Change("TakeOverCards");
            return;
        }
        
        GameModel.Current.SceneChanger.Change("TakeOverConfirmation");
    }

    /// <summary>
    /// Sorting setup for the deck view, stored under the "TakeOver" profile key. Among the listed
    /// orders only combat power sorts descending.
    /// </summary>
    SortConfig CreateSortConfig()
    {
        var conf = new SortConfig();
        conf.ProfKey = "TakeOver";
        conf.OrderList = new[]
		{
            new OrderSetting{ Type = SortType.Rarity },
            new OrderSetting{ Type = SortType.CostNo },
            new OrderSetting{ Type = SortType.CombatPower, Descending = true },
			new OrderSetting{ Type = SortType.GetDate },
			new OrderSetting{ Type = SortType.Attack },
			new OrderSetting{ Type = SortType.Defence },
            new OrderSetting{ Type = SortType.HitPoint },
            new OrderSetting{ Type = SortType.Step },
            new OrderSetting{ Type = SortType.Critical },
            new OrderSetting{ Type = SortType.Lucky },
            new OrderSetting{ Type = SortType.AtkPowerDispParameter },
            new OrderSetting{ Type = SortType.PassiveSkill },
        };
        return conf;
    }
}

/// <summary>
/// Holds what the asynchronous load in Start returns, for later use by StartDeckView,
/// CheckImportantCards and NextScene.
/// </summary>
public class TakeOverCardsViewModel
{
    public List<CardCharacter> SubWorldCardCharacter;
    public int worldId;
}
