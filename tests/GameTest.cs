/*
 * Base of the tests: the game's state is static, so the tests run one at a time, and each one
 * starts uninitialized with Application.persistentDataPath at a fresh folder.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected string Folder;

    protected GameTest()
    {
        Folder = Directory.CreateTempSubdirectory("game").FullName;
        Application.persistentDataPath = Folder;
        PlayerProgression.Initialized = false;
    }

    public void Dispose()
    {
        Directory.Delete(Folder, true);
    }
}
