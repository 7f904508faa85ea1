/*
 * Settings in PlayerPrefs, text formatting, camera visibility and the platform check.
 */
using UnityEngine;
using Xunit;

public class SettingsAndTextTests : GameTest
{
    [Fact]
    public void SettingsDefaultToOnAndCountOnlyExactTrue()
    {
        // With nothing stored, the prologue flag reads false and the three sound and gore options
        // read as on.
        Assert.False(BellariaUtils.IsPrologueShown);
        Assert.True(BellariaUtils.GetSFXEnabled());
        Assert.True(BellariaUtils.GetMusicEnabled());
        Assert.True(BellariaUtils.GetGoreEnabled());

        BellariaUtils.IsPrologueShown = true;
        // Options are stored as strings, and only the exact text TRUE counts as on: lowercase true
        // switches SFX off just as FALSE does.
        BellariaUtils.SetOption("SFX_ENABLED", "true");
        BellariaUtils.SetOption("MUSIC_ENABLED", "FALSE");
        BellariaUtils.SetOption("GORE_ENABLED", "TRUE");

        Assert.True(BellariaUtils.IsPrologueShown);
        Assert.False(BellariaUtils.GetSFXEnabled());
        Assert.False(BellariaUtils.GetMusicEnabled());
        Assert.True(BellariaUtils.GetGoreEnabled());

        BellariaUtils.IsPrologueShown = false;
        Assert.False(BellariaUtils.IsPrologueShown);
    }

    [Fact]
    public void LanguageIsStoredAndCheckedAgainstTheAvailableOnes()
    {
        BellariaUtils.SetLanguage("de");

        Assert.Equal("de", BellariaUtils.GetLanguageString());
        Assert.True(BellariaUtils.IsLanguageSupported("de"));
        Assert.False(BellariaUtils.IsLanguageSupported("fr"));
    }

    [Fact]
    public void ClockFormatsShowMinutesSecondsAndHundredths()
    {
        // 83.5 seconds is 1 minute 23.5 seconds: the default form drops the fraction, WatchClock
        // adds hundredths and Casual adds an hours field.
        Assert.Equal("1:23", BellariaUtils.GetClockFormat(83.5f));
        Assert.Equal("1:23.50", BellariaUtils.GetClockFormat(83.5f, Enums.ClockFormat.WatchClock));
        Assert.Equal("0:01:23", BellariaUtils.GetClockFormat(83.5f, Enums.ClockFormat.Casual));
        // 3725 seconds is 62:05, shown as 2:05, so default minutes wrap at the hour.
        Assert.Equal("2:05", BellariaUtils.GetClockFormat(3725f));
        Assert.Equal("3/10", BellariaUtils.GetStarText(3, 10));
    }

    [Fact]
    public void ParseNumberTakesTheFirstRunOfDigits()
    {
        // Later digits are ignored, the minus sign is not read, and no digits or a run too large
        // for an int give -1.
        Assert.Equal(12, BellariaUtils.ParseNumber("Level12b3"));
        Assert.Equal(5, BellariaUtils.ParseNumber("-5"));
        Assert.Equal(-1, BellariaUtils.ParseNumber("none"));
        Assert.Equal(-1, BellariaUtils.ParseNumber("99999999999"));
    }

    [Fact]
    public void VisibleOnCameraMeansInsideTheView()
    {
        // Orthographic size 5 is half the height and aspect 2 gives half width 10, so the view
        // spans x 0 to 20 and y -5 to 5.
        Camera camera = new Camera { position = new Vector3(10, 0, -10), orthographicSize = 5, aspect = 2 };

        Assert.True(BellariaUtils.IsVisibleOnCamera(camera, new Vector3(19, 4, 0)));
        Assert.True(BellariaUtils.IsVisibleOnCamera(camera, new Vector3(0, -5, 0)));
        Assert.False(BellariaUtils.IsVisibleOnCamera(camera, new Vector3(21, 0, 0)));
        Assert.False(BellariaUtils.IsVisibleOnCamera(camera, new Vector3(10, 6, 0)));
    }

    [Fact]
    public void AndroidVersionGivesItsFamily()
    {
        // The family comes from the major version after "Android OS"; a string with no Android
        // version also gives Four.
        SystemInfo.operatingSystem = "Android OS 2.3.4 / API-10";
        Assert.Equal(Enums.AndroidFamily.Two, BellariaUtils.ParseAndroidVersion());

        SystemInfo.operatingSystem = "Android OS 4.4.2 / API-19";
        Assert.Equal(Enums.AndroidFamily.Four, BellariaUtils.ParseAndroidVersion());

        SystemInfo.operatingSystem = "Windows 11";
        Assert.Equal(Enums.AndroidFamily.Four, BellariaUtils.ParseAndroidVersion());
    }
}
