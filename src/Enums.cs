/*
 * The game's enumerations, nested in one static class so that they read as Enums.Episode,
 * Enums.Vehicle and so on.
 */

public static class Enums
{
    public enum ClockFormat
    {
        Basic,
        WatchClock,
        Casual
    }

    public enum Episode
    {
        Prologue,
        Hillbilly,
        Ghetto,
        Scifi,
        Communism,
        Escobar,
        FreakCircus,
        Pyroland,
        Dragrace,
        Winter,
        Madbilly,
        Holydriver
    }

    public enum Vehicle
    {
        First,
        Second,
        Third,
        Fourth,
        Fifth,
        Sixth,
        Seventh,
        Eighth,
        Ninth,
        Tenth,
        Eleventh
    }

    public enum AndroidFamily
    {
        Two,
        Four
    }

    public enum Achievement
    {
    }
}
