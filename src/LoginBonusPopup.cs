/*
 * Login bonus screen. On Start it reports the scene ready, labels and wires the history and next
 * buttons, and renders the user's LoginBonus into the header, campaign period, message and five
 * day slots. The history button opens or closes a web view, and the next button changes to the
 * City scene.
 */
using System.Collections.Generic;
using Solleren.TSS.Models;
using UnityEngine;
using EZGUI;

public class LoginBonusPopup : MonoBehaviour
{
    [SerializeField]
    private SimpleSprite Header;

    [SerializeField]
    private SpriteText CampaignPeriod;
    [SerializeField]
    private SpriteText Message;

    [SerializeField]
    private UIButton HistoryButton;

    [SerializeField]
    private UIButton NextButton;

    [SerializeField]
    private List<LoginItemView> itemDay = new List<LoginItemView>();

    /// <summary>
    /// BonusType value that selects the campaign row of the header sprite.
    /// </summary>
    int campaignHeader = 1;

    void Start()
    {
        // Retrive user data.
        var user = GameModel.Current.User;
        GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();

        HistoryButton.spriteText.Text = TermDefinition.Instance.OpenHistoryText;
        HistoryButton.SetInputDelegate(OnPressHistoryBtn);
        NextButton.SetInputDelegate(OnNextBtn);

        SetData(user.LoginBonus);
        NextButton.spriteText.Text = TermDefinition.Instance.Next;
    }

    void OnPressHistoryBtn(ref POINTER_INFO prt)
    {
        if (prt.evt == POINTER_INFO.INPUT_EVENT.PRESS)
        {
            // The button's own label serves as the open/closed state. While it shows the open text
            // the web view is closed, so a press opens the view and switches the label; the next
            // press reverses both.
            if (HistoryButton.spriteText.Text == TermDefinition.Instance.OpenHistoryText)
            {
                HistoryButton.spriteText.Text = TermDefinition.Instance.CloseHistoryText;
                GameModel.Current.WebViewController.Open("http://www.google.com");
            }
            else
            {
                HistoryButton.spriteText.Text = TermDefinition.Instance.OpenHistoryText;
                GameModel.Current.WebViewController.Close();
            }
        }
    }

    void OnNextBtn(ref POINTER_INFO prt)
    {
        if (prt.evt == POINTER_INFO.INPUT_EVENT.PRESS)
        {
            GameModel.Current.SceneChanger.Change("City");
        }
    }

    public void SetData(Solleren.TSS.RPC.LoginBonus bonus)
    {
        Message.Text = bonus.Message;


        // Header atlas row: y 256 for the campaign type, 128 for every other type.
        if (bonus.BonusType == campaignHeader)
        {
            Header.SetLowerLeftPixel(0, 256);
        }
        else
        {
            Header.SetLowerLeftPixel(0, 128);
        }

        if (bonus.Period != null)
        {
            CampaignPeriod.Text = bonus.Period;
        }
        else
        {
            // A null period clears any earlier text.
            CampaignPeriod.Text = string.Empty;
        }


        // Assumes itemDay and bonus.Items each hold at least five entries. Days before DayCount
        // are greyed as obtained, the day at DayCount is enlarged, and later days stay plain. With
        // DayCount 2, days 0 and 1 grey out and day 2 grows.
        for (int i = 0; i < 5; i++)
        {
            itemDay[i].SetData(bonus.Items[i]);
            if (bonus.DayCount > i)
            {
                itemDay[i].AlreadyObtained();
            }
            else if (bonus.DayCount == i)
            {
                itemDay[i].DoubleSize();
            }
        }
    }

}
