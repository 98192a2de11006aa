/*
 * Lineup card list item set up with a card-info callback and new flag.
 */
using System.Collections.Generic;
using System;
using Solleren.TSS.RPC;

public interface ILineupCardListItemView
{
	void Initialize (Action<int,bool,int, List<Skill>> openCardInfo, bool isNew);
    void ShowCardDetailLabel(bool flg);
}
