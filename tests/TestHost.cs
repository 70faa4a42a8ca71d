// Test helper: boots the program as the start does, in a fresh data folder, with the online
// stand-in pointed at a folder of its own.
using System;
using System.IO;
using System.Runtime.InteropServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class TestHost
{
    [DllImport("libc")]
    public static extern int setenv(string name, string value, int overwrite);

    // The online stand-in answers "not owned"; only a test's own call sets the expansion owned.
    [DllImport("FOCAL_Lanlevex")]
    static extern void FOCAL_StandInSetDLCOwned(int appId, int owned);

    public static void SetExpansionOwned(bool owned)
    {
        FOCAL_StandInSetDLCOwned(0, owned ? 1 : 0);
    }

    public static string Boot(string dataPath = null)
    {
        EngineHost.Reset();
        // What a fresh process starts with.
        GameControl.networkPlay = false;
        ButtonPanel.isPopupActive = false;
        ButtonPanel.popupDialog = null;
        dataPath = dataPath ?? NewFolder();
        setenv("FOCAL_ONLINE_DIR", Path.Combine(dataPath, "online"), 1);
        Program.Start(dataPath, 1920, 1080);
        return dataPath;
    }

    public static string NewFolder()
    {
        string dir = Path.Combine(Path.GetTempPath(), "lanlevex-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    public static string Screen { get { return Program.ScreenText(); } }

    /// <summary>Types the commands; a command may hold several, comma-separated.</summary>
    public static void Type(params string[] commands)
    {
        foreach (string command in string.Join(",", commands).Split(",", StringSplitOptions.RemoveEmptyEntries))
            Assert.True(Program.Command(command), command);
    }

    /// <summary>Runs the test with the expansion owned, by the test's own call, and unowned after.</summary>
    public static void WithExpansion(Action test)
    {
        SetExpansionOwned(true);
        try { test(); }
        finally { SetExpansionOwned(false); }
    }
}
