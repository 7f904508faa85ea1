/*
 * Holds the running player state as process-wide static members. BellariaUtils fills it on load,
 * reads it back on save, and changes fuel and credits through it. There is no locking or
 * validation, so every reader and writer sees the same values.
 */
using System;
using System.Collections.Generic;

public static class PlayerProgression {
    //Only info currently undefined
    //these top 3 are general player-game-related stats
    //More likely they ll be implied later
    public static int Level = 0;
    public static int Experience = 0;
    private static int credits = 0;
    private static int premiumCredits = 0;
    private static int fuel = 0;
    private static int maxFuel = 0;
    /// <summary>
    /// Starting point of the five-minute refill clock used by InitFuel and UpdateFuelTimer.
    /// </summary>
    public static DateTime LastRefuel { get; set; }

    //game related stuff
    public static bool Initialized { get; set; }
    public static bool TutorialCompleted { get; set; }
    public static bool ShopTutorialCompleted { get; set; }
    public static bool UnlimitedFuel { get; set; }
    public static bool Paid { get; set; }
    public static int AmountOfPurchasedCurrency { get; set; }
    public static int TimesPlayedWithoutAd { get; set; }
    public static int TimesPlayedWithoutForcedAd { get; set; }
    public static bool NotRated { get; set; }
    public static Stats Stats { get; set; }
    public static List<Reclaim> Reclaims { get; set; }
    /// <summary>
    /// Replaced as a whole by SetData, and saving and loading rely on the list keeping its default
    /// episode order.
    /// </summary>
    public static List<FreakData.Episode> Episodes { get; set; }
    public static List<FreakData.Vehicle> Vehicles { get; set; }
    public static List<CharacterUpgrade> CharacterUpgrades { get; set; }
    public static List<FreakData.FreakItem> FreakItems { get; set; }

    public static int Credits
    {
        get
        {
            return credits;
        }

        set
        {
            credits = value;
        }
    }
    public static int PremiumCredits
    {
        get
        {
            return premiumCredits;
        }

        set
        {
            premiumCredits = value;
        }
    }
    /// <summary>
    /// Stores any value as given without clamping; InitFuel stops refilling at MaxFuel.
    /// </summary>
    public static int Fuel
    {
        get
        {
            return fuel;
        }

        set
        {
            fuel = value;
        }
    }
    public static int MaxFuel
    {
        get
        {
            return maxFuel;
        }

        set
        {
            maxFuel = value;
        }
    }
    /// <summary>
    /// SetData clamps this into the vehicle list's index range after loading.
    /// </summary>
    public static int LastActiveVehicle { get; set; }
    public static int LastActiveEpisode { get; set; }
    public static int LastActiveCheckpoint { get; set; }
}
