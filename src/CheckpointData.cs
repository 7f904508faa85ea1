/*
 * One checkpoint of an episode as it runs: its best time, whether it is unlocked, and its three
 * objectives, whose Done flags the save packs into the bits 1, 2 and 4.
 */
using System.Collections.Generic;

public class CheckpointData
{
    //Attributes
    public int Index;
    public Enums.Episode Episode;
    public float BestTime;
    public bool Unlocked;
    public List<Objective> Objectives;

    //Methods
    public void Init(int index, Enums.Episode episode)
    {
        Index = index;
        Episode = episode;
        Objectives = new List<Objective> { new Objective(), new Objective(), new Objective() };
    }
}

public class Objective
{
    public bool Done;
}
