/*
 * The whole of a player's progress in its running form, which SetData writes into
 * PlayerProgression. A new BaseData holds what a new game starts from.
 */
using System;
using System.Collections.Generic;

public class BaseData
{
    //Attributes
    public List<FreakData.Episode> Episodes;
    public List<FreakData.Vehicle> Vehicles;
    public List<FreakData.FreakItem> FreakItems;
    public int Credits;
    public int PremiumCredits;
    public bool UnlimitedFuel;
    public int Level;
    public bool Paid;
    public int Experience;
    public List<Reclaim> Reclaims;
    public int Fuel;
    public Stats Stats;
    public int MaxFuel;
    public DateTime LastRefuel;
    public bool TutorialCompleted;
    public bool ShopTutorialCompleted;
    public int LastActiveVehicle;

    //Methods
    /// <summary>
    /// The defaults: a full tank of 10, the first episode available with its first checkpoint
    /// unlocked, and the first vehicle bought.
    /// </summary>
    public BaseData()
    {
        Episodes = BellariaUtils.CreateBaseEpisodes();
        Vehicles = BellariaUtils.CreateBaseVehicles();
        FreakItems = BellariaUtils.CreateFreakItems();
        Reclaims = new List<Reclaim>();
        Stats = new Stats();
        MaxFuel = 10;
        Fuel = 10;
        LastRefuel = DateTime.Now;
        Episodes[0].Available = true;
        Episodes[0].Checkpoints[0].Unlocked = true;
        Vehicles[0].Bought = true;
    }
}
