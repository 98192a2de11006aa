/*
 * Holds the two LineupCard slots of one scroll-list row, exposes both to callers, and passes the
 * same card-info callback and existence flag to each when initialized.
 */
using System;
using System.Collections.Generic;

using Solleren.TSS.RPC;

using UnityEngine;

public class NormalItemView : MonoBehaviour
{
    [SerializeField]
    LineupCard topCard;

    [SerializeField]
    LineupCard bottomCard;

    public LineupCard LineupCardTop { get { return this.topCard; } }

    public LineupCard LineupCardBottom { get { return this.bottomCard; } }

    public void Initialize(Action<int, bool, int, List<Skill>> openCardInfo, bool isExist)
    {
        this.topCard.Initialize(openCardInfo, isExist);
        this.bottomCard.Initialize(openCardInfo, isExist);
    }
}
