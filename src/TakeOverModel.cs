/*
 * Holds take-over state: the world list fetched from the server, the selected main world, the card
 * choices per sub-world, and cached sub-world card lists. GetTakingWorld fills the list. Setting
 * SelectedWorldId puts a cursor on the first eligible sub-world, and ForwardSubWorld, BackSubWorld
 * and IsNextSubWorld walk it. A sub-world is eligible when it is registered and is not the
 * selected world; in advanced mode it must also be flagged IsTakeOverAdvancedWorld.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.IteratorTasks;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;

public class TakeOverModel : ModelBase
{
    /// <summary>
    /// Combat-power threshold above which GetImportantCardsMessage warns about a card; it is also
    /// formatted into the warning text.
    /// </summary>
    private const int HighCombatPower = 10000;

	public TakeOverModel(GameModel game) : base(game)
	{

	}

    public bool IsAdvancedWorld { get; set; }
    public bool NextRegistrationMode { get; set; }

    private int selectedWorldId;
	public int SelectedWorldId
	{
		get
		{
			return selectedWorldId;
		}
		// Setting the id clears subWorldCards and repositions the cursor using the current
		// IsAdvancedWorld. Set the mode first and the card choices afterwards. Init writes the
		// field directly and skips this.
		set
		{
			selectedWorldId = value;
			InitSubWorldIndex();
		}
	}

	
	private List<TakingOverWorldInfo> takingOverWorldInfo = new List<TakingOverWorldInfo>();
	public List<TakingOverWorldInfo> TakingOverWorldInfo
	{
		get { return takingOverWorldInfo; }
	}

	private List<TakingOverSubWorldCards> subWorldCards = new List<TakingOverSubWorldCards>();
	public List<TakingOverSubWorldCards> SubWorldCards
	{
		get { return subWorldCards; }
	}
	
	private Dictionary<int, List<CardCharacter>> subWorldCardCharacterCache = new Dictionary<int, List<CardCharacter>>();
	public Dictionary<int, List<CardCharacter>> SubWorldCardCharacterCache
	{
		get { return subWorldCardCharacterCache; }
	}

	public int TotalFreeCP 
	{
		get
		{
            if (IsAdvancedWorld)
            {
                // Example: two registered worlds with CP 100 and 50, where the 50 one is neither
                // advanced nor selected, give 150 in normal mode and 100 in advanced mode.
                return takingOverWorldInfo.Where(w => w.RegistFlg && (w.IsTakeOverAdvancedWorld || w.WorldId == SelectedWorldId)).Sum(w => w.Cp);
            }
            return takingOverWorldInfo.Where(w => w.RegistFlg).Sum(w => w.Cp);
        }
    }

    public List<TakingOverWorldItem> TotalTakingOverItems
    {
        get
        {
            List<TakingOverWorldInfo> worldInfoList = null;
            if (IsAdvancedWorld)
            {
                worldInfoList = takingOverWorldInfo.Where(w => w.RegistFlg && (w.IsTakeOverAdvancedWorld || w.WorldId == SelectedWorldId)).ToList();
            }
            else
            {
                worldInfoList = takingOverWorldInfo.Where(w => w.RegistFlg).ToList();
            }

            if (worldInfoList == null)
            {
                CustomDebug.Log("worldInfoList is null.");
                return null;
            }

            // Items are merged by name across the chosen worlds, so 3 potions and 2 potions give
            // one entry of 5. Each first entry is a new object, so the summing leaves the worlds'
            // own items unchanged.
            Dictionary<string, TakingOverWorldItem> itemDictionary = new Dictionary<string, TakingOverWorldItem>();
            foreach (TakingOverWorldInfo worldInfo in worldInfoList)
            {
                if (worldInfo.TakingOverItems == null) continue;

                foreach (TakingOverWorldItem item in worldInfo.TakingOverItems)
                {
                    if (itemDictionary.ContainsKey(item.ItemName))
                    {
                        itemDictionary[item.ItemName].ItemCount += item.ItemCount;
                    }
                    else
                    {
                        itemDictionary.Add(item.ItemName, new TakingOverWorldItem(item.ItemName, item.ItemCount));
                    }
                }
            }

            // Returns null rather than an empty list when no chosen world has items.
            if (itemDictionary.Count == 0) return null;

            return itemDictionary.Values.ToList();
        }
    }

    public int TakingOverCardNum { get; private set; }

	CardModel Card { get { return Game.Card; } }
	public bool IsPlayTakeOverWorldSingle()
	{
        // Counts registered worlds without regard to IsAdvancedWorld.
        int takingOverWorldNum = takingOverWorldInfo.Count(x => x.RegistFlg);

        return (takingOverWorldNum == 1);
    }

    public TakingOverWorldInfo GetTakingOverWorldInfo(int worldId)
    {
        return takingOverWorldInfo.Find(x => x.WorldId == worldId);
    }

	public Task<GetTakingOverWorldResponse> GetTakingWorld(String loginToken, int worldId)
	{
		Task<GetTakingOverWorldResponse> task = null;
		task = Game.Api.GetTakingOverWorldAsync(loginToken, worldId)
			.OnComplete(t =>
		 	{
			 	// On success, the list is replaced outright. On error, the previous list and card
			 	// count stay.
			 	if(!t.HasError)
			 	{
			 		takingOverWorldInfo = t.Result.TakingOverWorld;
                    TakingOverCardNum = t.Result.TakingOverCardNum;
                }
		 	});
        // The cursor goes to 0 immediately, not to the first eligible sub-world; setting
        // SelectedWorldId after the load positions it.
        _subWorldIndex = 0;
		Game.StartTask(task);
		return task;
	}

	/// <summary>
	/// Leaves the cursor, NextRegistrationMode and SubWorldCardCharacterCache unchanged.
	/// </summary>
	public void Init()
	{
		IsAdvancedWorld = false;
		selectedWorldId = 0;
		takingOverWorldInfo.Clear();
        TakingOverCardNum = 0;
		subWorldCards.Clear();
	}
	
	/// <summary>
	/// Replaces any earlier choice for the same world id, so entries added here stay one per
	/// sub-world.
	/// </summary>
	public void SetSubWorldCards(int subWorldId, List<int> cardIds)
	{
		TakingOverSubWorldCards delItem = SubWorldCards.Find(x => x.WorldId == subWorldId);
		if(delItem != null)
		{
			SubWorldCards.Remove(delItem);
		}
		SubWorldCards.Add(new TakingOverSubWorldCards(subWorldId, cardIds));
	}
		
	public List<int> GetSubWorldCardIds(int subWorldId)
	{
		TakingOverSubWorldCards targetItem = SubWorldCards.Find(x => x.WorldId == subWorldId);
		if(targetItem != null)
		{
			return targetItem.CardId;
		}
		else
		{
			return null;
		}
	}
	
	private int _subWorldIndex = 0;

    /// <summary>
    /// Scans from 0 to the first eligible world. If none exists, the cursor stops at Count, and
    /// GetSubWorld then returns null.
    /// </summary>
    private void InitSubWorldIndex()
    {
        subWorldCards.Clear();
        _subWorldIndex = 0;

        while (_subWorldIndex < takingOverWorldInfo.Count)
        {
            TakingOverWorldInfo worldInfo = TakingOverWorldInfo[_subWorldIndex];
            if (IsAdvancedWorld)
            {
                if (worldInfo.WorldId != SelectedWorldId
                    && worldInfo.RegistFlg
                    && worldInfo.IsTakeOverAdvancedWorld)
                {
                    break;
                }
            }
            else
            {
                if (worldInfo.WorldId != SelectedWorldId
                    && worldInfo.RegistFlg)
                {
                    break;
                }
            }
            _subWorldIndex++;
        }
    }

	public TakingOverWorldInfo GetSubWorld()
	{
        try
		{
			// An out-of-range cursor, such as -1 or Count, throws here and yields null. This check
			// ignores the advanced flag.
			TakingOverWorldInfo worldInfo = TakingOverWorldInfo[_subWorldIndex];			
			if(worldInfo.WorldId != SelectedWorldId  
				&& worldInfo.RegistFlg)
			{
				return worldInfo;
			}
		}
		catch
		{
			return null;
		}
		return null;
	}

	public bool ExistTakeOverWorld(int worldId)
	{
		if( takingOverWorldInfo.Find(t => t.WorldId == worldId) == null)
		{
			return false;
		}
		
		return true;
	}
	
	public bool IsNextSubWorld()
	{
        // Steps a copy of the cursor with the same rules as ForwardSubWorld, reporting whether a
        // forward step would succeed without moving.
        int index = _subWorldIndex;
        while (true)
        {
            index++;
            if (takingOverWorldInfo.Count <= index)
            {
                return false;
            }
            if (IsAdvancedWorld)
            {
                if (!takingOverWorldInfo[index].IsTakeOverAdvancedWorld || 
                    !takingOverWorldInfo[index].RegistFlg || 
                     takingOverWorldInfo[index].WorldId == SelectedWorldId)
                {
                    continue;
                }
                else
                {
                    break;
                }
            }
            else
            {
                if (takingOverWorldInfo[index].RegistFlg &&
                    takingOverWorldInfo[index].WorldId != SelectedWorldId)
                {
                    break;
                }
            }
        }
        return true;
    }
	
	public bool ForwardSubWorld()
	{
        while (true)
        {
            _subWorldIndex++;
            // On false, the cursor is left at Count, so a later BackSubWorld still reaches the
            // last eligible world.
            if (takingOverWorldInfo.Count <= _subWorldIndex)
            {
                return false;
            }
            if (IsAdvancedWorld)
            {
                if (!takingOverWorldInfo[_subWorldIndex].IsTakeOverAdvancedWorld ||
                    !takingOverWorldInfo[_subWorldIndex].RegistFlg ||
                     takingOverWorldInfo[_subWorldIndex].WorldId == SelectedWorldId)
                {
                    continue;
                }
                else
                {
                    break;
                }
            }
            else
            {
                if (takingOverWorldInfo[_subWorldIndex].RegistFlg &&
                    takingOverWorldInfo[_subWorldIndex].WorldId != SelectedWorldId)
                {
                    break;
                }
            }
        }
        return true;
	}

	public bool BackSubWorld()
	{
        while (true)
        {
            _subWorldIndex--;
            // On false, the cursor is left at -1, so GetSubWorld returns null and ForwardSubWorld
            // restarts at index 0.
            if (0 > _subWorldIndex)
            {
                return false;
            }
            if (IsAdvancedWorld)
            {
                if (!takingOverWorldInfo[_subWorldIndex].IsTakeOverAdvancedWorld ||
                    !takingOverWorldInfo[_subWorldIndex].RegistFlg ||
                     takingOverWorldInfo[_subWorldIndex].WorldId == SelectedWorldId)
                {
                    continue;
                }
                else
                {
                    break;
                }
            }
            else
            {
                if (takingOverWorldInfo[_subWorldIndex].RegistFlg &&
                    takingOverWorldInfo[_subWorldIndex].WorldId != SelectedWorldId)
                {
                    break;
                }
            }
        }
        return true;
	}
	
	public Task<GetSubWorldCardCharacterResponse> GetSubWorldCardCharacter(String loginToken, int subWorldId, Action<List<CardCharacter>> CompleteFunc)
	{
		Task<GetSubWorldCardCharacterResponse> task = null;
		// The request is only built here. It starts below on a cache miss, and its first
		// successful result per sub-world is cached. Failure skips CompleteFunc, but the indicator
		// always ends.
		task = Game.Api.GetSubWorldCardCharacterAsync(loginToken, subWorldId).OnComplete(t =>
		{
			if(t.Error == null)
			{
				if (!SubWorldCardCharacterCache.Keys.Any(x => x == subWorldId))
				{
					SubWorldCardCharacterCache.Add(subWorldId, t.Result.Card);
				}

				Game.Card.Cards.Init(t.Result.Card);
				CompleteFunc(t.Result.Card);
			}
			GameModel.Current.IndicatorController.EndIndicator();
		});
		
		List<CardCharacter> value = null;
		bool isFind = SubWorldCardCharacterCache.TryGetValue(subWorldId, out value);
		// A cached list is applied synchronously, and the returned task is then never started. On
		// both paths, Game.Card.Cards is set before CompleteFunc runs.
		if(isFind)
		{
			Game.Card.Cards.Init(value);
			CompleteFunc(value);
		}
		else
		{
			GameModel.Current.IndicatorController.BeginIndicator();
			Game.StartTask(task);
		}
		return task;

	}
	/// <summary>
	/// Looks at the sub-world cards whose ids are not in cardIds. It adds the SR text if
	/// CheckRarity finds SuperRare among them, and adds the combat-power text at most once, joined
	/// with And. A non-empty message ends with Of and Card; otherwise it stays empty.
	/// </summary>
	public string GetImportantCardsMessage(IEnumerable<int> cardIds, List<CardCharacter> subWorldCardCharacter)
    {
        string message = string.Empty;

        List<int> existCardIds = new List<int>();
        foreach (CardCharacter card in subWorldCardCharacter)
        {
            if (cardIds.Any(x => x == card.CardId)) continue;

            existCardIds.Add(card.CardId);
        }

        if (Card.CheckRarity(existCardIds, Rarity.SuperRare))
        {
            message += TermDefinition.Instance.TakeOverImportantCardsOfSR;
        }
        foreach (int cardId in existCardIds)
        {
            if (Card.GetCombatPower(cardId, true) > HighCombatPower)
            {
                message += message != string.Empty ? TermDefinition.Instance.And : string.Empty;
                message += string.Format(TermDefinition.Instance.TakeOverImportantCardsOfCombatPower, HighCombatPower);
                break;
            }
        }

        if (message != string.Empty)
        {
            message += TermDefinition.Instance.Of + TermDefinition.Instance.Card;
        }

		return message;
	}

    public void StartTakeOverAdvancedWorld(GameWorld world, bool nextRegistrationMode)
    {
        // Configures GameModel.Current.TakeOver after CreateChildModels rather than this instance,
        // then sets the world and changes scene.
        GameModel.Current.CreateChildModels();
        GameModel.Current.TakeOver.Init();
        GameModel.Current.TakeOver.IsAdvancedWorld = true;
        GameModel.Current.TakeOver.NextRegistrationMode = nextRegistrationMode;
        GameModel.Current.SetWorld(world);
        GameModel.Current.SceneChanger.Change("TakeOverAdvancedWorld");
    }
}
