/*
 * Plain stand-in for the cloud save service: the saved text goes to cloud/playerdata.dat under
 * Application.persistentDataPath.
 */
using System;
using System.IO;
using UnityEngine;

public class CloudDataManager
{
    //Attributes
    public static CloudDataManager Instance = new CloudDataManager();
    public bool IsInitialized = true;

    //Methods
    /// <summary>
    /// Writes data and calls whichever callback is given; with no failure callback an error is thrown
    /// to the caller.
    /// </summary>
    public void SaveGameData(string data, Action onSuccess, Action<string> onFailure)
    {
        try
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/cloud");
            File.WriteAllText(Application.persistentDataPath + "/cloud/playerdata.dat", data);
        }
        catch (Exception e) when (onFailure != null)
        {
            onFailure(e.Message);
            return;
        }

        onSuccess?.Invoke();
    }
}
