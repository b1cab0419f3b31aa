using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts a test as a new player would: fresh prefs, the host's scenes, typed host commands.
static class Play
{
    public static StringWriter Log;

    public static void Start()
    {
        Scenes.Register();
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        MyGameManager gm = MyGameManager.GetInstance();
        gm.ResetGameData();
        gm.curLevel = 1;
        gm.isPC = false;
        SDKManager.Instance().isPaid = false;
        Engine.HasQuit = false;
        Log = new StringWriter();
        Console.SetOut(Log);
        Engine.LoadScene("Conver");
        Engine.Step();
    }

    // Main menu, level select, level N, then the brushes come down (control returns after 2 s).
    public static void City(int level = 1)
    {
        Start();
        Do("tap start", "tap level" + level.ToString("00"), "wait 2.5");
    }

    public static void Do(params string[] lines)
    {
        foreach (string line in lines) Program.Command(line);
    }

    public static GameObject Find(string name) { return Engine.FindAny(name); }
    public static T Get<T>(string name) { return Find(name).GetComponent<T>(); }
}
