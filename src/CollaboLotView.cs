/*
 * Opens, closes and initializes the CP lot panel, the point lot panel and the point display
 * together, and passes lot-info updates on to them. Start hands the current GameModel to SetGame;
 * the SubscribeModel and UnsubscribeModel overrides attach and detach the LotInfoUpdated handler.
 * Updates apply only while Active is true and CollaboLotInfo exists. Open pushes the current info
 * at once, so the panels are filled without waiting for an event.
 */
using UnityEngine;
using EZGUI;
using Solleren.TSS.API;
using Solleren.TSS;
using Solleren.TSS.RPC;
using LotKind = Solleren.TSS.RPC.LotKind;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;

public class CollaboLotView : GameEventDrivenBehavior
{
    [SerializeField]
    private CollaboCpLotView cpLotView;
    [SerializeField]
    private CollaboPointLotView pointLotView;
    [SerializeField]
    private CollaboLotPointView pointView;

    public bool IsInitialized { get; private set; }

    /// <summary>
    /// Set by Open and cleared by Close; LotInfoUpdate ignores events while it is false.
    /// </summary>
    public bool Active { get; private set; }

    void Awake()
    {
        this.IsInitialized = false;
    }

    void Start()
    {
        this.SetGame(Solleren.TSS.Models.GameModel.Current);
    }

    protected override void SubscribeModel(Solleren.TSS.Models.GameModel.ChildModels model)
    {
        GameModel.Current.Lot.LotInfoUpdated += this.LotInfoUpdate;
    }

    protected override void UnsubscribeModel(Solleren.TSS.Models.GameModel.ChildModels model)
    {
        GameModel.Current.Lot.LotInfoUpdated -= this.LotInfoUpdate;
    }

    public void Initialize(LotController lotController)
    {
        this.IsInitialized = true;
        this.cpLotView.Initialize(lotController);
        this.pointLotView.Initialize(lotController);
        this.pointView.Initialize();
    }

    public void Open()
    {
        this.Active = true;
        Utility.SetActive(this.gameObject, true);
        this.cpLotView.Open();
        this.pointLotView.Open();
        this.pointView.Open();

        LotInfoUpdate(GameModel.Current.Lot.LotInfo);
    }

    public void Close()
    {
        this.Active = false;
        Utility.SetActive(this.gameObject, false);
        this.cpLotView.Close();
        this.pointLotView.Close();
        this.pointView.Close();
    }

    private void LotInfoUpdate(LotInfo info)
    {
        // Checks CollaboLotInfo on the event's info, but passes data read from the current model
        // to the child views.
        if (info.CollaboLotInfo != null && this.Active)
        {
            this.cpLotView.SetParams(GameModel.Current.Lot.LotInfo.CollaboLotInfo);
            this.pointLotView.SetParams(GameModel.Current.Lot.LotInfo.CollaboLotInfo);
            this.pointView.SetParams(GameModel.Current.User.UserPoint);
        }
    }
}
