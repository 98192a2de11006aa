/*
 * Wraps one LineupCard, exposes it, and forwards the card-tap callback and the isExist flag to it
 * on initialization.
 */
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.RPC;

public class SingleCardItemView : MonoBehaviour
{
    [SerializeField]
    LineupCard card;

    public LineupCard LineupCard
    {
        get
        {
            return card;
        }
    }

    public void Initialize(System.Action<int, bool, int, List<Skill>> openCardInfo, bool isExist)
    {
        card.Initialize(openCardInfo, isExist);
    }
}
