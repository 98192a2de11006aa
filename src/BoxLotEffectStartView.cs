/// <summary>
/// Drives the box-lot effect view from the game's lot model. Open asks the model for box candidates
/// and hands them to StartEffect. A card tap then reaches OnBoxSelected, which requests the draw
/// and returns the drawn lot type. On an error, the scene is reloaded instead. Closing the view
/// opens the top page through the page opener.
/// </summary>
public class BoxLotEffectStartView
{
    private BoxLotEffectView boxLotEffectView;

    private LotView lotView;

    private BoxLotView.PageOpener pageOpener;

    public void Initialize(BoxLotView.PageOpener opener, BoxLotEffectView boxLotEffectView, LotView lotView)
    {
        pageOpener = opener;
        this.boxLotEffectView = boxLotEffectView;
        this.lotView = lotView;
        // Both delegates are added with +=, so each call to Initialize adds one more handler to
        // the view.
        boxLotEffectView.SetDrawDelegate(OnBoxSelected);
        boxLotEffectView.SetCloseDelegate(OnClose);
    }

    public void Open()
    {
        Solleren.TSS.Models.LotModel lot = Solleren.TSS.Models.GameModel.Current.Lot;
        lot.GetBoxCandidates(boxLotEffectView.StartEffect);
    }

    private void OnBoxSelected(System.Action<int> callback)
    {
        Solleren.TSS.Models.LotModel lot = Solleren.TSS.Models.GameModel.Current.Lot;
        var task = lot.ChangeBoxLot();
        task.OnComplete(delegate(Solleren.IteratorTasks.Task<Solleren.TSS.RPC.DecideBoxLotResponse> t)
        {
            if (t.Error == null)
            {
                callback(t.Result.BoxLotInfo.BoxLot.LotType);
            }
            else
            {
                // On failure the callback is never called, so the result card animation does not
                // start and the reload takes over.
                Solleren.TSS.Models.GameModel.Current.SceneChanger.Reload();
            }
        });
    }

    private void OnClose()
    {
        if (pageOpener != null)
        {
            pageOpener.OpenTop();
        }
    }
}
