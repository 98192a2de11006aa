/*
 * Enums for tutorial quests, layers, named steps and marker kinds, each with explicit values.
 */
namespace Solleren.TSS.ViewModels
{
    /// <summary>
    /// Values are listed out of numeric order and skip numbers: SetupUnit is 4 while
    /// TroopProduction is 0x10, or 16. Casting an unlisted int such as 6 gives an unnamed QuestID.
    /// </summary>
    public enum QuestID
    {
        TroopDispatch = 5,
        TroopProduction = 0x10,
        SetupUnit = 4,
        FieldEstablishing = 0x16,
        FieldLevelUpTo2 = 0x18,
        FieldLevelUpTo3 = 0x19,
        StorehouseEstablishing = 3,
        StorehouseLevelUpTo2 = 0x1b,
        ManaTreeEstablishing = 2,
        ManaTreeLevelUpTo2 = 12,
        CastleLevelUpTo2 = 20,
        FieldEstablishingOfSecond = 0x17,
        DungeonEntry = 0x1a,
        GetNewCard = 8
    }

    public enum TutorialLayerName
    {
        GUI = 0,
        Default = 1
    }

    public enum TutorialName
    {
        /// <summary>
        /// Names run from 0 to 20 without gaps, in declaration order.
        /// </summary>
        LocationMessage = 0,
        LocationIndicator = 1,
        PanelMessage = 2,
        SelectionIndicator = 3,
        SelectionOutlinePanelIndicator = 4,
        DecisionIndicator = 5,
        ConfirmButtonIndicator = 6,
        WaitingQueueMessage = 7,
        FinishedQueueMessage = 8,
        WarningMessage = 9,
        SetupUnitSelect = 10,
        SetupUnitSelectBalloon = 11,
        DungeonSearch = 12,
        DungeonSearchBalloon = 13,
        DungeonHuntingBalloon = 14,
        DungeonTimeSelect = 15,
        DungeonTimeSelectBalloon = 16,
        DungeonUnitDispatch = 17,
        DungeonUnitDispatchBalloon = 18,
        DungeonUnitEdit = 19,
        DungeonUnitEditBalloon = 20
    }

    public enum TutorialType
    {
        Arrow = 0,
        Balloon = 1,
        Goddess = 2,
        Finger = 3
    }
}
