/*
 * The start through the menu, fuel, premium credits and translations.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void MenuStartsTheGameAndShowsTheSave()
    {
        // LastRefuel is now, so start-up adds no fuel and the text shows the stored 10/12.
        File.WriteAllText(Folder + "/playerdata.dat", "{\"Credits\":77,\"PremiumCredits\":5,\"Fuel\":10,\"MaxFuel\":12,\"LastRefuel\":\"" + DateTime.Now.ToString("o") + "\",\"Episodes\":[],\"BoughtVehicles\":[],\"BoughtFreakItems\":[]}");
        UIManagerMenu menu = Menu();
        // Set before the menu's start-up, since the Android family is read from this string then.
        SystemInfo.operatingSystem = "Android OS 2.3.4 / API-10";

        Send(menu, "Awake");
        Send(menu, "Start");

        Assert.Equal(new[] { "77", "5", "10/12" }, new[] { menu.CreditsText.text, menu.PremiumCreditsText.text, menu.FuelText.text });
        Assert.Same(menu, UIManagerMenu.instance);
        Assert.Equal(Enums.AndroidFamily.Two, GameInfo.AndroidFamily);
        Assert.Equal(60, Application.targetFrameRate);
        Assert.False(Screen.autorotateToPortrait || Screen.autorotateToPortraitUpsideDown);
        Assert.True(Screen.autorotateToLandscapeLeft && Screen.autorotateToLandscapeRight);

        PlayerProgression.Credits = 78;
        Send(menu, "OnApplicationQuit");
        Assert.Contains("\"Credits\":78", File.ReadAllText(Folder + "/playerdata.dat"));
    }

    [Fact]
    public void FuelRefillsOneUnitEachFiveMinutes()
    {
        // Twelve minutes at one unit per five gives 2 units, fuel 3 to 5; LastRefuel moves by
        // whole units only, 10 minutes, keeping the 2 spare minutes.
        DateTime start = DateTime.Now.AddMinutes(-12);
        SetFuel(3, start, false);

        BellariaUtils.InitFuel();

        Assert.Equal(5, PlayerProgression.Fuel);
        Assert.Equal(start.AddMinutes(10), PlayerProgression.LastRefuel);
        // Five more units take 25 minutes more, so the tank fills at start plus 35, 23 minutes
        // from now, the notification delay.
        Assert.Equal(start.AddMinutes(35), GameInfo.TimeForFullTank);
        var notification = LocalNotificationService.Instance.Scheduled[200];
        Assert.Equal(Translatable.GetTranslation("Common.TankFullNotification", false), notification.Text);
        Assert.InRange(notification.DelaySeconds, 23 * 60 - 5, 23 * 60);

        // 72 minutes would give 14 units but the tank caps at MaxFuel 10, so LastRefuel moves by
        // just the 2 units added, to start minus 50.
        SetFuel(8, start.AddMinutes(-60), false);
        BellariaUtils.InitFuel();
        Assert.Equal(10, PlayerProgression.Fuel);
        Assert.Equal(start.AddMinutes(-50), PlayerProgression.LastRefuel);
    }

    [Fact]
    public void UsingFuelFromAFullTankStartsTheClock()
    {
        SetFuel(10, DateTime.Now.AddDays(-1), false);

        // A day-old LastRefuel on a full tank would refill at once; using fuel restarts it so the
        // next unit is about five minutes away.
        BellariaUtils.UseFuel(1);

        Assert.Equal(9, PlayerProgression.Fuel);
        Assert.InRange(BellariaUtils.UpdateFuelTimer(), TimeSpan.FromMinutes(4.9), TimeSpan.FromMinutes(5));

        PlayerProgression.Fuel = 10;
        Assert.Equal(TimeSpan.Zero, BellariaUtils.UpdateFuelTimer());
    }

    [Fact]
    public void UnlimitedFuelChangesNothing()
    {
        DateTime start = DateTime.Now.AddHours(-1);
        SetFuel(3, start, true);

        // With UnlimitedFuel set, neither fuel nor LastRefuel changes despite an hour passing.
        BellariaUtils.InitFuel();

        Assert.Equal(3, PlayerProgression.Fuel);
        Assert.Equal(start, PlayerProgression.LastRefuel);
    }

    [Fact]
    public void AddingPremiumCreditsRefreshesTheMenu()
    {
        BellariaUtils.InitGame();
        UIManagerMenu.instance = Menu();
        PlayerProgression.PremiumCredits = 10;

        // A negative amount subtracts, and the menu found through UIManagerMenu.instance gets its
        // text updated.
        BellariaUtils.AddPremiumCredits(-3);

        Assert.Equal(7, PlayerProgression.PremiumCredits);
        Assert.Equal("7", UIManagerMenu.instance.PremiumCreditsText.text);
    }

    [Fact]
    public void TranslationFallsBackToEnglish()
    {
        BellariaUtils.SetLanguage("de");
        string german = Translatable.GetTranslation("Common.TankFullNotification", true);
        // fr is not a supported language, so the English text is used; English is set again before
        // comparing so the expected value is the English one.
        BellariaUtils.SetLanguage("fr");
        string fallback = Translatable.GetTranslation("Common.TankFullNotification", false);
        BellariaUtils.SetLanguage("en");

        Assert.Equal("DEIN TANK IST WIEDER VOLL!", german);
        Assert.Equal(Translatable.GetTranslation("Common.TankFullNotification", false), fallback);
    }

    static UIManagerMenu Menu()
    {
        UIManagerMenu result = new UIManagerMenu { CreditsText = new Text(), PremiumCreditsText = new Text(), FuelText = new Text() };

        return result;
    }

    /// <summary>
    /// Calls a message method by name, as the engine does.
    /// </summary>
    static void Send(MonoBehaviour target, string message)
    {
        // Only non-public instance methods are searched, so a public message method would not be
        // found.
        target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, null);
    }

    static void SetFuel(int fuel, DateTime lastRefuel, bool unlimited)
    {
        PlayerProgression.Fuel = fuel;
        // MaxFuel is always 10 here, which the refuel numbers above rely on.
        PlayerProgression.MaxFuel = 10;
        PlayerProgression.LastRefuel = lastRefuel;
        PlayerProgression.UnlimitedFuel = unlimited;
    }
}
