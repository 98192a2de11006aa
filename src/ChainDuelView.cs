/*
 * The top chain duel screen. It initializes and fills the info view and the entry unit view, sends
 * the duel button to the duel scene, and on request shows a history panel that is created on first
 * use and then reused.
 */
using EZGUI;
using UnityEngine;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;

public class ChainDuelView : MonoBehaviour
{
    [SerializeField]
    private ChainDuelInfoView ChainDuelInfoView;

    [SerializeField]
    private ChainDuelEntryUnitView ChainDuelEntryUnitView;

    [SerializeField]
    private UIButton duelButton;

    DuelReportPanelView duelReportPanel;

    [SerializeField]
    GameObject duelReportPanelPrefab;

    public void Initialize(ChainDuelController controller, CardModel cardModel)
    {
        this.ChainDuelInfoView.Initialize();
        this.ChainDuelEntryUnitView.Initialize(controller, cardModel);
        duelButton.Text = TermDefinition.Instance.Duel;
        duelButton.SetInputDelegate(OnDuelButton);
    }

    public void SetParams(ChainDuel chainDuelModel)
    {
        this.ChainDuelInfoView.SetParams(chainDuelModel);
        this.ChainDuelEntryUnitView.SetParams(chainDuelModel);
    }

    /// <summary>
    /// 連戦履歴を表示
    /// </summary>
    public void ShowDuelReportPanel()
    {
        // The panel is instantiated under this object only once. It is placed at z -400 and
        // dismissed straight away, before the report is shown.
        if(duelReportPanel == null)
        {
            duelReportPanel = Utility.Instantiate(gameObject, duelReportPanelPrefab).GetComponent<DuelReportPanelView>();
            duelReportPanel.transform.localPosition = new Vector3(0f, 0f, -400f);
            var panel = duelReportPanel.GetComponent<UIPanel>();
            panel.Dismiss();
        }
        duelReportPanel.ShowReport(null);

    }

    /// <summary>
    /// 連戦エントリーカードリストを再描画
    /// </summary>
    public void UpdateEntryUnit()
    {
        // Reads the current chain duel from the game model rather than taking it as an argument,
        // so the redraw reflects the latest state, for example after an order change.
        var chainDuel = GameModel.Current.Duel.ChainDuel;
        this.ChainDuelEntryUnitView.SetParams(chainDuel);
    }

    void OnDuelButton(ref POINTER_INFO ptr)
    {
        if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.SceneChanger.Change("Duel");
        }
    }
}
