namespace Solleren.TSS.Models
{
    /// <summary>
    /// None is 0x0f, which is 15, set apart from the elements 1 to 6.
    /// </summary>
    public enum MapTileElement
    {
        Fire = 1,       //  火属性 1
        Water = 2,     //  水属性 2
        Wind = 3,	       //  風属性 3
	    Earth = 4,	       //  地属性 4
        Light = 5,	       //  光属性 5
        Dark = 6,	       //  闇属性 6
        None = 0x0f	    //  属性なし 15
    }
}
