/*
 * The save format: what CreatePlayerData and MergeSaveData write to playerdata.dat and
 * MergeLoadData reads back. Only available episodes, unlocked checkpoints, bought vehicles and
 * bought or enabled items are stored.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class SerializablePlayerData
{
    public int Level;
    public int Experience;
    public bool UnlimitedFuel;
    public int Fuel;
    public int Credits;
    public bool Paid;
    public int PremiumCredits;
    public int MaxFuel;
    public DateTime LastRefuel;
    public bool TutorialCompleted;
    public bool ShopTutorialComplete;
    public int LastActiveVehicle;
    public Stats Stats;
    public List<Reclaim> Reclaims;
    public List<SerializableEpisode> Episodes;
    public List<SerializableVehicle> BoughtVehicles;
    public List<SerializableFreakItem> BoughtFreakItems;
}

[Serializable]
public class SerializableEpisode
{
    public Enums.Episode ID;
    public List<SerializableCheckpoint> Checkpoints;
    public int EndlessScore;
}

[Serializable]
public class SerializableCheckpoint
{
    public int Index;
    public float BestTime;
    /// <summary>
    /// One bit an objective: 1 for the first, 2 for the second, 4 for the third.
    /// </summary>
    public int ObjectivesCompleted;
    public bool Unlocked;
}

[Serializable]
public class SerializableVehicle
{
    public int ID;
    public bool Bought;
    public int TopSpeedUpgrades;
    public int SpinUpgrades;
    public int TireUpgrades;
    public int SuspensionUpgrades;
}

[Serializable]
public class SerializableFreakItem
{
    public int ID;
    public bool Bought;
    public bool Enabled;
    public int Count;
}
