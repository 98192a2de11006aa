using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// Tower battle result; unlike the other records it has no JSON read or write methods of its
    /// own.
    /// </summary>
    public class TowerReport
    {
        public TowerReport(){}
        
        /// <summary>
        /// The constructor only stores the arguments; nothing here checks or copies the two units.
        /// </summary>
        public TowerReport(int floorId, string title, bool isVictory, Unit unit, Unit npcUnit, string presentMessage)
        {
            FloorId = floorId;
            Title = title;
            IsVictory = isVictory;
            Unit = unit;
            NpcUnit = npcUnit;
            PresentMessage = presentMessage;
        }

        /// <summary>
        /// タイプ: int
        /// </summary>
        public int FloorId { get; set; }
        /// <summary>
        /// タイプ: string
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// タイプ: bool
        /// </summary>
        public bool IsVictory { get; set; }
        /// <summary>
        /// タイプ: Unit
        /// </summary>
        public Unit Unit { get; set; }
        /// <summary>
        /// タイプ: Unit
        /// </summary>
        public Unit NpcUnit { get; set; }
        /// <summary>
        /// タイプ: string
        /// </summary>
        public string PresentMessage { get; set; }
    }
}
