using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the host at a scene with its own save folder, and runs commands as a player would.
public abstract class GameTest : IDisposable
{
    protected readonly string saveFolder = Directory.CreateTempSubdirectory().FullName;
    readonly TextWriter console = Console.Out;
    StringWriter output;

    protected GameTest()
    {
        Application.persistentDataPath = saveFolder;
        DataScript.introPlayed = false;
    }

    protected void Start(string scene)
    {
        output = new StringWriter();
        Console.SetOut(output);
        Host.Start(scene);
    }

    // Runs each command and returns what the host printed meanwhile.
    protected string Run(params string[] commands)
    {
        int from = output.GetStringBuilder().Length;
        foreach (var command in commands) Host.Run(command);
        return output.ToString().Substring(from);
    }

    protected static string Scene => SceneManager.GetActiveScene().name;
    protected static DataScript Data => DataScript.data;
    protected static T Script<T>() where T : MonoBehaviour => (T)Host.script;
    protected static GameObject Find(string name) => GameObject.Find(name);

    // Reads the save file into the data, as a scene's Start does.
    protected static void LoadSave() => new GameObject("Loader").AddComponent<SaveLoad>().Load();

    // Writes a save file as the game would, with the given levels unlocked.
    protected static void SaveProgress(int levelSelected, params int[] unlocked)
    {
        PlayerLoop.Reset();
        var go = new GameObject("Saver");
        go.AddComponent<DataScript>();
        foreach (var n in unlocked) typeof(DataScript).GetField("level" + n + "Unlocked").SetValue(DataScript.data, true);
        DataScript.data.levelSelected = levelSelected;
        go.AddComponent<SaveLoad>().Save();
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Directory.Delete(saveFolder, true);
    }
}
