/*
 * A recorded ghost car, saved one file for each episode and checkpoint by SaveGhostCar; no code
 * reads a member of it yet.
 */
using System;

[Serializable]
public class GhostCarData
{
}
