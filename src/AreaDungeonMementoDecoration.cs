/*
 * Holds one snapshot of area dungeon screen state. SuspendAreaDungeon stores a MementoInfo and
 * ResumeAreaDungeon hands back the last one stored. Calling resume before any suspend returns the
 * default struct, with a null dungeon, zero counts and false flags.
 */
using Solleren.IteratorTasks;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.Util;
using UnityEngine;

public class AreaDungeonMementoDecoration
{
    private MementoInfo mementoInfo;

    public AreaDungeonMementoDecoration()
    {
    }

    public void SuspendAreaDungeon(MementoInfo mementoInfo)
    {
        this.mementoInfo = mementoInfo;
    }

    public void ResumeAreaDungeon(out MementoInfo mementoInfo)
    {
        mementoInfo = this.mementoInfo;
    }

    public struct MementoInfo
    {
        public AreaDungeon areaDungeon;
        public int areaHuntingMaxNum;
        public int displayingFloorNum;
        public Position[] modifiedRoute;
        public bool hasEnabledRouteSetting;
        public bool hasOpenedSearchPanel;
    }
}
