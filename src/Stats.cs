/*
 * The player's statistics and character upgrades, which no code reads yet, and the reclaims of
 * achievements, each with the level reached.
 */
using System;

[Serializable]
public class Stats
{
}

public class CharacterUpgrade
{
}

[Serializable]
public class Reclaim
{
    public Enums.Achievement AchievementType;
    public int Level;
}
