/*
 * Lets the player browse formations from master data, preview one in a detail table and confirm it
 * through a dialog that hands the choice to a caller-supplied callback. Initialize must run first:
 * it fills the scroll list, stores the formation list the selection setter searches, and creates
 * the description dialog. BringIn then selects a formation and shows the view. List taps change
 * the selection, and confirm passes it on. A PlayerPrefs flag makes the guide dialog open on its
 * own only the first time the view is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class FormationEffectSelectView : MonoBehaviour
{
    [SerializeField]
    private EZGUI.UIButton closeButton;
    [SerializeField]
    private EZGUI.UIButton confirmButton;
    [SerializeField]
    private EZGUI.UIPanelManager panelManager;
    [SerializeField]
    private CommonUIScrollList scrollList;
    [SerializeField]
    private GameObject listItemPrefab;
    [SerializeField]
    private EZGUI.SpriteText panelTitleLabel;
    [SerializeField]
    private EZGUI.SpriteText backButtonLabel;
    [SerializeField]
    private EZGUI.SpriteText formationListLabel;
    [SerializeField]
    private EZGUI.SpriteText effectDetailLabel;
    [SerializeField]
    private FormationEffectDetailTable formationEffectDetailTable;
    [SerializeField]
    private EZGUI.UIButton helpButton;
    [SerializeField]
    private GameObject formationEffectDescriptionViewPrefab;

    private FormationEffectDescriptionView formationEffectDescriptionView;
    private FormationMaster currentFormation;
    private Action<FormationMaster> onConfirmDelegate;
    private List<FormationMaster> formations;

    /// <summary>
    /// A missing key is first written as true, so the first read on a fresh install returns true.
    /// Later reads return whatever was last stored.
    /// </summary>
    private bool IsFirstFormationEffectDescriptionDialog
    {
        get
        {
            if (!PlayerPrefs.HasKey("IsFirstFormationEffectDescriptionDialog"))
            {
                IsFirstFormationEffectDescriptionDialog = true;
            }

            return PlayerPrefs.GetInt("IsFirstFormationEffectDescriptionDialog") == 1;
        }

        set
        {
            PlayerPrefs.SetInt("IsFirstFormationEffectDescriptionDialog", value ? 1 : 0);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// The setter keeps the scroll position, radio button and detail table in step with the stored
    /// formation. It relies on the scroll list holding one item per formation in the same order as
    /// the formations list.
    /// </summary>
    private FormationMaster CurrentFormation
    {
        get
        {
            return currentFormation;
        }

        set
        {
            currentFormation = value;

            // The match is by FormationId, not by reference. If formations has ids 5, 7 and 9 and
            // the value has id 8, FindIndex gives -1, so the first formation (id 5) at index 0 is
            // selected instead.
            int index = formations.FindIndex(f => f.FormationId == currentFormation.FormationId);
            if (index == -1)
            {
                currentFormation = formations.First();
                index = 0;
            }

            scrollList.ScrollToItem(index, 0f);
            scrollList.GetItem(index).gameObject.GetComponent<FormationEffectListItem>().RadioButton.Value = true;

            formationEffectDetailTable.SetFormation(currentFormation);
        }
    }

    /// <summary>
    /// The panel manager passed in replaces the one assigned in the inspector. The confirm delegate
    /// is called later with the formation chosen at confirm time.
    /// </summary>
    public void Initialize(EZGUI.UIPanelManager panelManager, Action<FormationMaster> onConfirmDelegate)
    {
        // テキスト
        this.panelTitleLabel.Text = TermDefinition.Instance.FormationSelect;
        this.formationListLabel.Text = TermDefinition.Instance.Formation;
        this.effectDetailLabel.Text = TermDefinition.Instance.FormationEffect;
        this.backButtonLabel.Text = TermDefinition.Instance.Confirm;

        // ボタン
        this.closeButton.SetInputDelegate(this.OnClose);
        this.confirmButton.SetInputDelegate(this.OnConfirm);

        // マスタデータ
        this.formations = GameModel.Current.Master.SmallMasters.Data.FormationMaster;

        // コンポーネント
        this.panelManager = panelManager;
        this.onConfirmDelegate = onConfirmDelegate;

        // スクロールリストに陣形を設定する
        foreach (var formation in this.formations)
        {
            // Items are added in master-data order, which gives each scroll index the same
            // position as in formations and lets the CurrentFormation setter address items by
            // index.
            var item = Utility.InstantiateGetComponent<FormationEffectListItem>(null, this.listItemPrefab);
            item.SetData(formation, this.OnFormationListItemSelected);
            var container = item.GetComponent<EZGUI.UIListItemContainer>();
            this.scrollList.AddItem(container);
        }

        // ヘルプボタン
        this.helpButton.SetInputDelegate(this.OnHelpButton);

        // 陣形説明ダイアログのセットアップ
        if (this.formationEffectDescriptionView == null)
        {
            this.formationEffectDescriptionView = Utility.InstantiateGetComponent<FormationEffectDescriptionView>(gameObject, this.formationEffectDescriptionViewPrefab);
            this.formationEffectDescriptionView.transform.parent = this.transform;
            this.formationEffectDescriptionView.transform.localPosition = new Vector3(0, 0, -10);
            // The dialog starts inactive and is activated only through OpenGuide.
            Utility.SetActive(this.formationEffectDescriptionView.gameObject, false);
        }
    }

    public void BringIn(FormationMaster formation)
    {
        CurrentFormation = formation;

        Utility.SetActiveSelf(this.gameObject, true);

        // 一回目の表示時だけ陣形説明ダイアログを開く
        if (IsFirstFormationEffectDescriptionDialog)
        {
            IsFirstFormationEffectDescriptionDialog = false;
            OpenGuide();
        }
    }

    public void Dismiss()
    {
        Utility.SetActiveSelf(this.gameObject, false);
    }

    private void OnFormationListItemSelected(ref EZGUI.POINTER_INFO ptr)
    {
        // Only TAP events change the selection; other pointer events on the list item are ignored.
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            // The formation is read from the tapped control's Data and goes through the setter, so
            // the detail table and radio button follow the tap.
            CurrentFormation = ptr.targetObj.Data as FormationMaster;
        }
    }

    private void OnClose(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            Dismiss();
        }
    }

    private void OnConfirm(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            string message = string.Format(TermDefinition.Instance.FormationConfirmInvokeText, CurrentFormation.FormationName);
            // CurrentFormation is read when the dialog's action runs, not when the dialog is
            // built. The callback fires before the view is dismissed.
            GameModel.Current.ShowConfirmDialog(message, () =>
            {
                this.onConfirmDelegate(CurrentFormation);
                Dismiss();
            });
        }
    }

    private void OnHelpButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            OpenGuide();
        }
    }

    private void OpenGuide()
    {
        // The dialog object is activated before Open is called on it.
        Utility.SetActive(this.formationEffectDescriptionView.gameObject, true);
        this.formationEffectDescriptionView.Open("formationguide");
    }
}
