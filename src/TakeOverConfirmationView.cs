/*
 * Fills the static labels of the take-over confirmation screen and fills the item list. The
 * decision and back buttons are exposed so that TakeOverConfirmationController can attach the
 * handlers; this view only sets their captions. The main-world heading is written only when info
 * for the selected world exists. Otherwise that label keeps whatever text the prefab already
 * holds.
 */
using EZGUI;
using UnityEngine;

public class TakeOverConfirmationView : MonoBehaviour {

    [SerializeField]
    SpriteText headerMessage;

    [SerializeField]
    SpriteText worldName;

    [SerializeField]
    SpriteText cpAmount;

    [SerializeField]
    SpriteText cardsOfMainWorld;

    [SerializeField]
    SpriteText noCardsMessage;

    [SerializeField]
    UIButton decisionButton;

    [SerializeField]
    UIButton backButton;

    [SerializeField]
    TakeOverConfirmationItemList itemList;

    public UIButton DecisionButton
    {
        get { return decisionButton; }
    }

    public UIButton BackButton
    {
        get { return backButton; }
    }

    void Start()
    {
        var m = Solleren.TSS.Models.GameModel.Current;
        var t = TermDefinition.Instance;
        DecisionButton.Text = t.Confirm;
        BackButton.Text = t.Back;

        // Looks up the world the player selected, not the current world used for the "after
        // take-over" label below.
        var mainWorldInfo = m.TakeOver.GetTakingOverWorldInfo(Solleren.TSS.Models.GameModel.Current.TakeOver.SelectedWorldId);

        this.headerMessage.Text = "[#24162A]" + t.TakeOverConfirmationHeaderMessage;
        this.worldName.Text = t.TakeOverAfterWorld + t.Colon + m.World.WorldName;
        this.cpAmount.Text = string.Format(t.TakeOverFreeCPText, m.TakeOver.TotalFreeCP);
        itemList.Initialize();

        if (mainWorldInfo != null)
        {
            cardsOfMainWorld.Text = string.Format(t.TakeOverAllCardsOfMainWorld, mainWorldInfo.WorldName);
        }

        // Shows the "no cards" message only when no sub-world selections were saved.
        noCardsMessage.Text = m.TakeOver.SubWorldCards.Count <= 0 ? t.NoTakeOverCardsMessage : string.Empty;
    }
}
