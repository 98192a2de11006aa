namespace Solleren.TSS.Views
{
    /// <summary>
    /// 8方向の向き. +x（右）を 0 として反時計回りに 45 度ずつ.
    /// </summary>
    public enum CharaDirectionForOctas
    {
        Right = 0,
        UpRight = 1,
        Up = 2,
        UpLeft = 3,
        Left = 4,
        DownLeft = 5,
        Down = 6,
        DownRight = 7,
    }
}
