/*
 * Keeps the list of card IDs to carry into an event world, and syncs that list with the server.
 * Init resets the slot limit and both flags, then invalidates the player's card set. The fill
 * methods replace CardIdList with either every owned card or the strongest cards up to the slot
 * limit, and set the matching flag. The fetch call loads IDs from the API and drops any ID without
 * master data. It then publishes the same list object as InitialCardIdList. The register call
 * sends the current CardIdList and needs that list to be non-null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;
using Solleren.IteratorTasks;

public class EventWorldTakeOverModel : Solleren.TSS.Models.ModelBase
{
    /// <summary>
    /// Copied into TakeOverSlotMax by Init; before Init runs TakeOverSlotMax is 0, so the
    /// strongest-cards fill would keep no cards.
    /// </summary>
    private readonly int DefaultSlotCount = 40;

    public EventWorldTakeOverModel(Solleren.TSS.Models.GameModel game) : base(game)
    {
    }


    public List<int> InitialCardIdList { get; set; }


    public List<int> CardIdList { get; set; }


    public bool WillTakeOverAllCards { get; set; }


    public bool WillTakeOverMaximalCards { get; set; }
    
    
    public int TakeOverSlotMax { get; private set; }


    public void Init()
    {
        this.TakeOverSlotMax = this.DefaultSlotCount;
        this.WillTakeOverAllCards = false;
        this.WillTakeOverMaximalCards = false;

        Solleren.TSS.Models.GameModel.Current.Card.Cards.Invalidate();
    }


    public void ClearAllCardsInTakeOverSlots()
    {
        CardIdList = new List<int>();
    }


    public void SetAllCardsIntoTakeOverSlots()
    {
        // 全取得。
        CardIdList = Solleren.TSS.Models.GameModel.Current.Card.Cards.Select(x => x.CardId).ToList();
        WillTakeOverAllCards = true;
    }


    /// <summary>
    /// Sort comparison giving descending combat power: with a=100 and b=250 it returns 150, which
    /// is positive, so b sorts ahead of a.
    /// </summary>
    private static int CompareCardsByCombatPower(KeyValuePair<int, int> a, KeyValuePair<int, int> b)
    {
        // 大きい方を前とする．
        return b.Value - a.Value;
    }


    /// <summary>
    /// Pairs each card ID with GetCombatPower(false), sorts highest first and keeps at most
    /// TakeOverSlotMax IDs; with 50 cards and a limit of 40, the top 40 stay. List.Sort is not
    /// stable, so cards tied at the cut may land either side.
    /// </summary>
    public void SetMaximalCardsIntoTakeOverSlots()
    {
        // カードIDと戦闘力を取得する．
        var cardList = Solleren.TSS.Models.GameModel.Current.Card.Cards.Select(x => new KeyValuePair<int, int>(x.CardId, x.GetCombatPower(false))).ToList<KeyValuePair<int, int>>();

        // 戦闘力只の大きい順に並び変える．
        cardList.Sort(new System.Comparison<KeyValuePair<int, int>>(CompareCardsByCombatPower));
        
        // 上から，スロットの数だけ抽出してスロットに格納
        this.CardIdList = cardList.Select(x => x.Key).Take(this.TakeOverSlotMax).ToList<int>();

        WillTakeOverMaximalCards = true;
    }


    /// <summary>
    /// RemoveAll predicate: true when the card set returns no card-and-master entry for the ID.
    /// </summary>
    private static bool CardNotFoundInMaster(int cardId)
    {
        var cardMasterData = Solleren.TSS.Models.GameModel.Current.Card.Cards.GetCardAndMaster(cardId);
        return cardMasterData == null;
    }


    /// <summary>
    /// デッキ編成に出てくる「前回持ってきたカード」用の擬似カードデータを作る
    /// </summary>
    public void SetDummyInitialCardIdList()
    {
        // Makes sure a list exists, because validation calls RemoveAll on CardIdList.
        if (CardIdList == null)
        {
            CardIdList = new List<int>();
        }
        ValidateInitialCardIdList();
    }


    private void ValidateInitialCardIdList()
    {
        // カードマスターのデータが無い物は除去する．
        CardIdList.RemoveAll(CardNotFoundInMaster);
        
        // After this both properties point to one list, so changes to its contents show in both
        // until a fill method assigns a new CardIdList.
        InitialCardIdList = CardIdList;
    }


    /// <summary>
    /// 持ち込むカードが選定されたカードかどうか
    /// </summary>
    public bool IsEventWorldTakeOverCard(int cardId)
    {
        // CardIdList is still null until a fill, a fetch or SetDummyInitialCardIdList has run.
        if (CardIdList == null)
        {
            return false;
        }
        return CardIdList.Contains(cardId);
    }
    

    /// <summary>
    /// タブ更新(APIでカードIDリストを取得する)
    /// </summary>
    public Task CallGetEventWorldTakeOverCards(Action CompleteFunc)
    {
        UnityEngine.Debug.Log("### CallGetEventWorldTakeOverCards()");

        Task<GetEventWorldTakeOverCardsResponse> task = this.Game.Api.GetEventWorldTakeOverCardsAsync().OnComplete(t => {
            UnityEngine.Debug.Log("### GetEventWorldTakeOverCardsAsync().OnComplete");

            // ここでいきなりレスポンスを shallow copy するとやられます．
            // なので複製しない．
            if (t.Error == null)
            {
                // The response's nullable IDs are unwrapped with Value, so a null entry would
                // throw here.
                this.CardIdList = t.Result.CardIds.ConvertAll(x => x.Value);
            }
            else
            {
                // A failed call leaves an empty list, so callers see no chosen cards rather than
                // stale ones.
                this.CardIdList = new List<int>();
            }

            // カードマスターのデータが無い物は除去する．
            ValidateInitialCardIdList();

            if (CompleteFunc != null)
            {
                CompleteFunc();
            }
        });

        return task;
    }

    
    /// <summary>
    /// 持ち込むカード情報を登録する.
    /// </summary>
    public Task CallRegisterEventWorldTakeOverCards(Action CompleteFunc)
    {
        // 前回持ち込んだカードIDの一覧
        List<int?> takeOverList = this.CardIdList.ConvertAll(i => (int?)i);

        // 前回持ち込んだカードIDの一覧を，APIで登録を実行
        Task<RegisterEventWorldTakeOverCardsResponse> task = 
            this.Game.Api.RegisterEventWorldTakeOverCardsAsync(takeOverList).OnComplete( t => {
                // t.Error is not checked, so CompleteFunc runs after both success and failure.
                if (CompleteFunc != null)
                {
                    CompleteFunc();
                }
            }
        );

        return task;
    }
}
