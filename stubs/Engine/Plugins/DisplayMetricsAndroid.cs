// Stand-in for the DisplayMetricsAndroid helper script (the members the game reads): the stand-in device's screen at a density of 1.
using UnityEngine;

public static class DisplayMetricsAndroid
{
    public static float Density
    {
        get { return 1f; }
    }

    public static int WidthPixels
    {
        get { return Screen.width; }
    }

    public static int HeightPixels
    {
        get { return Screen.height; }
    }
}
