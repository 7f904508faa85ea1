/*
 * Loading and saving progress, the default content it is laid over, the lookups on it, and ghost
 * cars.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

/// <summary>
/// Each test starts in an empty temporary folder with PlayerProgression uninitialized; the rest of
/// the static state carries over, so a test that needs known values calls InitGame first.
/// </summary>
public class ProgressTests : GameTest
{
    [Fact]
    public void SavedProgressComesBackAtTheNextStart()
    {
        BellariaUtils.InitGame();
        PlayerProgression.Credits = 500;
        // Objectives 0 and 2 are the bits 1 and 4, so the saved ObjectivesCompleted is 5.
        PlayerProgression.Episodes[0].Checkpoints[0].Objectives[0].Done = true;
        PlayerProgression.Episodes[0].Checkpoints[0].Objectives[2].Done = true;
        // With the first vehicle bought by default, the save holds IDs 0 and 2.
        PlayerProgression.Vehicles[2].Bought = true;
        PlayerProgression.Vehicles[2].TopSpeedUpgrades = 2;
        // Enabled without being bought, yet still saved, since bought or enabled items are kept.
        PlayerProgression.FreakItems[3].Enabled = true;

        BellariaUtils.SavePlayerData();
        string saved = File.ReadAllText(Folder + "/playerdata.dat");
        // Zeroed so that the 500 checked below can only come back from the file.
        PlayerProgression.Credits = 0;
        BellariaUtils.InitGame();

        JObject json = JObject.Parse(saved);
        // Single holds because the defaults have only the first episode available and only its
        // first checkpoint unlocked.
        Assert.Equal(5, (int)json["Episodes"].Single()["Checkpoints"].Single()["ObjectivesCompleted"]);
        Assert.Equal(new[] { 0, 2 }, json["BoughtVehicles"].Select(x => (int)x["ID"]));
        Assert.Equal(3, (int)json["BoughtFreakItems"].Single()["ID"]);
        Assert.Equal(saved, File.ReadAllText(Folder + "/cloud/playerdata.dat"));

        Assert.Equal(500, PlayerProgression.Credits);
        Assert.Equal(new[] { true, false, true }, PlayerProgression.Episodes[0].Checkpoints[0].Objectives.Select(x => x.Done));
        Assert.True(PlayerProgression.Vehicles[2].Bought);
        Assert.Equal(2, PlayerProgression.Vehicles[2].TopSpeedUpgrades);
        Assert.True(PlayerProgression.FreakItems[3].Enabled);
        Assert.True(PlayerProgression.ShopTutorialCompleted);
        Assert.True(PlayerProgression.Initialized);
    }

    [Fact]
    public void SavingBeforeTheStartWritesTheTestFile()
    {
        File.WriteAllText(Folder + "/playerdata.dat", "{\"Credits\":40,\"Episodes\":[],\"BoughtVehicles\":[],\"BoughtFreakItems\":[]}");
        // After InitTest, which leaves Initialized false, SavePlayerData writes playertestdata.dat
        // and playerdata.dat keeps its 40.
        BellariaUtils.InitTest();
        PlayerProgression.Credits = 41;

        BellariaUtils.SavePlayerData();

        Assert.Equal(41, (int)JObject.Parse(File.ReadAllText(Folder + "/playertestdata.dat"))["Credits"]);
        Assert.Contains("\"Credits\":40", File.ReadAllText(Folder + "/playerdata.dat"));
        Assert.False(PlayerProgression.Initialized);
    }

    [Fact]
    public void UnreadableSaveGivesTheDefaults()
    {
        // Text that isn't JSON throws from the parser, and a JSON array fails to deserialize into
        // the save's object; InitGame is expected to fall back to the defaults for both.
        foreach (string text in new[] { "not json", "[1,2]" })
        {
            File.WriteAllText(Folder + "/playerdata.dat", text);
            // Set to a nonzero value so that the 0 below shows the defaults replaced it.
            PlayerProgression.Credits = 9;

            BellariaUtils.InitGame();

            Assert.Equal(0, PlayerProgression.Credits);
            // Fuel over MaxFuel, both 10 in a new BaseData.
            Assert.Equal("10/10", BellariaUtils.GetFuelText());
            Assert.True(PlayerProgression.Episodes[0].Available);
            Assert.True(PlayerProgression.Episodes[0].Checkpoints[0].Unlocked);
            Assert.False(PlayerProgression.Episodes[1].Available);
            Assert.True(PlayerProgression.Vehicles[0].Bought);
            Assert.False(PlayerProgression.ShopTutorialCompleted);
        }
    }

    [Fact]
    public void LoadedDataIsLaidOverTheDefaultsByPosition()
    {
        // Three saved episodes with six, one and no checkpoints; vehicle 99 and item 42 have no
        // default to land on and are expected to be passed over without error.
        SerializablePlayerData data = new SerializablePlayerData
        {
            Episodes = new List<SerializableEpisode> { Saved(6), Saved(1), Saved(0) },
            BoughtVehicles = new List<SerializableVehicle> { new SerializableVehicle { ID = 1, Bought = true, TireUpgrades = 3 }, new SerializableVehicle { ID = 99, Bought = true } },
            BoughtFreakItems = new List<SerializableFreakItem> { new SerializableFreakItem { ID = 8, Enabled = true, Count = 4 }, new SerializableFreakItem { ID = 42, Bought = true } }
        };

        BaseData result = BellariaUtils.MergeLoadData(data);

        List<CheckpointData> loaded = result.Episodes[0].Checkpoints;
        // Six were saved but five come back, laid by position with the sixth dropped; stored Index
        // runs 9 down to 4, yet BestTime j lands at position j, so Index plays no part.
        Assert.Equal(new[] { 0f, 1f, 2f, 3f, 4f }, loaded.Select(x => x.BestTime));
        Assert.Equal(new[] { true, false, true, false, true }, loaded.Select(x => x.Unlocked));
        // Checkpoint 3 has bits 3 = 1 + 2, the first two objectives; checkpoint 4 has bit 4, the
        // third.
        Assert.Equal(new[] { true, true, false }, loaded[3].Objectives.Select(x => x.Done));
        Assert.Equal(new[] { false, false, true }, loaded[4].Objectives.Select(x => x.Done));
        // The three saved episodes make the first three of the seven defaults available.
        Assert.Equal(new[] { true, true, true, false, false, false, false }, result.Episodes.Select(x => x.Available));
        Assert.Equal(new[] { true, true, false, false, false, false, false }, result.Episodes.Select(x => x.BossBeaten));
        Assert.Equal(1, result.Episodes[1].EndlessScore);
        Assert.Equal(3, result.Vehicles[1].TireUpgrades);
        Assert.Equal(4, result.FreakItems[8].Count);
        Assert.True(result.FreakItems[8].Enabled);

        // Eight saved episodes against seven defaults: the eighth is dropped, and episode 6 stays
        // unbeaten though an entry follows it in the save.
        data.Episodes = Enumerable.Range(0, 8).Select(x => Saved(1)).ToList();
        result = BellariaUtils.MergeLoadData(data);

        Assert.Equal(7, result.Episodes.Count);
        Assert.True(result.Episodes[5].BossBeaten);
        Assert.False(result.Episodes[6].BossBeaten);
    }

    /// <summary>
    /// A saved episode whose checkpoint j has best time j, objective bits j and stored Index 9 - j.
    /// </summary>
    static SerializableEpisode Saved(int checkpoints)
    {
        // Every saved episode is labelled Winter, which isn't among the defaults, so where each
        // one lands shows placement by position.
        SerializableEpisode result = new SerializableEpisode { ID = Enums.Episode.Winter, Checkpoints = new List<SerializableCheckpoint>(), EndlessScore = 1 };

        for (int j = 0; j < checkpoints; j++)
        {
            result.Checkpoints.Add(new SerializableCheckpoint { Index = 9 - j, BestTime = j, ObjectivesCompleted = j, Unlocked = j % 2 == 0 });
        }

        return result;
    }

    [Fact]
    public void LastActiveVehicleIsClampedIntoTheList()
    {
        BellariaUtils.InitGame();
        // 9 is past the last of the six default vehicles, so after a save and reload it comes back
        // as 5, and -1 comes back as 0.
        PlayerProgression.LastActiveVehicle = 9;
        BellariaUtils.SavePlayerData();
        BellariaUtils.InitGame();
        Assert.Equal(5, PlayerProgression.LastActiveVehicle);

        PlayerProgression.LastActiveVehicle = -1;
        BellariaUtils.SavePlayerData();
        BellariaUtils.InitGame();
        Assert.Equal(0, PlayerProgression.LastActiveVehicle);
    }

    [Fact]
    public void DefaultContentAndItsFallbacks()
    {
        // Seven default episodes, from Hillbilly through Pyroland; Prologue is not among them.
        Assert.Equal(new[] { Enums.Episode.Hillbilly, Enums.Episode.Ghetto, Enums.Episode.Scifi, Enums.Episode.Communism, Enums.Episode.Escobar, Enums.Episode.FreakCircus, Enums.Episode.Pyroland }, BellariaUtils.CreateBaseEpisodes().Select(x => x.Code));
        Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, BellariaUtils.CreateBaseVehicles().Select(x => x.GetID()));
        Assert.Equal(9, BellariaUtils.CreateFreakItems().Select(x => x.ID).Distinct().Count());

        List<CheckpointData> checkpoints = BellariaUtils.CreateBaseCheckpoints(Enums.Episode.Winter, 3);
        Assert.Equal(new[] { 0, 1, 2 }, checkpoints.Select(x => x.Index));
        Assert.All(checkpoints, x => Assert.Equal(Enums.Episode.Winter, x.Episode));
        // A negative count gives an empty list rather than an error.
        Assert.Empty(BellariaUtils.CreateBaseCheckpoints(Enums.Episode.Winter, -1));

        Assert.Equal(Enums.Episode.Holydriver, BellariaUtils.CreateEpisode(Enums.Episode.Holydriver).Code);
        // Codes with no class fall back to Hillbilly for episodes and HillbillyCar for vehicles.
        Assert.IsType<FreakData.Hillbilly>(BellariaUtils.CreateEpisode((Enums.Episode)99));
        Assert.Equal(10, BellariaUtils.CreateVehicle(Enums.Vehicle.Eleventh).GetID());
        Assert.IsType<FreakData.HillbillyCar>(BellariaUtils.CreateVehicle((Enums.Vehicle)99));
    }

    [Fact]
    public void UnlockLevelsOpensEverything()
    {
        BellariaUtils.InitGame();

        BellariaUtils.UnlockLevels();

        Assert.All(PlayerProgression.Episodes, x => Assert.True(x.Available));
        Assert.All(PlayerProgression.Episodes.SelectMany(x => x.Checkpoints), x => Assert.True(x.Unlocked && x.Objectives.All(o => o.Done)));
    }

    [Fact]
    public void LookupsFindTheirEntries()
    {
        BellariaUtils.InitGame();
        PlayerProgression.Episodes[0].BossBeaten = true;
        PlayerProgression.Episodes[1].BossBeaten = true;
        PlayerProgression.Reclaims.Add(new Reclaim { AchievementType = (Enums.Achievement)3, Level = 2 });

        // The first two bosses are beaten, so the current episode is the third; with all beaten it
        // falls back to the first.
        Assert.Equal(Enums.Episode.Scifi, BellariaUtils.GetCurrentEpisode(PlayerProgression.Episodes));
        PlayerProgression.Episodes.ForEach(x => x.BossBeaten = true);
        Assert.Equal(Enums.Episode.Hillbilly, BellariaUtils.GetCurrentEpisode(PlayerProgression.Episodes));

        // The base price comes first, then each factor scales the previous price: 100, 100 × 2 =
        // 200, 200 × 1.5 = 300, 300 × 0.5 = 150, 150 × 1 = 150, 150 × 3 = 450.
        Assert.Equal(new[] { 100f, 200f, 300f, 150f, 150f, 450f }, BellariaUtils.CreatePriceList(100, new[] { 2f, 1.5f, 0.5f, 1f, 3f }));
        // Same checks that the lookup returns the very object held in PlayerProgression, so
        // changes made through it stick.
        Assert.Same(PlayerProgression.FreakItems[5], BellariaUtils.GetFreakItem<FreakData.Magnet>());
        // The reclaim's Level is returned for its achievement, and 0 when the achievement has
        // none.
        Assert.Equal(2, BellariaUtils.GetAchievementReclaims((Enums.Achievement)3));
        Assert.Equal(0, BellariaUtils.GetAchievementReclaims((Enums.Achievement)1));
    }

    [Fact]
    public void GhostCarIsSavedForItsCheckpoint()
    {
        BellariaUtils.SaveGhostCar(new GhostCarData(), 2, 3);

        // The file name joins the two numbers with an underscore, under GhostCars.
        Assert.True(File.Exists(Folder + "/GhostCars/2_3.dat"));
        Assert.NotNull(BellariaUtils.LoadGhostCar(2, 3));
        // A pair with no file loads as null.
        Assert.Null(BellariaUtils.LoadGhostCar(2, 4));
    }
}
