/*
 * Facts about the running game that are not saved: the device's Android family and when the fuel
 * tank will be full.
 */
using System;

public static class GameInfo
{
    //Attributes
    public static Enums.AndroidFamily AndroidFamily;
    public static DateTime TimeForFullTank;

    //Methods
    /// <summary>
    /// Counts the fuel refilled while the game was closed.
    /// </summary>
    public static void Init()
    {
        BellariaUtils.InitFuel();
    }
}
