/*
 * Moves player progress between the static PlayerProgression store, a JSON file in the app's
 * persistent data folder and cloud storage, and builds the default game content that saved
 * progress is laid over. Loading reads the file into a SerializablePlayerData. MergeLoadData then
 * copies those values onto newly built default episodes, vehicles and freak items, and SetData
 * writes the result into PlayerProgression. Saving runs the other way: CreatePlayerData and
 * MergeSaveData pack only unlocked or bought entries into the shared newPlayerData field, and
 * TrySaveFile serializes that field. Fuel refills one unit every five minutes counted from
 * LastRefuel; the remaining members are PlayerPrefs settings, text formatting and small lookups.
 */
using FullSerializer;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Used only through static members, so all of its state is shared by every caller in the process.
/// </summary>
public class BellariaUtils : ScriptableObject
{
    //Attributes
    static fsSerializer serializer = new fsSerializer();
    /// <summary>
    /// Last result of a load attempt, or null when no readable file was found.
    /// </summary>
    static SerializablePlayerData currentPlayerData;
    /// <summary>
    /// Built by CreatePlayerData and read by TrySaveFile, so a save must always build it first;
    /// each build replaces the previous object.
    /// </summary>
    static SerializablePlayerData newPlayerData;
    static BaseData newGameData;
    static GhostCarData ghostCarData;
    /// <summary>
    /// When false, InitGame skips the file and whatever currentPlayerData already holds is used.
    /// </summary>
    static bool tryLoading = true;
    static bool encrypt = true;
    /// <summary>
    /// Controls whether LoadPlayerData runs the file text through EncryptionProvider before
    /// parsing; with false the text is parsed as the plain JSON that TrySaveFile writes.
    /// </summary>
    static bool decrypt = false;
    //Methods

    //Initializes the game session
    public static void InitGame()
    {
        // The order here matters: load, merge onto defaults, publish into PlayerProgression, and
        // only then set Initialized, which SavePlayerData checks before it writes the real save
        // file.
        if (tryLoading)
        {
            currentPlayerData = LoadPlayerData();
        }

        if(currentPlayerData != null)
        {
            BaseData localData = MergeLoadData(currentPlayerData);
            //Keeps tutorial from playing
            localData.ShopTutorialCompleted = true;
            SetData(localData);
        }
        else
        {
            Debug.Log("currentPlayerData = null");
            
            // With no file or an unreadable file, the game starts from BaseData's defaults.
            BaseData localData = new BaseData();
            SetData(localData);
        }

        // Until this flag is set, SavePlayerData writes to the test file instead of the real one.
        PlayerProgression.Initialized = true;
        GameInfo.AndroidFamily = ParseAndroidVersion();
        GameInfo.Init();
    }

    /// <summary>
    /// Same load-and-publish path as InitGame, but it leaves the shop tutorial flag as loaded and
    /// does not set Initialized or the Android and GameInfo setup.
    /// </summary>
    public static void InitTest()
    {
        currentPlayerData = LoadPlayerData("/playerdata.dat");

        if (currentPlayerData != null)
        {
            BaseData localData = MergeLoadData(currentPlayerData);
            SetData(localData);
        }
        else
        {
            BaseData localData = new BaseData();
            SetData(localData);
        }
    }

    //Takes the basedata and writes it to the PlayerProgression class
    static void SetData(BaseData gameData)
    {
        // The lists are assigned by reference, so PlayerProgression and gameData share the same
        // episode, vehicle and item objects afterwards.
        PlayerProgression.Episodes = gameData.Episodes;
        PlayerProgression.Vehicles = gameData.Vehicles;
        PlayerProgression.FreakItems = gameData.FreakItems;
        PlayerProgression.Credits = gameData.Credits;
        PlayerProgression.PremiumCredits = gameData.PremiumCredits;
        PlayerProgression.UnlimitedFuel = gameData.UnlimitedFuel;
        PlayerProgression.Level = gameData.Level;
        PlayerProgression.Paid = gameData.Paid;
        PlayerProgression.Experience = gameData.Experience;
        PlayerProgression.Reclaims = gameData.Reclaims;
        PlayerProgression.Fuel = gameData.Fuel;
        PlayerProgression.Stats = gameData.Stats;
        PlayerProgression.MaxFuel = gameData.MaxFuel;
        PlayerProgression.LastRefuel = gameData.LastRefuel;
        PlayerProgression.TutorialCompleted = gameData.TutorialCompleted;
        PlayerProgression.ShopTutorialCompleted = gameData.ShopTutorialCompleted;
        PlayerProgression.LastActiveVehicle = gameData.LastActiveVehicle;

        // Clamps the saved vehicle index into the current list, so that a list which has shrunk or
        // a bad value cannot index out of range; for example, 9 with six vehicles becomes 5, and
        // -1 becomes 0.
        int vehicle = PlayerProgression.LastActiveVehicle;

        if (vehicle < 0)
        {
            vehicle = 0;
        }
        else if (vehicle >= PlayerProgression.Vehicles.Count)
        {
            vehicle = PlayerProgression.Vehicles.Count - 1;
        }

        PlayerProgression.LastActiveVehicle = vehicle;
    }

    //Saves all gamedata to json
    public static void SavePlayerData()
    {
        // Initialized is set only by InitGame, so saving before the game has started goes to the
        // test file and cannot overwrite real progress with unloaded defaults.
        if (PlayerProgression.Initialized)
        {
            CreatePlayerData(false);

            TrySaveFile();
        }
        else
        {
            Debug.Log("PlayerProgression not initialized! creating fakedata...");
            SavePlayerTestData();
        }
    }

    /// <summary>
    /// Copies the scalar progress fields into a new newPlayerData; the episode, vehicle and item
    /// lists are filled by MergeSaveData or MergeTestData depending on testMode.
    /// </summary>
    private static void CreatePlayerData(bool testMode = false)
    {
        newPlayerData = new SerializablePlayerData();
        newPlayerData.Level = PlayerProgression.Level;
        newPlayerData.Experience = PlayerProgression.Experience;
        newPlayerData.UnlimitedFuel = PlayerProgression.UnlimitedFuel;
        newPlayerData.Fuel = PlayerProgression.Fuel;
        newPlayerData.Credits = PlayerProgression.Credits;
        newPlayerData.Paid = PlayerProgression.Paid;
        newPlayerData.PremiumCredits = PlayerProgression.PremiumCredits;
        newPlayerData.MaxFuel = PlayerProgression.MaxFuel;
        newPlayerData.LastRefuel = PlayerProgression.LastRefuel;
        newPlayerData.TutorialCompleted = PlayerProgression.TutorialCompleted;
        newPlayerData.ShopTutorialComplete = PlayerProgression.ShopTutorialCompleted;
        newPlayerData.LastActiveVehicle = PlayerProgression.LastActiveVehicle;
        newPlayerData.Stats = PlayerProgression.Stats;
        newPlayerData.Reclaims = PlayerProgression.Reclaims;

        if (!testMode)
        {
            MergeSaveData(newPlayerData);
        }
        else
        {
            MergeTestData(newPlayerData);
        }
    }

    /// <summary>
    /// Serializes newPlayerData to compact JSON and overwrites the file under the persistent data
    /// folder, then hands the same string to the cloud manager when it is ready. Any exception is
    /// logged and swallowed, and a failure before or during the local write also skips the cloud
    /// upload.
    /// </summary>
    private static void TrySaveFile(string path = "/playerdata.dat")
    {
        
        try
        {
            Debug.Log("Trying to serialize file...");
            fsData data;
            serializer.TrySerialize(newPlayerData.GetType(), newPlayerData, out data).AssertSuccess();
            string fsMinify = fsJsonPrinter.CompressedJson(data);

            Debug.Log("Success! Saving it to hard disk...");

            // The file is written as plain text; nothing in this method applies encryption.
            File.WriteAllText(Application.persistentDataPath + path, fsMinify);

            // The cloud copy is sent only when the manager exists and is initialized; otherwise
            // the save stays local.
            if(CloudDataManager.Instance != null && CloudDataManager.Instance.IsInitialized)
            {
                CloudDataManager.Instance.SaveGameData(fsMinify, null, null);
            }
        }
        catch(Exception e)
        {
            Debug.Log("Something went wrong while serializing/saving data: " + e.Message);
        }
        
    }

    /// <summary>
    /// Builds the normal save data and writes it to a separate file name, leaving the real save
    /// untouched.
    /// </summary>
    private static void SavePlayerTestData()
    {
        CreatePlayerData(false);

        TrySaveFile("/playertestdata.dat");
    }

    //Load
    public static SerializablePlayerData LoadPlayerData(string path = "/playerdata.dat")
    {
        Debug.Log("Checking datafile...");

        SerializablePlayerData result = null;

        if (File.Exists(Application.persistentDataPath + path))
        {
            Debug.Log("Found the datafile, trying to deserialize data...");

            try
            {
                string json = File.ReadAllText(Application.persistentDataPath + path);
                string decryptedJson = string.Empty;

                if (decrypt)
                {
                    EncryptionProvider provider = new EncryptionProvider();
                    decryptedJson = provider.Decrypt(json, false, Constants.Key, Constants.Vector);
                }
                else
                {
                    decryptedJson = json;
                }

                fsData data = fsJsonParser.Parse(decryptedJson);
                object deserialized = null;
                // AssertSuccess turns a failed deserialization into an exception, which sends
                // control to the catch so that result stays null.
                serializer.TryDeserialize(data, typeof(SerializablePlayerData), ref deserialized).AssertSuccess();

                if (deserialized != null)
                {
                    Debug.Log("Succesfully parsed datafile!");
                    result = deserialized as SerializablePlayerData;
                }
            }
            catch(Exception e)
            {
                Debug.Log("Error encountered while deserializing data: " + e.Message);
            }
        }
        else
        {
            Debug.Log("Datafile not found!");
            result = null;
        }

        return result;
    }

    /// <summary>
    /// Lays saved progress over freshly built defaults, so content that is missing from the save
    /// keeps its default state. Episodes and checkpoints are matched by position and not by their
    /// saved ID or Index, so the nth saved episode lands on the nth default episode.
    /// </summary>
    public static BaseData MergeLoadData(SerializablePlayerData playerData)
    {
        BaseData localData = new BaseData();
        localData.Level = playerData.Level;
        localData.Experience = playerData.Experience;
        localData.UnlimitedFuel = playerData.UnlimitedFuel;
        localData.Paid = playerData.Paid;
        localData.Fuel = playerData.Fuel;
        localData.MaxFuel = playerData.MaxFuel;
        localData.LastRefuel = playerData.LastRefuel;
        localData.TutorialCompleted = playerData.TutorialCompleted;
        localData.ShopTutorialCompleted = playerData.ShopTutorialComplete;
        localData.LastActiveVehicle = playerData.LastActiveVehicle;
        localData.Credits = playerData.Credits;
        localData.PremiumCredits = playerData.PremiumCredits;
        localData.Reclaims = playerData.Reclaims;
        localData.Stats = playerData.Stats;

        // i walks the default episodes and j the checkpoints inside the current episode; both
        // advance only when a target slot exists.
        int i = 0;
        int j = 0;

        foreach (SerializableEpisode episode in playerData.Episodes)
        {
            // Saved episodes beyond the default list are logged and ignored.
            if(i < localData.Episodes.Count)
            {
                foreach(SerializableCheckpoint checkpoint in episode.Checkpoints)
                {
                    // Saved checkpoints beyond the episode's default count are logged and skipped.
                    if(j < localData.Episodes[i].Checkpoints.Count)
                    {
                        localData.Episodes[i].Checkpoints[j].BestTime = checkpoint.BestTime;

                        // Objective bits follow MergeSaveData's encoding: bit 1 for the first
                        // objective, 2 for the second and 4 for the third, so 5 marks the first
                        // and third as done. Bits can only set Done and never clear it.
                        if((checkpoint.ObjectivesCompleted & 1) == 1)
                        {
                            localData.Episodes[i].Checkpoints[j].Objectives[0].Done = true;
                        }

                        if((checkpoint.ObjectivesCompleted & 2) == 2)
                        {
                            localData.Episodes[i].Checkpoints[j].Objectives[1].Done = true;
                        }

                        if((checkpoint.ObjectivesCompleted & 4) == 4)
                        {
                            localData.Episodes[i].Checkpoints[j].Objectives[2].Done = true;
                        }

                        localData.Episodes[i].Checkpoints[j].Unlocked = checkpoint.Unlocked;

                        j++;
                    }
                    else
                    {
                        Debug.Log(" j >= " + localData.Episodes[i].Checkpoints.Count);
                    }
                }

                // Every episode present in the save is made available, because MergeSaveData
                // writes only available episodes.
                localData.Episodes[i].Available = true;

                // If episode i was reached, the episode before it counts as finished, so its boss
                // is marked beaten; the first episode has nothing before it.
                if(i > 0)
                {
                    localData.Episodes[i - 1].BossBeaten = true;
                }
                
                localData.Episodes[i].EndlessScore = episode.EndlessScore;

                i++;
                // Resets the checkpoint position for the next episode.
                j = 0;
            }
            else
            {
                Debug.Log(" i >= " + localData.Episodes.Count);
            }
        }

        // Vehicles are matched by ID, and saved IDs with no default vehicle are dropped silently.
        foreach(SerializableVehicle boughtVehicle in playerData.BoughtVehicles)
        {
            FreakData.Vehicle currentVehicle = localData.Vehicles.FirstOrDefault(x => x.GetID() == boughtVehicle.ID);

            if(currentVehicle != null)
            {
                currentVehicle.Bought = boughtVehicle.Bought;
                currentVehicle.TopSpeedUpgrades = boughtVehicle.TopSpeedUpgrades;
                currentVehicle.SpinUpgrades = boughtVehicle.SpinUpgrades;
                currentVehicle.TireUpgrades = boughtVehicle.TireUpgrades;
                currentVehicle.SuspensionUpgrades = boughtVehicle.SuspensionUpgrades;
            }
        }

        // Freak items are matched by ID the same way, and unknown IDs are ignored.
        foreach(SerializableFreakItem boughtFreakItem in playerData.BoughtFreakItems)
        {
            FreakData.FreakItem currentFreakItem = localData.FreakItems.FirstOrDefault(x => x.ID == boughtFreakItem.ID);

            if(currentFreakItem != null)
            {
                currentFreakItem.Bought = boughtFreakItem.Bought;
                currentFreakItem.Count = boughtFreakItem.Count;
                currentFreakItem.Enabled = boughtFreakItem.Enabled;
            }
        }

        return localData;
    }

    /// <summary>
    /// Fills newData's lists from PlayerProgression and keeps only progress worth storing:
    /// available episodes, unlocked checkpoints, bought vehicles, and items that are bought or
    /// enabled. It always returns true.
    /// </summary>
    private static bool MergeSaveData(SerializablePlayerData newData)
    {
        bool success = true;

        newData.Episodes = new List<SerializableEpisode>();
        newData.BoughtVehicles = new List<SerializableVehicle>();
        newData.BoughtFreakItems = new List<SerializableFreakItem>();

        foreach (FreakData.Episode episode in PlayerProgression.Episodes)
        {
            if (episode.Available)
            {
                SerializableEpisode localEpisode = new SerializableEpisode();
                localEpisode.ID = episode.Code;
                localEpisode.Checkpoints = new List<SerializableCheckpoint>();
                // Counts only unlocked checkpoints, so the stored Index is the position among
                // saved checkpoints and may differ from the checkpoint's position in the episode.
                int checkpointIndex = 0;

                foreach (CheckpointData checkpoint in episode.Checkpoints)
                {
                    if (checkpoint.Unlocked)
                    {
                        SerializableCheckpoint localCheckpoint = new SerializableCheckpoint();
                        localCheckpoint.Index = checkpointIndex;
                        localCheckpoint.BestTime = checkpoint.BestTime;

                        // Packs objective completion into a bitmask with one doubling bit per
                        // objective: 1, 2, 4 and so on. With the first two done the value is 3.
                        int objFlag = 1;
                        foreach (Objective obj in checkpoint.Objectives)
                        {
                            if (obj.Done)
                            {
                                localCheckpoint.ObjectivesCompleted += objFlag;
                            }

                            objFlag *= 2;
                        }

                        localCheckpoint.Unlocked = checkpoint.Unlocked;

                        localEpisode.Checkpoints.Add(localCheckpoint);

                        checkpointIndex++;
                    }
                }
                localEpisode.EndlessScore = episode.EndlessScore;

                newData.Episodes.Add(localEpisode);
            }
        }

        foreach (FreakData.Vehicle boughtVehicle in PlayerProgression.Vehicles)
        {
            if (boughtVehicle.Bought)
            {
                newData.BoughtVehicles.Add(new SerializableVehicle
                {
                    ID = boughtVehicle.GetID(),
                    Bought = true,
                    TopSpeedUpgrades = boughtVehicle.TopSpeedUpgrades,
                    SpinUpgrades = boughtVehicle.SpinUpgrades,
                    SuspensionUpgrades = boughtVehicle.SuspensionUpgrades,
                    TireUpgrades = boughtVehicle.TireUpgrades
                });
            }
        }

        foreach (FreakData.FreakItem freakItem in PlayerProgression.FreakItems)
        {
            // Items that are enabled but not bought are kept as well, so their Enabled state
            // survives a reload.
            if (freakItem.Bought || freakItem.Enabled)
            {
                newData.BoughtFreakItems.Add(
                    new SerializableFreakItem
                    {
                        ID = freakItem.ID,
                        Bought = freakItem.Bought,
                        Enabled = freakItem.Enabled,
                        Count = freakItem.Count
                    }
                );
            }
        }

        return success;
    }

    private static void MergeTestData(SerializablePlayerData newData)
    {
    }

    public static void SaveGhostCar(GhostCarData ghostCar, int episode, int checkpoint)
    {
        try
        {
            fsData data;
            serializer.TrySerialize(ghostCar.GetType(), ghostCar, out data).AssertSuccess();

            Directory.CreateDirectory(Application.persistentDataPath + "/GhostCars");
            File.WriteAllText(GetGhostCarPath(episode, checkpoint), fsJsonPrinter.CompressedJson(data));
        }
        catch(Exception e)
        {
            Debug.Log("Something went wrong while serializing/saving ghost car: " + e.Message);
        }
    }

    /// <summary>
    /// Gives null when no car was saved for the checkpoint or its file can't be read.
    /// </summary>
    public static GhostCarData LoadGhostCar(int episode, int checkpoint)
    {
        GhostCarData result = null;
        string path = GetGhostCarPath(episode, checkpoint);

        if (File.Exists(path))
        {
            try
            {
                fsData data = fsJsonParser.Parse(File.ReadAllText(path));
                object deserialized = null;
                serializer.TryDeserialize(data, typeof(GhostCarData), ref deserialized).AssertSuccess();
                result = deserialized as GhostCarData;
            }
            catch(Exception e)
            {
                Debug.Log("Error encountered while deserializing ghost car: " + e.Message);
            }
        }
        else
        {
            Debug.Log("Ghost car not found!");
        }

        return result;
    }


    /// <summary>
    /// Builds the per-checkpoint file path; episode 2 and checkpoint 3 give GhostCars/2_3.dat under
    /// the persistent data folder.
    /// </summary>
    public static string GetGhostCarPath(int episode, int checkpoint)
    {
        string result = string.Empty;
        result = Application.persistentDataPath + "/GhostCars/" + episode + "_" + checkpoint + ".dat";

        return result;
    }

    //Creation of data elements
    #region DataCreation
    public static List<FreakData.Vehicle> CreateBaseVehicles()
    {
        var vehicles = new List<FreakData.Vehicle>();

        for (int i = 0; i < 7; i++)
        {
            switch (i)
            {
                case 1:
                    FreakData.HillbillyCar hillbillyCar = new FreakData.HillbillyCar();
                    vehicles.Add(hillbillyCar);
                    break;
                case 2:
                    FreakData.GhettoCar ghettoCar = new FreakData.GhettoCar();
                    vehicles.Add(ghettoCar);
                    break;
                case 3:
                    FreakData.ScifiCar scifiCar = new FreakData.ScifiCar();
                    vehicles.Add(scifiCar);
                    break;
                case 4:
                    FreakData.TankCar tankCar = new FreakData.TankCar();
                    vehicles.Add(tankCar);
                    break;
                case 5:
                    FreakData.EscobarCar escobarCar = new FreakData.EscobarCar();
                    vehicles.Add(escobarCar);
                    break;
                case 6:
                    FreakData.DolanCar dolanCar = new FreakData.DolanCar();
                    vehicles.Add(dolanCar);
                    break;
            }
        }

        return vehicles;
    }

    /// <summary>
    /// Produces the seven base episodes in a fixed order, from Hillbilly to Pyroland. MergeLoadData
    /// maps saved episodes onto this list by position, so reordering it moves saved progress onto
    /// other episodes.
    /// </summary>
    public static List<FreakData.Episode> CreateBaseEpisodes()
    {
        var episodes = new List<FreakData.Episode>();

        for (int i = 0; i < 7; i++)
        {
            switch (i)
            {
                case 0:
                    FreakData.Hillbilly hillbillyEpisode = new FreakData.Hillbilly();
                    episodes.Add(hillbillyEpisode);
                    break;
                case 1:
                    FreakData.Ghetto ghettoEpisode = new FreakData.Ghetto();
                    episodes.Add(ghettoEpisode);
                    break;
                case 2:
                    FreakData.Scifi scifiEpisode = new FreakData.Scifi();
                    episodes.Add(scifiEpisode);
                    break;
                case 3:
                    FreakData.Communism communismEpisode = new FreakData.Communism();
                    episodes.Add(communismEpisode);
                    break;
                case 4:
                    FreakData.Escobar escobarEpisode = new FreakData.Escobar();
                    episodes.Add(escobarEpisode);
                    break;
                case 5:
                    FreakData.Episode circusEpisode = new FreakData.FreakCircus();
                    episodes.Add(circusEpisode);
                    break;
                case 6:
                    FreakData.Episode pyrolandEpisode = new FreakData.Pyroland();
                    episodes.Add(pyrolandEpisode);
                    break;
            }
        }

        return episodes;
    }

    /// <summary>
    /// Returns maxCount checkpoints, each initialized with its index from 0 up and the episode
    /// code; zero or a negative count gives an empty list.
    /// </summary>
    public static List<CheckpointData> CreateBaseCheckpoints(Enums.Episode episodeCode, int maxCount)
    {
        List<CheckpointData> checkpoints = new List<CheckpointData>();

        for (int i = 0; i < maxCount; i++)
        {
            CheckpointData checkpoint = new CheckpointData();
            checkpoint.Init(i, episodeCode);
            checkpoints.Add(checkpoint);
        }

        return checkpoints;
    }

    //All Freakitems are baked and ready here
    public static List<FreakData.FreakItem> CreateFreakItems()
    {
        // MergeLoadData finds items by ID, and GetFreakItem finds them by type.
        var freakItems = new List<FreakData.FreakItem>
        {
            new FreakData.Boost(),
            new FreakData.Helmet(),
            new FreakData.UnlimitedHelmet(),
            new FreakData.PowerGrip(),
            new FreakData.GhostCar(),
            new FreakData.Magnet(),
            new FreakData.Spring(),
            new FreakData.Ballon(),
            new FreakData.ExtraTime(),
        };

        return freakItems;
    }

    #endregion

    /// <summary>
    /// Marks every episode available, every checkpoint unlocked and every objective done, in memory
    /// only; the change persists at the next SavePlayerData.
    /// </summary>
    public static void UnlockLevels()
    {
        foreach(FreakData.Episode episode in PlayerProgression.Episodes)
        {
            episode.Available = true;

            foreach(CheckpointData checkpoint in episode.Checkpoints)
            {
                checkpoint.Unlocked = true;

                foreach(Objective obj in checkpoint.Objectives)
                {
                    obj.Done = true;
                }
            }
        }
    }

    #region HelperMethods

    //Registers whether or not the storyline has been shown this session
    public static bool IsPrologueShown
    {
        get
        {
            // Reads true for any stored value other than "FALSE"; an unset key defaults to
            // "FALSE", so it reads false.
            if (PlayerPrefs.GetString("PROLOGUE_SHOWN", "FALSE") == "FALSE")
            {
                return false;
            }

            return true;
        }
        set
        {
            if (value)
            {
                PlayerPrefs.SetString("PROLOGUE_SHOWN", "TRUE");
            }
            else
            {
                PlayerPrefs.SetString("PROLOGUE_SHOWN", "FALSE");
            }
        }
    }

    /// <summary>
    /// A negative value deducts credits; the sum is passed on without a range check.
    /// </summary>
    public static void AddPremiumCredits(int value)
    {
        int current = PlayerProgression.PremiumCredits;
        int sum = current + value;

        SetPremiumCredits(sum);
    }

    public static void SetPremiumCredits(int value)
    {
        // The menu UI is refreshed right away, so this needs UIManagerMenu.instance to be set.
        PlayerProgression.PremiumCredits = value;

        UIManagerMenu.instance.UpdateStats();

    }

    public static void SetOption(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }

    public static bool GetSFXEnabled()
    {
        bool result = false;
        // Only the exact string "TRUE" counts as enabled, and an unset key defaults to enabled;
        // the same rule applies to music and gore below.
        string value = PlayerPrefs.GetString("SFX_ENABLED", "TRUE");

        if(value == "TRUE")
        {
            result = true;
        }
        else
        {
            result = false;
        }

        return result;
    }

    public static bool GetMusicEnabled()
    {
        bool result = false;
        string value = PlayerPrefs.GetString("MUSIC_ENABLED", "TRUE");

        if(value == "TRUE")
        {
            result = true;
        }
        else
        {
            result = false;
        }

        return result;
    }

    public static bool GetGoreEnabled()
    {
        bool result = false;
        string value = PlayerPrefs.GetString("GORE_ENABLED", "TRUE");

        if(value == "TRUE")
        {
            result = true;
        }
        else
        {
            result = false;
        }

        return result;
    }

    //Parses a number from a string
    public static int ParseNumber(string value)
    {
        int result = -1;

        // Takes the first run of digits, so "Level12b3" gives 12 and "-5" gives 5. With no digits,
        // or a run too long for an int, TryParse fails and the result is -1.
        string parsedString = Regex.Match(value, @"\d+").Value;

        if (Int32.TryParse(parsedString, out result))
        {
            return result;
        }

        return -1;
    }

    public static string GetLanguageString()
    {
        string result = string.Empty;
        // An empty result means no language has been stored yet.
        result = PlayerPrefs.GetString("CURRENT_LANGUAGE", string.Empty);

        return result;
    }

    public static void SetLanguage(string value)
    {
        PlayerPrefs.SetString("CURRENT_LANGUAGE", value);
    }

    #region ConvenienceMethods
    //Converts a second-time into a readable format of minutes:seconds & optionally milliseconds
    public static string GetClockFormat(float value, Enums.ClockFormat clockFormat = Enums.ClockFormat.Basic)
    {
        string result = string.Empty;

        // Only the minutes component of the TimeSpan is shown in Basic and WatchClock, so whole
        // hours drop out of those formats. For example, 83.5 seconds gives "1:23", WatchClock
        // gives "1:23.50" (500 ms / 10) and Casual gives "0:01:23".
        TimeSpan timeSpan = TimeSpan.FromSeconds(value);

        if (clockFormat == Enums.ClockFormat.WatchClock)
        {
            result = string.Format("{0:D1}:{1:D2}.{2:D2}", timeSpan.Minutes, timeSpan.Seconds, timeSpan.Milliseconds / 10);
        }
        else if (clockFormat == Enums.ClockFormat.Basic)
        {
            result = string.Format("{0:D1}:{1:D2}", timeSpan.Minutes, timeSpan.Seconds);
        }
        else if (clockFormat == Enums.ClockFormat.Casual)
        {
            result = string.Format("{0:D1}:{1:D2}:{2:D2}", timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
        }

        return result;
    }

    public static void UseFuel(int amount)
    {
        // A full tank means no refill timer is running, so the five-minute clock starts now with
        // the first unit used.
        if(PlayerProgression.Fuel == PlayerProgression.MaxFuel)
        {
            PlayerProgression.LastRefuel = DateTime.Now;
        }

        PlayerProgression.Fuel -= amount;

        // Recomputes refill progress and reschedules the tank-full notification for the new fuel
        // level.
        InitFuel();
    }

    /// <summary>
    /// Adds one fuel unit for each whole five minutes since LastRefuel, up to MaxFuel, and moves
    /// LastRefuel forward by the time used up so that partial progress carries over. For example,
    /// with Fuel 3/10 and LastRefuel 12 minutes ago, two units are added, LastRefuel moves forward
    /// 10 minutes, and the tank is full 35 minutes after that.
    /// </summary>
    public static void InitFuel(bool updateNotifications = true)
    {
        if(!PlayerProgression.UnlimitedFuel)
        {
            DateTime newStart = PlayerProgression.LastRefuel;

            // Nothing changes when the tank is full or fuel is unlimited, so LastRefuel then keeps
            // its old value.
            if(PlayerProgression.Fuel < PlayerProgression.MaxFuel)
            {
                while(newStart.AddMinutes(5) < DateTime.Now && PlayerProgression.Fuel < PlayerProgression.MaxFuel)
                {
                    PlayerProgression.Fuel++;
                    newStart = newStart.AddMinutes(5);
                }

                PlayerProgression.LastRefuel = newStart;

                // The full-tank time and notification are set only while fuel is still missing
                // after the catch-up.
                if(PlayerProgression.Fuel < PlayerProgression.MaxFuel)
                {
                    int amountMissing = PlayerProgression.MaxFuel - PlayerProgression.Fuel;
                    GameInfo.TimeForFullTank = PlayerProgression.LastRefuel + TimeSpan.FromMinutes(amountMissing * 5);

                    if (updateNotifications)
                    {
                        // Uses notification id 200 with a delay in whole seconds until
                        // TimeForFullTank. Passing updateNotifications as false updates only the
                        // fuel state.
                        LocalNotificationService.Instance.ScheculeLocalNotification(200, "Freak Circus Racing", Translatable.GetTranslation("Common.TankFullNotification", false), (int)GameInfo.TimeForFullTank.Subtract(DateTime.Now).TotalSeconds);
                    }
                    
                }
            }
        }
    }

    /// <summary>
    /// Time until the next fuel unit, or zero when full; it can be negative if LastRefuel is more
    /// than five minutes old because InitFuel has not run since.
    /// </summary>
    public static TimeSpan UpdateFuelTimer()
    {
        TimeSpan timeUntilRefuel = TimeSpan.Zero;

        if (PlayerProgression.Fuel < PlayerProgression.MaxFuel)
        {
            timeUntilRefuel = PlayerProgression.LastRefuel.AddMinutes(5) - DateTime.Now;
        }

        return timeUntilRefuel;
    }

    /// <summary>
    /// Gives text such as "3/10" from the current and maximum fuel.
    /// </summary>
    public static string GetFuelText()
    {
        string result = string.Empty;

        StringBuilder sb = new StringBuilder();
        sb.Append(PlayerProgression.Fuel);
        sb.Append("/");
        sb.Append(PlayerProgression.MaxFuel);

        result = sb.ToString();

        return result;
    }

    public static string GetStarText(int currentStars, int requiredStars)
    {
        string result = string.Empty;

        StringBuilder sb = new StringBuilder();
        sb.Append(currentStars);
        sb.Append("/");
        sb.Append(requiredStars);

        result = sb.ToString();

        return result;
    }

    //checks which episode to return to after a game is cancelled/lost/won
    public static Enums.Episode GetCurrentEpisode(List<FreakData.Episode> episodes)
    {
        Enums.Episode result = Enums.Episode.Hillbilly;

        foreach (FreakData.Episode episode in episodes)
        {
            if(!episode.BossBeaten)
            {
                result = episode.Code;
                break;
            }
        }

        return result;
    }

    //creates list of upgrade-prices
    public static float[] CreatePriceList(float basePrice, float[] multiplier)
    {
        List<float> priceList = new List<float>();
        priceList.Add(basePrice);
        priceList.Add(priceList[0] * multiplier[0]);
        priceList.Add(priceList[1] * multiplier[1]);
        priceList.Add(priceList[2] * multiplier[2]);
        priceList.Add(priceList[3] * multiplier[3]);
        priceList.Add(priceList[4] * multiplier[4]);

        return priceList.ToArray();
    }

    public static Enums.AndroidFamily ParseAndroidVersion()
    {
        // Any OS string that matches neither pattern, including non-Android systems, counts as
        // Four.
        Enums.AndroidFamily result = Enums.AndroidFamily.Four;

        if(SystemInfo.operatingSystem.Contains("Android OS 2."))
        {
            result = Enums.AndroidFamily.Two;
        }
        else if (SystemInfo.operatingSystem.Contains("Android OS 4."))
        {
            result = Enums.AndroidFamily.Four;
        }

        return result;
    }

    //Available Classidentifier
    public static FreakItem GetFreakItem<FreakItem>()
    {
        return PlayerProgression.FreakItems.OfType<FreakItem>().First();
    }

    /// <summary>
    /// Returns the Level of the first reclaim for the achievement, or 0 when there is none.
    /// </summary>
    public static int GetAchievementReclaims(Enums.Achievement achievement)
    {
        int result = 0;

        foreach (Reclaim reclaim in PlayerProgression.Reclaims)
        {
            if (reclaim.AchievementType == achievement)
            {
                result = reclaim.Level;
                break;
            }
        }

        return result;
    }

    //Checks if an objects world position is being captured by the specified camera
    public static bool IsVisibleOnCamera(Camera camera, Vector3 position)
    {
        bool result = false;

        // Visible means both viewport x and y lie within 0 to 1 inclusive.
        Vector3 screenPos = camera.WorldToViewportPoint(position);

        if (screenPos.x >= 0 && screenPos.x <= 1 && screenPos.y >= 0 && screenPos.y <= 1)
        {
            return true;
        }

        return result;
    }

    public static bool IsLanguageSupported(string languageCode)
    {
        bool result = false;

        foreach(string current in Constants.AvailableLanguages)
        {
            if(current == languageCode)
            {
                result = true;
                break;
            }
        }

        return result;
    }

    /// <summary>
    /// Allows auto-rotation between the two landscape orientations only.
    /// </summary>
    public static void SetScreenSettings()
    {
        Screen.autorotateToPortrait = false;
        Screen.autorotateToPortraitUpsideDown = false;
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.orientation = ScreenOrientation.AutoRotation;
    }

    public static void SetFrameCap()
    {
        Application.targetFrameRate = 60;
    }

    /// <summary>
    /// Codes not listed here fall back to HillbillyCar.
    /// </summary>
    public static FreakData.Vehicle CreateVehicle(Enums.Vehicle code)
    {
        switch(code)
        {
            case Enums.Vehicle.First:
                return new FreakData.HillbillyCar();
            case Enums.Vehicle.Second:
                return new FreakData.GhettoCar();
            case Enums.Vehicle.Third:
                return new FreakData.ScifiCar();
            case Enums.Vehicle.Fourth:
                return new FreakData.TankCar();
            case Enums.Vehicle.Fifth:
                return new FreakData.EscobarCar();
            case Enums.Vehicle.Sixth:
                return new FreakData.DolanCar();
            case Enums.Vehicle.Seventh:
                return new FreakData.FiretruckCar();
            case Enums.Vehicle.Eighth:
                return new FreakData.DragsterCar();
            case Enums.Vehicle.Ninth:
                return new FreakData.SledCar();
            case Enums.Vehicle.Tenth:
                return new FreakData.MadbillyCar();
            case Enums.Vehicle.Eleventh:
                return new FreakData.PopemobileCar();
            default:
                return new FreakData.HillbillyCar();
        }
    }

    /// <summary>
    /// Codes not listed here fall back to the Hillbilly episode.
    /// </summary>
    public static FreakData.Episode CreateEpisode(Enums.Episode code)
    {
        switch(code)
        {
            case Enums.Episode.Prologue:
                return new FreakData.Prologue();
            case Enums.Episode.Hillbilly:
                return new FreakData.Hillbilly();
            case Enums.Episode.Ghetto:
                return new FreakData.Ghetto();
            case Enums.Episode.Scifi:
                return new FreakData.Scifi();
            case Enums.Episode.Communism:
                return new FreakData.Communism();
            case Enums.Episode.Escobar:
                return new FreakData.Escobar();
            case Enums.Episode.FreakCircus:
                return new FreakData.FreakCircus();
            case Enums.Episode.Pyroland:
                return new FreakData.Pyroland();
            case Enums.Episode.Dragrace:
                return new FreakData.Dragrace();
            case Enums.Episode.Winter:
                return new FreakData.Winter();
            case Enums.Episode.Madbilly:
                return new FreakData.Madbilly();
            case Enums.Episode.Holydriver:
                return new FreakData.HolyDriver();
            default:
                return new FreakData.Hillbilly();
        }
    }
    #endregion
}
    #endregion
