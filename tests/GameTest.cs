using System;
using System.IO;
using CnControls;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is static, as Unity is: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts as a player would after installing: the bundled data, music and
/// sound on, a fresh store. One saved-progress folder serves the whole run, since some
/// scripts open their connection once.</summary>
public abstract class GameTest
{
    static readonly string Save = Path.Combine(Path.GetTempPath(), "bruja-tests-" + Environment.ProcessId);

    static GameTest()
    {
        Directory.CreateDirectory(Save);
        Application.persistentDataPath = Save;
        Scenes.Register();
    }

    protected GameTest()
    {
        new DataService("1.db");
        using (var connection = new SQLite.SQLiteConnection(Path.Combine(Save, "1.db")))
        {
            connection.Execute("attach database ? as bundled", Path.Combine(Application.dataPath, "assets", "1.db"));
            foreach (var table in new[] { "Character", "Objeto", "Enemy", "Has", "Config", "Logro" })
            {
                connection.Execute("delete from " + table);
                connection.Execute("insert into " + table + " select * from bundled." + table);
            }
        }
        Time.timeScale = 1;
        CnInputManager.SetAxis("Horizontal", 0);
        CnInputManager.SetAxis("Vertical", 0);
        StandInStore.SetPays(false);
        UnityEngine.Random.InitState(1);
    }

    protected static DataService Db => new DataService("1.db");

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Player.Frames(1);
    }

    protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    protected static void Tap(string nameOrLabel) => Assert.True(Player.Tap(nameOrLabel), "no button " + nameOrLabel);

    /// <summary>Marks trophies done, as if earned.</summary>
    protected static void Done(params int[] ids)
    {
        foreach (int id in ids) Db.SetLogroDone(id);
    }
}
