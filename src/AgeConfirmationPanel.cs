/*
 * Lets the player pick a birth year and month from two scroll lists. It shows the resulting age
 * and purchase limit, then registers the birthdate with the user model after a confirmation
 * dialog. Start builds both lists from one prefab and wires the buttons. A selection change in
 * either list runs OnBirthdateChange, which refreshes the accept button, the age text and the
 * limit text from the same derived properties. IsSelected, CurrentBirthdate and CurrentAge are
 * recomputed from the lists' current selections on every read, so nothing is cached between taps.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using EZGUI;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class AgeConfirmationPanel : MonoBehaviour
{
    private const int firstMonth = 1;
    private const int lastMonth = 12;
    
    /// <summary>
    /// Earliest year offered in the year list; the list stops one year before the current game
    /// year.
    /// </summary>
    private const int oldestYear = 1904;
    /// <summary>
    /// The undecided year placeholder is inserted just before this year in the list.
    /// </summary>
    private const int typicalYear = 1990;

    /// <summary>
    /// Returned by CurrentAge when no usable birthdate is selected; UpdatePurchasableMoney checks
    /// for it.
    /// </summary>
    private const int InvalidAge = -1;
    
    [SerializeField]
    private CommonPanelBackground panelBackground;
    
    [SerializeField]
    private UIButton closeButton;
    [SerializeField]
    private UIButton acceptButton;
    
    [SerializeField]
    private SpriteText yearLabel;
    [SerializeField]
    private SpriteText monthLabel;
    [SerializeField]
    private SpriteText description;
    [SerializeField]
    private SpriteText moneyDescription;
    [SerializeField]
    private SpriteText ageLabel;
    [SerializeField]
    private SpriteText ageText;
    [SerializeField]
    private SpriteText purchasableMoneyLabel;
    [SerializeField]
    private SpriteText purchasableMoneyText;
    
    [SerializeField]
    private Prefab selectScrollPrefab;
    [SerializeField]
    private GameObject selectScrollContainer;
    
    /// <summary>
    /// Day and time are fixed to the first of the month at midnight, so only year and month affect
    /// the parsed birthdate and the age math.
    /// </summary>
    private const string dateTimeFormat = "{0}/{1}/01 00:00:00";
    
    private static readonly Vector3 yearSelectScrollPosition = new Vector3(-76.5f, 14.5f, -0.1f);
    private static readonly Vector3 monthSelectScrollPosition = new Vector3(55.5f, 14.5f, -0.1f);
    
    private CommonSelectScrollList yearSelectScroll;
    private CommonSelectScrollList monthSelectScroll;

    /// <summary>
    /// Kept so selection checks can tell a placeholder apart from a real year or month.
    /// </summary>
    private CommonSelectScrollList.Option undecidedYearOption;
    private CommonSelectScrollList.Option undecidedMonthOption;

    /// <summary>
    /// Set by Open and read by OnCloseButtonTap to decide whether closing tries a scene back first.
    /// </summary>
    private bool isSceneBackWhenClose;
    
    /// <summary>
    /// True only when both lists report a selection and neither selection equals its placeholder
    /// option; gates the accept button, the age text and birthdate parsing.
    /// </summary>
    private bool IsSelected
    {
        get
        {
            return yearSelectScroll.IsSelected && monthSelectScroll.IsSelected
                && !yearSelectScroll.SelectedOption.Value.Equals(undecidedYearOption)
                && !monthSelectScroll.SelectedOption.Value.Equals(undecidedMonthOption);
        }
    }
    
    private DateTime? CurrentBirthdate
    {
        get
        {
            if (!IsSelected)
            {
                return null;
            }

            // A year value Y and a month value M become "Y/M/01 00:00:00"; a failed parse yields
            // null instead of throwing.
            string dateTimeString = string.Format(dateTimeFormat, yearSelectScroll.SelectedOption.Value.Value, monthSelectScroll.SelectedOption.Value.Value);

            DateTime result;
            if (!DateTime.TryParse(dateTimeString, out result))
            {
                return null;
            }

            return result;
        }
    }
    
    private int CurrentAge
    {
        get
        {
            if (!IsSelected)
            {
                return InvalidAge;
            }

            DateTime? currentBirthdate = CurrentBirthdate;
            if (!currentBirthdate.HasValue)
            {
                return InvalidAge;
            }

            // Uses the game model's clock, the same one that bounds the year list.
            DateTime now = GameModel.Current.Now;

            // Whole-year difference, minus one if the current month is before the birth month; the
            // day is ignored because the birthdate is always the first. Example: 34 years between
            // the current year and the birth year, current month 5, birth month 6 gives 34 - 1 =
            // 33, while birth month 5 gives 34.
            var age = now.Year - currentBirthdate.Value.Year;
            if (now.Month < currentBirthdate.Value.Month)
            {
                age -= 1;
            }
            
            return age;
        }
    }
    
    private void Start()
    {
        // Both lists come from the same prefab under one container and differ only in position and
        // in the options set up below, which needs these instances to exist first.
        yearSelectScroll = Utility.InstantiateGetComponent<CommonSelectScrollList>(selectScrollContainer, selectScrollPrefab.gameObject);
        yearSelectScroll.transform.localPosition = yearSelectScrollPosition;
        
        monthSelectScroll = Utility.InstantiateGetComponent<CommonSelectScrollList>(selectScrollContainer, selectScrollPrefab.gameObject);
        monthSelectScroll.transform.localPosition = monthSelectScrollPosition;
        
        acceptButton.Text = TermDefinition.Instance.Confirm;
        closeButton.Text = TermDefinition.Instance.Close;
        panelBackground.Title = TermDefinition.Instance.AgeConfirmationTitle;
        description.Text = TermDefinition.Instance.AgeConfirmationDescription;
        ageLabel.Text = TermDefinition.Instance.AgeConfirmationAgeLabel;
        purchasableMoneyLabel.Text = TermDefinition.Instance.AgeConfirmationPurchasableMoneyLabel;
        yearLabel.Text = TermDefinition.Instance.Year;
        monthLabel.Text = TermDefinition.Instance.Month;
        
        // The background's close button and the panel's own close button share one handler.
        panelBackground.CloseButton.SetInputDelegate(OnCloseButtonTap);
        closeButton.SetInputDelegate(OnCloseButtonTap);
        acceptButton.SetInputDelegate(OnAcceptButtonTap);
        
        SetUpYearSelectScrollList();
        SetUpMonthSelectScrollList();
        SetUpMoneyDescriptionText();
    }
    
    /// <summary>
    /// Stores the close behaviour before activating the panel, so each call to Open replaces the
    /// previous flag.
    /// </summary>
    public void Open(bool isSceneBackWhenClose)
    {
        this.isSceneBackWhenClose = isSceneBackWhenClose;
        Utility.SetActive(gameObject, true);
    }

    private void Close()
    {
        Utility.SetActive(gameObject, false);
    }
  
    /// <summary>
    /// Builds one line per purchase-limit entry in list order. With entries of Age 15 and 19, the
    /// first line uses the less format with 16 and entry 0's amount. The loop adds a range line
    /// from 16 to 19 with entry 1's amount. The last line uses the greater-equal format with 20 and
    /// the limitless text. A null or empty list shows only the limitless message.
    /// </summary>
    private void SetUpMoneyDescriptionText()
    {
        Terms term = TermDefinition.Instance;

        List<CPPurchaseLimit> limitList = GameModel.Current.CpCharger.CPPurchaseLimits;
        if (limitList == null || limitList.Count == 0)
        {
            moneyDescription.Text = term.AgeConfirmationPurchasableMoneyLimitlessMessage;
            return;
        }
        
        string first =
            string.Format(term.AgeConfirmationAgeLessFormat, limitList[0].Age + 1)
            + term.Colon
            + string.Format(term.AgeConfirmationPurchasableMoneyLimitFormat, limitList[0].Amount)
            + "\n";

        string middle = string.Empty;
        // Each range starts one past the previous entry's Age and ends at the current entry's Age,
        // so neighbouring lines do not overlap.
        for (int i = 1; i < limitList.Count; i++)
        {
            middle +=
                string.Format(term.AgeConfirmationAgeRangeFormat, limitList[i - 1].Age + 1, limitList[i].Age)
                + term.Colon
                + string.Format(term.AgeConfirmationPurchasableMoneyLimitFormat, limitList[i].Amount)
                + "\n";
        }
        
        int lastIndex = limitList.Count - 1;
        string last =
            string.Format(term.AgeConfirmationAgeGreaterEqualFormat, limitList[lastIndex].Age + 1)
            + term.Colon
            + term.AgeConfirmationPurchasableMoneyLimitless;
        
        moneyDescription.Text = first + middle + last;
    }

    private void SetUpYearSelectScrollList()
    {
        yearSelectScroll.SetSelectedOptionChangedDelegate(OnBirthdateChange);

        List<CommonSelectScrollList.Option> options = new List<CommonSelectScrollList.Option>();

        undecidedYearOption = new CommonSelectScrollList.Option(TermDefinition.Instance.Hyphen4, TermDefinition.Instance.Hyphen4);

        // The placeholder is added only when the loop reaches typicalYear, placing it directly
        // before that year.
        for (int year = oldestYear; year < GameModel.Current.Now.Year; year++)
        {
            if (year == typicalYear)
            {
                options.Add(undecidedYearOption);
            }

            CommonSelectScrollList.Option option = new CommonSelectScrollList.Option(year.ToString(), year.ToString());
            options.Add(option);
        }

        yearSelectScroll.SetOptions(options);
        // Starts the list on the placeholder rather than on a real year.
        yearSelectScroll.ScrollToOption(undecidedYearOption);
    }

    private void SetUpMonthSelectScrollList()
    {
        monthSelectScroll.SetSelectedOptionChangedDelegate(OnBirthdateChange);

        List<CommonSelectScrollList.Option> options = new List<CommonSelectScrollList.Option>();

        undecidedMonthOption = new CommonSelectScrollList.Option(TermDefinition.Instance.Hyphen2, TermDefinition.Instance.Hyphen2);
        // Here the placeholder comes first, ahead of months 1 to 12.
        options.Add(undecidedMonthOption);

        for (int month = firstMonth; month <= lastMonth; month++)
        {
            CommonSelectScrollList.Option option = new CommonSelectScrollList.Option(month.ToString(), month.ToString());
            options.Add(option);
        }

        monthSelectScroll.SetOptions(options);
        monthSelectScroll.ScrollToOption(undecidedMonthOption);
    }

    private void UpdateAcceptButtonEnabled()
    {
        acceptButton.controlIsEnabled = IsSelected;
    }

    private void UpdateAge()
    {
        ageText.Text = IsSelected
            ? string.Format(TermDefinition.Instance.AgeConfirmationAgeFormat, CurrentAge)
            : TermDefinition.Instance.Hyphen2;
    }

    private void UpdatePurchasableMoney()
    {
        int age = CurrentAge;
        if (age == InvalidAge)
        {
            purchasableMoneyText.Text = TermDefinition.Instance.Hyphen2;
            return;
        }
        
        // The limit for the age comes back as a string. Null, empty or non-numeric text is shown
        // as limitless; otherwise the parsed number goes through the money format.
        string limit = GameModel.Current.CpCharger.GetCPPurchaseLimit(age);

        double money;
        if (string.IsNullOrEmpty(limit) || !double.TryParse(limit, out money))
        {
            purchasableMoneyText.Text = TermDefinition.Instance.AgeConfirmationPurchasableMoneyLimitless;
        }
        else
        {
            purchasableMoneyText.Text = string.Format(TermDefinition.Instance.AgeConfirmationPurchasableMoneyFormat, money);
        }
    }

    /// <summary>
    /// Shared by both lists; the option argument is unused because every update re-reads both
    /// selections.
    /// </summary>
    private void OnBirthdateChange(CommonSelectScrollList.Option option)
    {
        UpdateAcceptButtonEnabled();
        UpdateAge();
        UpdatePurchasableMoney();
    }

    private void OnAcceptButtonTap(ref POINTER_INFO ptr)
    {
        // Only the tap event acts; other pointer events reaching this delegate are ignored.
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }

        DateTime? currentBirthdate = CurrentBirthdate;
        if (!currentBirthdate.HasValue)
        {
            return;
        }

        int year = currentBirthdate.Value.Year;
        int month = CurrentBirthdate.Value.Month;
        string message = string.Format(TermDefinition.Instance.ConfirmRegistrationOfBirthdate, year, month);
        // Registration waits for the confirm dialog, which calls RegisterBirthdate.
        GameModel.Current.ShowConfirmDialog(message, RegisterBirthdate, CommonDialogWindow.DialogSize.Small);
    }

    private void RegisterBirthdate()
    {
        // The selection is read again because the lists may have changed while the confirm dialog
        // was open; nothing is sent if it is no longer valid.
        DateTime? currentBirthdate = CurrentBirthdate;
        if (!currentBirthdate.HasValue)
        {
            return;
        }
        
        // The indicator begun here is ended in the completion callback whether or not the call
        // failed. On error only the indicator is cleared and the panel stays open.
        GameModel.Current.IndicatorController.BeginIndicator();

        GameModel.Current.User.SetBirthdate(CurrentBirthdate.Value).OnComplete(t =>
        {
            GameModel.Current.IndicatorController.EndIndicator();
            if (t.Error == null)
            {
                OpenCompletionOfRegistrationDialog();
            }
        });
    }

    private void OpenCompletionOfRegistrationDialog()
    {
        string message = TermDefinition.Instance.CompleteRegistrationOfBirthdate;
        // The dialog's button closes this panel and then the dialog itself.
        CommonDialogWindow.ButtonStruct buttonStruct = new CommonDialogWindow.ButtonStruct(
            TermDefinition.Instance.Close,
            _ =>
            {
                Close();
                GameModel.Current.CloseDialog();
            },
            null);
        GameModel.Current.ShowDialog(message, buttonStruct, null, CommonDialogWindow.DialogSize.Small);
    }

    private void OnCloseButtonTap(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }
        
        // A close tap during a scene change that is already under way does nothing.
        if (GameModel.Current.SceneChanger.IsAlreadyChanged)
        {
            return;
        }
        
        // When Open asked for it and Back returns true, the scene change replaces closing; if Back
        // returns false the panel closes normally.
        if (isSceneBackWhenClose && GameModel.Current.SceneChanger.Back())
        {
            return;
        }
        
        Close();
        
        GameModel.Current.PurchaseAnywhereController.Close();
    }
}
