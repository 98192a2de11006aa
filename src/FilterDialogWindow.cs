/*
 * Runs the card filter dialog. SetDialogData passes the deck's filter settings into a private
 * CardFilter. InitializeUI then draws each button group from those saved lists and wires tap
 * handlers that edit only that private copy. Element, rarity, cost and card-type buttons switch a
 * button object in or out of its saved list. The two type buttons open a selection panel whose
 * accept callback saves one normal-skill or assist-ability type. Accept copies the edited settings
 * back to the card list view's deck filter and runs the caller's callback; clear and close only
 * run their callbacks.
 */
using Solleren.TSS.Constant;
using Solleren.TSS.Extend;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class FilterDialogWindow : MonoBehaviour
{
    public enum ElementForFilterSetting
    {
        Fire,
        Water,
        Wind,
        Earth,
        Light,
        Dark
    }

    public enum RarityForFilterSetting
    {
        L,
        GR,
        UR,
        SR,
        R,
        UC,
        C
    }

    public enum CostForFilterSetting
    {
        Cost8Plus,
        Cost7,
        Cost6,
        Cost5,
        Cost4,
        Cost3,
        Cost2,
        Cost1
    }

    public enum CardTypeForFilterSetting
    {
        NormalCard,
        MaterialCard,
        VillageSkillCard
    }

    [SerializeField]
    private CommonPanelBackground background;

    [SerializeField]
    private SpriteText dialogTitle;

    [SerializeField]
    private UIButton clearButton;

    [SerializeField]
    private UIButton acceptButton;

    [SerializeField]
    private CardListView cardListView;

    [Header("Element Order")]
    [SerializeField]
    private SpriteText elementTitle;

    [SerializeField]
    private List<UIButton> elementButtonList;

    [Header("Rarity Order")]
    [SerializeField]
    private SpriteText rarityTitle;

    [SerializeField]
    private List<UIButton> rarityButtonList;

    [Header("Cost Order")]
    [SerializeField]
    private SpriteText costTitle;

    [SerializeField]
    private List<UIButton> costButtonList;

    [Header("Type Order")]
    [SerializeField]
    private SpriteText typeTitle;

    [SerializeField]
    private List<UIButton> typeButtonList;

    /// <summary>
    /// Shows the chosen normal-skill or assist-ability type name, or the all-types text when
    /// neither type is saved.
    /// </summary>
    [SerializeField]
    private SpriteText selectTypeNameText;

    /// <summary>
    /// Entry preselected in the type selection panel. Each type button sets it on tap, and it is
    /// kept between taps: with no saved type it keeps the last value and falls back to the first
    /// entry only while still null.
    /// </summary>
    private SelectSetting currentOrder;

    [Header("Card Type Order")]
    [SerializeField]
    private SpriteText cardTypeTitle;

    [SerializeField]
    private SpriteText cardTypeSubTitleForNormalCard;

    [SerializeField]
    private SpriteText cardTypeSubTitleForMaterialCard;

    [SerializeField]
    private SpriteText cardTypeSubTitleForVillagerSkillCard;

    [SerializeField]
    private List<UIButton> cardTypeButtonList;

    /// <summary>
    /// Working filter edited by this dialog; the card list view's deck filter only receives these
    /// edits when accept copies them back.
    /// </summary>
    private CardFilter filter = new CardFilter();

    public List<UIButton> ElementUIButtonList
    {
        get
        {
            return elementButtonList;
        }
    }

    public List<UIButton> RarityUIButtonList
    {
        get
        {
            return rarityButtonList;
        }
    }

    public List<UIButton> CostUIButtonList
    {
        get
        {
            return costButtonList;
        }
    }

    public List<UIButton> TypeUIButtonList
    {
        get
        {
            return typeButtonList;
        }
    }

    /// <summary>
    /// Rebuilt from master data on every InitializeUI call in master order, and the selection
    /// panel's returned index refers to that same order.
    /// </summary>
    [HideInInspector]
    public SelectSkillTypeConfig SelectSkillTypeConf { get; set; }

    [HideInInspector]
    public List<SkillFilterTypeMaster> SkillFilterTypeList;

    [HideInInspector]
    public SelectAssistAbilityTypeConfig SelectAssistAbilityTypeConf { get; set; }

    [HideInInspector]
    public List<CardAssistAbilityFilterTypeMaster> CardAssistAbilityFilterTypeList;

    /// <summary>
    /// Must be assigned before a type button is tapped, because CreateSelectTypePanel reads its
    /// SelectTypeDialogWindow component.
    /// </summary>
    [HideInInspector]
    public UIBistateInteractivePanel selectTypeDialogPanel;

    public List<UIButton> CardTypeUIButtonList
    {
        get
        {
            return cardTypeButtonList;
        }
    }

    /// <summary>
    /// Maps a filter group to its serialized button list; any CardFilterType value not listed
    /// returns null, so callers must handle null.
    /// </summary>
    public List<UIButton> GetButtonList(CardListView.CardFilterType filterType)
    {
        switch (filterType)
        {
            case CardListView.CardFilterType.Element:
                {
                    return ElementUIButtonList;
                }
            case CardListView.CardFilterType.Rarity:
                {
                    return RarityUIButtonList;
                }
            case CardListView.CardFilterType.Cost:
                {
                    return CostUIButtonList;
                }
            case CardListView.CardFilterType.Type:
                {
                    return TypeUIButtonList;
                }
            case CardListView.CardFilterType.CardType:
                {
                    return CardTypeUIButtonList;
                }
            default:
                {
                    return null;
                }
        }
    }

    /// <summary>
    /// Order matters here: the deck settings go into filter.filterSetting before InitializeUI reads
    /// them. TypeUIButtonList needs at least two entries, with index 0 the normal-skill button and
    /// index 1 the assist-ability button.
    /// </summary>
    public void SetDialogData(string confirmationText, CardListView.FilterSetting filterSettingInDeck, CardListView.FilterSetting filterSettingInDialog, CommonDialogWindow.ButtonStruct acceptButtonStruct, CommonDialogWindow.ButtonStruct clearButtonStruct, Action closeFunc)
    {
        dialogTitle.Color = Constants.WhiteFontColor;
        dialogTitle.Text = "[#FFFFFF]" + confirmationText;

        TypeUIButtonList[0].Text = "[#FFFFFF]" + TermDefinition.Instance.FilterSelectNormalSkillText;
        TypeUIButtonList[1].Text = "[#FFFFFF]" + TermDefinition.Instance.FilterSelectAssistAbilityText;

        filterSettingInDeck.CopyListsTo(filter.filterSetting);

        InitializeUI();

        UIBistateInteractivePanel panel = GetComponent<UIBistateInteractivePanel>();
        // Activates the whole panel object tree so the dialog and its children are shown.
        Utility.SetActiveRecursively(panel.gameObject, true);

        acceptButton.SetInputDelegate(OnTapAcceptButton);
        acceptButton.Text = acceptButtonStruct.Text;
        // The struct is stored on the button so OnTapAcceptButton can read the callback and its
        // argument back from the tapped object.
        acceptButton.data = acceptButtonStruct;

        clearButton.SetInputDelegate(OnTapClearButton);
        clearButton.Text = clearButtonStruct.Text;
        clearButton.data = clearButtonStruct;

        // Close only invokes closeFunc on a tap and leaves the deck filter as it was.
        background.CloseButton.SetInputDelegate(delegate(ref POINTER_INFO ptr)
        {
            if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
            {
                closeFunc();
            }
        });
    }

    /// <summary>
    /// Draws every group from filter.filterSetting, rebuilds both type selection lists from master
    /// data and binds tap handlers that read and write those settings.
    /// </summary>
    private void InitializeUI()
    {
        //element
        elementTitle.Text = "[#24162A]" + TermDefinition.Instance.FilterOrderElement;
        elementTitle.Color = Constants.DefaultFontColor;
        SetFilterSettingButtons(filter.filterSetting, filter.filterSetting.SavedElementList, elementButtonList, CardListView.CardFilterType.Element);

        //rarity
        rarityTitle.Text = "[#24162A]" + TermDefinition.Instance.FilterOrderRarity;
        rarityTitle.Color = Constants.DefaultFontColor;
        SetFilterSettingButtons(filter.filterSetting, filter.filterSetting.SavedRarityList, rarityButtonList, CardListView.CardFilterType.Rarity);

        //cost
        costTitle.Text = "[#24162A]" + TermDefinition.Instance.FilterOrderCost;
        costTitle.Color = Constants.DefaultFontColor;
        SetFilterSettingButtons(filter.filterSetting, filter.filterSetting.SavedCostList, costButtonList, CardListView.CardFilterType.Cost);

        //type
        typeTitle.Text = "[#24162A]" + TermDefinition.Instance.FilterOrderType;
        typeTitle.Color = Constants.DefaultFontColor;
        // Defaults the type label to all types. The branches below overwrite it when a type is
        // saved, and the normal-skill type wins if both are set.
        selectTypeNameText.Text = "[#24162A]" + TermDefinition.Instance.FilterAllSkillType;

        if (filter.filterSetting.SavedNormalSkillType != null)
        {
            SetFilterSettingNormalSkillTypeText(filter.filterSetting, (int)filter.filterSetting.SavedNormalSkillType);
        }
        else if (filter.filterSetting.SavedAssistAbilityType != null)
        {
            SetFilterSettingAssistAbilityTypeText(filter.filterSetting, (int)filter.filterSetting.SavedAssistAbilityType);
        }

        //Create select type
        SelectSkillTypeConf = new SelectSkillTypeConfig();
        SelectSkillTypeConf.SelectList = new List<SelectSetting>();

        SkillFilterTypeList = GameModel.Current.Master.SkillFilterTypes;
        // Each master row becomes one SelectSetting with its id as Type and a color-tagged name,
        // in master order, so a selection index maps back to the same row.
        foreach (SkillFilterTypeMaster skillFilterTypeMst in SkillFilterTypeList)
        {
            SelectSetting setting = new SelectSetting();
            setting.Type = skillFilterTypeMst.SkillFilterTypeId;
            setting.Name = "[#24162A]" + skillFilterTypeMst.SkillFilterTypeName;
            SelectSetting s = setting;

            SelectSkillTypeConf.SelectList.Add(s);
        }

        TypeUIButtonList[0].SetInputDelegate(delegate(ref POINTER_INFO ptr)
        {
            if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
            {
                return;
            }
            if (filter.filterSetting.SavedNormalSkillType != null)
            {
                // SingleOrDefault yields null when no entry has the saved type, so the fallback
                // below applies; it throws if two entries share that type. For example, saved type
                // 4 picks the entry whose Type is 4.
                currentOrder = SelectSkillTypeConf.SelectList.Where((SelectSetting setting) => setting.Type == filter.filterSetting.SavedNormalSkillType).SingleOrDefault();
            }
            if (currentOrder == null)
            {
                // Takes the first entry, which throws if the master list is empty.
                currentOrder = SelectSkillTypeConf.SelectList[0];
            }
            CreateSelectTypeDialog("[#FFFFFF]" + TermDefinition.Instance.FilterSelectNormalSkillDialogTitle, SelectSkillTypeConf.SelectList);
        });

        SelectAssistAbilityTypeConf = new SelectAssistAbilityTypeConfig();
        SelectAssistAbilityTypeConf.SelectList = new List<SelectSetting>();

        CardAssistAbilityFilterTypeList = GameModel.Current.Master.CardAssistAbilityFilterTypes;
        // Same mapping as the normal-skill list, built from the assist-ability master rows.
        foreach (CardAssistAbilityFilterTypeMaster cardAssistAbilityFilterTypeMst in CardAssistAbilityFilterTypeList)
        {
            SelectSetting setting = new SelectSetting();
            setting.Type = cardAssistAbilityFilterTypeMst.AssistAbilityFilterTypeId;
            setting.Name = "[#24162A]" + cardAssistAbilityFilterTypeMst.AssistAbilityFilterTypeName;
            SelectSetting s = setting;

            SelectAssistAbilityTypeConf.SelectList.Add(s);
        }

        TypeUIButtonList[1].SetInputDelegate(delegate(ref POINTER_INFO ptr)
        {
            if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
            {
                return;
            }
            if (filter.filterSetting.SavedAssistAbilityType != null)
            {
                // Mirrors the normal-skill handler but looks up the saved assist-ability type;
                // currentOrder is shared by both handlers.
                currentOrder = SelectAssistAbilityTypeConf.SelectList.Where((SelectSetting setting) => setting.Type == filter.filterSetting.SavedAssistAbilityType).SingleOrDefault();
            }
            if (currentOrder == null)
            {
                currentOrder = SelectAssistAbilityTypeConf.SelectList[0];
            }
            CreateSelectTypeDialog("[#FFFFFF]" + TermDefinition.Instance.FilterSelectAssistAbilityDialogTitle, SelectAssistAbilityTypeConf.SelectList);
        });

        cardTypeTitle.Text = TermDefinition.Instance.FilterSelectCardTypeText;
        cardTypeTitle.Color = Constants.DefaultFontColor;

        cardTypeSubTitleForNormalCard.Text = TermDefinition.Instance.FilterSelectNormalCardTypeSubText;
        cardTypeSubTitleForNormalCard.Color = Constants.WhiteFontColor;

        cardTypeSubTitleForMaterialCard.Text = TermDefinition.Instance.FilterSelectMaterialCardTypeSubText;
        cardTypeSubTitleForMaterialCard.Color = Constants.WhiteFontColor;

        cardTypeSubTitleForVillagerSkillCard.Text = TermDefinition.Instance.FilterSelectVillageSkillCardTypeSubText;
        cardTypeSubTitleForVillagerSkillCard.Color = Constants.WhiteFontColor;

        // Card-type buttons also show ON or OFF text, which SetFilterSettingButtons applies only
        // for the CardType group.
        SetFilterSettingButtons(filter.filterSetting, filter.filterSetting.SavedCardTypeList, cardTypeButtonList, CardListView.CardFilterType.CardType);
    }

    /// <summary>
    /// Wraps one FilterSetting that is initialized on construction, so the dialog has its own
    /// setting object before deck values are copied in.
    /// </summary>
    public class CardFilter
    {
        public CardListView.FilterSetting filterSetting;

        public CardFilter()
        {
            filterSetting = new CardListView.FilterSetting();

            InitFilterSetting();
        }

        private void InitFilterSetting()
        {
            filterSetting.Initialize();
        }
    }

    /// <summary>
    /// A button counts as on when savedButtonList contains that button object. On buttons start
    /// full white and off buttons half-brightness grey. Each tap handler adds or removes the tapped
    /// button and recolors it. The handler captures savedButtonList, so taps change the very list
    /// held by filter.filterSetting.
    /// </summary>
    private void SetFilterSettingButtons(CardListView.FilterSetting filterSetting, List<UIButton> savedButtonList, List<UIButton> inDialogButtonList, CardListView.CardFilterType type)
    {
        for (int i = 0; i < inDialogButtonList.Count; i++)
        {
            if (savedButtonList.Contains(inDialogButtonList[i]))
            {
                inDialogButtonList[i].Color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
                if (type == CardListView.CardFilterType.CardType)
                {
                    inDialogButtonList[i].Text = TermDefinition.Instance.ON;
                }
            }
            else
            {
                inDialogButtonList[i].Color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
                if (type == CardListView.CardFilterType.CardType)
                {
                    inDialogButtonList[i].Text = TermDefinition.Instance.OFF;
                }
            }
            inDialogButtonList[i].SetInputDelegate(delegate(ref POINTER_INFO ptr)
            {
                if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
                {
                    // The button is taken from the event, not the loop index, so the handler acts
                    // on whichever button raised it.
                    UIButton obj = ptr.targetObj.gameObject.GetComponent<UIButton>();
                    if (savedButtonList.Contains(obj))
                    {
                        savedButtonList.Remove(obj);
                        obj.Color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
                        if (type == CardListView.CardFilterType.CardType)
                        {
                            obj.Text = TermDefinition.Instance.OFF;
                        }
                    }
                    else
                    {
                        savedButtonList.Add(obj);
                        obj.Color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
                        if (type == CardListView.CardFilterType.CardType)
                        {
                            obj.Text = TermDefinition.Instance.ON;
                        }
                    }
                }
            });
        }
    }

    /// <summary>
    /// Shows the name of the entry with the given type. First throws if no entry matches, so the
    /// type must exist in the current SelectList.
    /// </summary>
    private void SetFilterSettingNormalSkillTypeText(CardListView.FilterSetting filterSetting, int type)
    {
        SelectSetting setting = SelectSkillTypeConf.SelectList.Where(s => s.Type == type).First();
        selectTypeNameText.Text = setting.Name;
    }

    private void SetFilterSettingAssistAbilityTypeText(CardListView.FilterSetting filterSetting, int type)
    {
        SelectSetting setting = SelectAssistAbilityTypeConf.SelectList.Where((SelectSetting s) => s.Type == type).First();
        selectTypeNameText.Text = setting.Name;
    }

    private void OnTapAcceptButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Copies the edited settings into the deck filter before running the caller's
            // callback, so that callback runs against the new filter.
            filter.filterSetting.CopyListsTo(cardListView.filterSettingInDeck);
            CommonDialogWindow.ButtonStruct dt = (CommonDialogWindow.ButtonStruct)ptr.targetObj.gameObject.GetComponent<UIButton>().data;
            dt.Func(dt.Data);
        }
    }

    private void OnTapClearButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Changes no filter state itself; it only runs the callback stored on the clear
            // button.
            CommonDialogWindow.ButtonStruct dt = (CommonDialogWindow.ButtonStruct)ptr.targetObj.gameObject.GetComponent<UIButton>().data;
            dt.Func(dt.Data);
        }
    }

    /// <summary>
    /// Fills the panel before revealing it, so it opens with the given list and currentOrder
    /// preselected.
    /// </summary>
    public void CreateSelectTypeDialog(string dialogTitle, List<SelectSetting> typeList)
    {
        CreateSelectTypePanel(dialogTitle, typeList);
        selectTypeDialogPanel.Reveal();
    }

    private void CreateSelectTypePanel(string panelTitle, List<SelectSetting> typeList)
    {
        // The accept callback receives the chosen row as a string index into typeList. For
        // example, "2" saves typeList[2].Type. A string that fails to parse saves nothing, and the
        // panel closes either way.
        selectTypeDialogPanel.GetComponent<SelectTypeDialogWindow>().SetDialogData(
            panelTitle,
            typeList,
            currentOrder,
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.FilterOrderAcceptButtonText, delegate(string f)
            {
                int found = 0;
                if (Int32.TryParse(f, out found))
                {
                    // An index outside typeList throws here, before the panel is closed.
                    int type = typeList[found].Type;
                    // Chooses the path by comparing panelTitle with the normal-skill title built
                    // the same way; any other title counts as assist ability. Saving one type does
                    // not clear the other.
                    if (panelTitle.Equals("[#FFFFFF]" + TermDefinition.Instance.FilterSelectNormalSkillDialogTitle))
                    {
                        SetFilterSettingNormalSkillTypeText(filter.filterSetting, type);
                        filter.filterSetting.SavedNormalSkillType = type;
                    }
                    else
                    {
                        SetFilterSettingAssistAbilityTypeText(filter.filterSetting, type);
                        filter.filterSetting.SavedAssistAbilityType = type;
                    }
                }
                CloseSelectTypeDialog();
            }, null),
            new Action(CloseSelectTypeDialog)
        );
    }

    private void CloseSelectTypeDialog()
    {
        selectTypeDialogPanel.Hide();
    }
}
