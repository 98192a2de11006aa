/*
 * Renders the picture box screen: the registered/published counter, the card list, and four
 * filters (rarity, element, cost, collaboration). Initialize must run before SetParams, because it
 * builds the filter objects that SetParams and the label updates read. Each filter button opens
 * one shared sort dialog, and applying a choice there re-runs SetParams to refilter the list. The
 * filters are built by PictureBoxModel factories from label-making callbacks defined here, and
 * their settings are saved only when the screen is closed with the back button.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.RPC;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.IteratorTasks;


public class PictureBoxView : MonoBehaviour
{
    private const string CostFilterKeyName = "";
    private const string ElementFilterKeyName = "";
    private const string RarityFilterKeyName = "";

    #region SerializeFields

    [SerializeField]
    private EZGUI.UIStateToggleBtn checkBox;

    [SerializeField]
    private PictureBoxCardList cardList;

    [SerializeField]
    private GameObject cardDetailInfoPrefab;

    [SerializeField]
    private CommonUIButton closeButton;

    [SerializeField]
    private CommonUIButton rewardButton;

    [SerializeField]
    private CommonUIButton presentButton;

    [SerializeField]
    private EZGUI.UIButton rarityFilterButton;

    [SerializeField]
    private EZGUI.UIButton elementFilterButton;

    [SerializeField]
    private EZGUI.UIButton costFilterButton;

    [SerializeField]
    private EZGUI.UIButton collaboFilterButton;

    [SerializeField]
    private EZGUI.SpriteText rarityText;

    [SerializeField]
    private EZGUI.SpriteText elementText;

    [SerializeField]
    private EZGUI.SpriteText costText;

    [SerializeField]
    private EZGUI.SpriteText collaboText;

    [SerializeField]
    private GameObject sortDialogPrefab;

    [SerializeField]
    private EZGUI.SpriteText registeredCardNumberLabel;

    [SerializeField]
    private EZGUI.SpriteText registeredCardNumber;

    [SerializeField]
    private float sortDialogZOrder = -50f;

    #endregion
    
    #region PrivateFields

    /// <summary>
    /// Created once in Initialize and reused by every filter button. Only its contents change
    /// between filters.
    /// </summary>
    private SortDialogWindow sortDialogWindow;
    
    private CardDetailInfoForNGUI cardDetailInfo;
    
    /// <summary>
    /// Each filter supplies a predicate, its list of choices and the current choice. SetParams
    /// combines all four predicates with AND.
    /// </summary>
    private PictureBoxModel.Filter<Rarity, CardCharacterMaster> rarityFilter;

    private PictureBoxModel.Filter<Element, CardCharacterMaster> elementFilter;
    
    private PictureBoxModel.Filter<int, CardCharacterMaster> costFilter;
    
    private PictureBoxModel.Filter<int, CardCharacterMaster> collaboFilter;

    private PictureBoxModel PictureBoxModel
    {
        get
        {
            return GameModel.Current.PictureBox;
        }
    }

    #endregion

    public void Initialize()
    {
        // OpenCardInfo is passed as the card-tap callback, so tapping a card fills and opens the
        // shared detail panel.
        cardList.Initialize(OpenCardInfo);

        // The thumbnail-hiding check box exists only in debug builds. Its state 0 hides the
        // thumbnails.
        if (Debug.isDebugBuild)
        {
            Utility.SetActive(this.checkBox.gameObject, true);

            checkBox.SetValueChangedDelegate(_ =>
            {
                this.cardList.HideCardTumbnail(checkBox.StateNum == 0);
            });
        }
        else
        {
            Utility.SetActive(this.checkBox.gameObject, false);
        }
        
        // The null checks let Initialize run again without creating a second detail panel or sort
        // dialog.
        if (this.cardDetailInfo == null)
        {
            this.cardDetailInfo = NGUIRoot.InstantiateGetComponent<CardDetailInfoForNGUI>(this.cardDetailInfoPrefab);
            this.cardDetailInfo.Initialize(true, true);
			this.cardDetailInfo.ShowModalScreen (true);
        }

        if (this.sortDialogWindow == null)
        {
            this.sortDialogWindow = this.gameObject.InstantiateGetComponent<SortDialogWindow>(sortDialogPrefab);
            // Only the Z coordinate changes, to sortDialogZOrder (-50 by default), and X and Y
            // stay as instantiated.
            this.sortDialogWindow.transform.localPosition = this.sortDialogWindow.transform.localPosition
                .SetZ(this.sortDialogZOrder);
        }
        // The dialog starts hidden every time Initialize runs, whether it was just created or
        // reused.
        Utility.SetActiveSelf(this.sortDialogWindow.gameObject, false);

        registeredCardNumberLabel.Text = TermDefinition.Instance.PictureBoxRegisteredCardNumberLabel;
        closeButton.Text = TermDefinition.Instance.Back;
        closeButton.SetInputDelegate(this.OnCloseButton);
        rewardButton.Text = TermDefinition.Instance.PictureBoxRewardList;
        rewardButton.SetInputDelegate(this.OnRewardButton);
        presentButton.Text = TermDefinition.Instance.ToPresent;
        presentButton.SetInputDelegate(this.OnPresentButton);

        rarityFilterButton.Text = TermDefinition.Instance.Rarity;
        elementFilterButton.Text = TermDefinition.Instance.ElementLabel;
        costFilterButton.Text = TermDefinition.Instance.Cost;
        collaboFilterButton.Text = TermDefinition.Instance.Collabo;

        rarityFilterButton.SetInputDelegate(this.OnFilterRarityButton);
        elementFilterButton.SetInputDelegate(this.OnFilterElementButton);
        costFilterButton.SetInputDelegate(this.OnFilterCostButton);
        collaboFilterButton.SetInputDelegate(this.OnCollaboCostButton);

        // Builds the label for each rarity choice. Unknown stands for "no filter". A rarity above
        // AROUSAL_BORDER is shown in the arousal format with the base rarity's text; for example,
        // a border of 10 and a rarity of 12 show the arousal form of rarity 2's text.
        this.rarityFilter = PictureBoxModel.MakeRarityFilter(rarity =>
        {
            var setting = new OrderSetting();
            setting.Type = (int) rarity;
            if (rarity == Rarity.Unknown)
            {
                setting.Name = TermDefinition.Instance.PictureBoxNoFilter;
            }
            else
            {
                setting.Name = (int)rarity > Constants.AROUSAL_BORDER
                    ? String.Format(
                        TermDefinition.Instance.RarityArousal,
                        Constants.GetRarityText(TermDefinition.Instance, rarity - Constants.AROUSAL_BORDER))
                    : Constants.GetRarityText(TermDefinition.Instance, rarity);
            }
            return setting;
        });

        // Element labels are the element text followed by the element suffix, and Unknown stands
        // for "no filter".
        this.elementFilter = PictureBoxModel.MakeElementFilter(element =>
        {
            var setting = new OrderSetting();
            setting.Type = (int) element;
            setting.Name = element == Element.Unknown
                ? TermDefinition.Instance.PictureBoxNoFilter
                : Constants.GetElementText(TermDefinition.Instance, element) + TermDefinition.Instance.ElementLabel;
            return setting;
        });
        // Cost -1 is the "no filter" choice, and any other cost is formatted into the cost text.
        this.costFilter = PictureBoxModel.MakeCostFilter(cost =>
        {
            var setting = new OrderSetting();
            setting.Type = cost;
            setting.Name = cost == -1
                ? TermDefinition.Instance.PictureBoxNoFilter
                : string.Format(TermDefinition.Instance.PictureBoxCostFilterText, cost);
            return setting;
        });
        // Collaboration ids -1 and -2 are reserved for "no filter" and "exclude collaborations".
        // Other ids take their name from the collaboration master.
        this.collaboFilter = PictureBoxModel.MakeCollaboFilter(collaboId =>
        {
            var setting = new OrderSetting();
            setting.Type = collaboId;
            setting.Name = collaboId == -1 ? TermDefinition.Instance.PictureBoxNoFilter :
                collaboId == -2 ? TermDefinition.Instance.PictureBoxExcludeCollaboFilter :
                GameModel.Current.Master.SmallMasters.Data.CollaboMaster.Find(m => m.CollaboId == collaboId).CollaboName;
            return setting;
        });

        this.UpdateFilterLabels();
    }

    /// <summary>
    /// Refreshes the counter and the labels first, so they follow a choice just applied in the
    /// dialog. A card passes only if all four predicates accept it.
    /// </summary>
    public void SetParams()
    {
        this.UpdateRegisteredCardNumber();
        this.UpdateFilterLabels();

        var filteredCardSource = PictureBoxModel.PublishedCardCharacterMasters.FindAll(x =>
            this.rarityFilter.Predicate(x) &&
            this.elementFilter.Predicate(x) &&
            this.costFilter.Predicate(x) &&
            this.collaboFilter.Predicate(x));

        var filteredCardNumbers = filteredCardSource.Select(x => x.CardNumber);
        
        // Registered numbers are limited to the filtered cards, and the list receives both sets.
        // The Contains check runs through the lazy Select again for each registered number.
        var castList = PictureBoxModel.RegisteredCardNumbers
            .FindAll(n => filteredCardNumbers.Contains(n));
        
        cardList.SetParams(castList, filteredCardSource);
    }

    public void Open()
    {
        cardList.Open();
    }

    public void Close()
    {
        cardList.Close();
    }

    private void UpdateFilterLabels()
    {
        this.UpdateRarityFilterLabel();
        this.UpdateElementFilterLabel();
        this.UpdateCostFilterLabel();
        this.UpdateCollaboFilterLabel();
    }

    private void UpdateRarityFilterLabel()
    {
        // Each label is the current choice's name after a fixed markup prefix. The other three
        // label methods below work the same way.
        rarityText.Text = "[#24162A]" + rarityFilter.CurrentOrderSetting.Name;
    }

    private void UpdateElementFilterLabel()
    {
        elementText.Text = "[#24162A]" + elementFilter.CurrentOrderSetting.Name;
    }

    private void UpdateCostFilterLabel()
    {
        costText.Text = "[#24162A]" + costFilter.CurrentOrderSetting.Name;
    }

    private void UpdateCollaboFilterLabel()
    {
        collaboText.Text = "[#24162A]" + collaboFilter.CurrentOrderSetting.Name;
    }

    private void UpdateRegisteredCardNumber()
    {
        var pictureBox = PictureBoxModel.PublishedCardCharacterMasters;
        // The count of registered cards ignores the filters. For example, 12 registered cards out
        // of 300 published shows "12 / 300".
        this.registeredCardNumber.Text = String.Format("{0} / {1}", PictureBoxModel.RegisteredCardNumbers.Count,
            pictureBox.Count);
    }

    /// <summary>
    /// Called only from OnCloseButton. Leaving through the present button does not save the filter
    /// choices.
    /// </summary>
    private void SaveFilterSettings()
    {
        rarityFilter.SaveOrderSetting();
        elementFilter.SaveOrderSetting();
        costFilter.SaveOrderSetting();
        collaboFilter.SaveOrderSetting();
    }

    /// <summary>
    /// Matches the card list's callback signature and passes every argument straight to the detail
    /// panel.
    /// </summary>
    private void OpenCardInfo(int cardNumber, bool _isMaximalStatus, int _skillLevel, List<Skill> _skills)
    {
        cardDetailInfo.SetParams(cardNumber, _isMaximalStatus, _skillLevel, _skills);
        cardDetailInfo.Open(null, false);
    }


    /// <summary>
    /// Generic over the filter's key and source types, so one method serves all four filters.
    /// </summary>
    private void ShowFilterDialog<Type, Source>(PictureBoxModel.Filter<Type, Source> filter)
    {
        this.sortDialogWindow.SetDialogData(
            TermDefinition.Instance.FilterDialogText, filter.OrderSettings, filter.CurrentOrderSetting,
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.PictureBoxApplyFilter, _ =>
            {
                int index = 0;
                // The dialog returns the chosen index as a string. If it does not parse, the
                // current choice stays as it was, but the list is still refreshed and the dialog
                // hidden.
                if (int.TryParse(_, out index))
                {
                    filter.CurrentOrderSetting = filter.OrderSettings[index];
                }

                this.SetParams();
                Utility.SetActiveSelf(this.sortDialogWindow.gameObject, false);
            }), () =>
            {
                // Cancelling only hides the dialog and leaves the filter and the list untouched.
                Utility.SetActiveSelf(this.sortDialogWindow.gameObject, false);
            });
    }

    #region Input Events

    /// <summary>
    /// Each input handler acts only on TAP and ignores other pointer events.
    /// </summary>
    private void OnFilterRarityButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            this.ShowFilterDialog(rarityFilter);
        }
    }

    private void OnFilterElementButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            this.ShowFilterDialog(elementFilter);
        }
    }

    private void OnFilterCostButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            this.ShowFilterDialog(costFilter);
        }
    }

    private void OnCollaboCostButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            this.ShowFilterDialog(collaboFilter);
        }
    }

    private void OnRewardButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Opens the reward list web page on the current scene. The web view controller's Close
            // is the page's close callback.
            GameModel.Current.WebView.OpenWebViewOnCurrentScene("/pictorial/reward_list.php", null, null, GameModel.Current.WebViewController.Close);
        }
    }

    private void OnPresentButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.SceneChanger.Change("PresentBox");
        }
    }

    private void OnCloseButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Saves the filters before going back, while the filter objects are still held by this
            // view.
            SaveFilterSettings();
            GameModel.Current.SceneChanger.Back();
        }
    }

    #endregion
}
