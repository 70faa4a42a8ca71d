/*
 * Wraps a native menu library for managed callers. Each call that changes the menu's state (Init,
 * ChangeOption, PutSettings) then re-reads every entry, so callers always get a fresh snapshot of
 * the menu. The native side returns entries as a flat list of strings, three per entry: name,
 * setting and enabled flag. GetSettings and PutSettings move the whole configuration as one 32-bit
 * value.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;    // required by DllImport

//==============================================================
//  2600Menu InteropServices
//

public class Lanlevex2600Menu
{
    public class Entry
    {
        public string name, setting;
        public bool enabled;
        public override string ToString()
        {
            return name + " --- " + setting + " (" + (enabled ? "enabled" : "DISABLED") + ")";
        }
    }

    public static Entry[] Init(int min_players)
    {
        // A negative player count returns an empty array and never calls the native init.
        if(min_players < 0)
            return new Entry[0];
        Plugin2600Menu.FOCAL_Lanlevex2600MenuInit(min_players);

        return GetAllEntries();
    }

    public static Entry[] ChangeOption(int option, int delta)
    {
        Plugin2600Menu.FOCAL_Lanlevex2600MenuChange(option, delta);
        return GetAllEntries();
    }

    public static UInt32 GetSettings()
    {
        return Plugin2600Menu.FOCAL_Lanlevex2600MenuGetSetting();
    }

    public static Entry[] PutSettings(UInt32 value)
    {
        Plugin2600Menu.FOCAL_Lanlevex2600MenuPutSetting(value);
        return GetAllEntries();
    }

    public static int BoardSetup(int value)
    {
        return Plugin2600Menu.FOCAL_Lanlevex2600BoardSetup(value);
    }

    public static Entry[] GetAllEntries()
    {
        // Length counts strings, not entries: for example, 6 strings give 2 entries, read from
        // string indices 0–2 and 3–5.
        int length = Plugin2600Menu.FOCAL_Lanlevex2600MenuGetLength();
        Entry[] entries = new Entry[length/3];

        for(int i = 0; i < length; i += 3)
        {
            int entryN = i/3;
            entries[entryN] = new Entry();
            entries[entryN].name = Plugin2600Menu.FOCAL_Lanlevex2600MenuGetEntry(i);
            entries[entryN].setting = Plugin2600Menu.FOCAL_Lanlevex2600MenuGetEntry(i+1);
            // Only the exact string "enable" marks an entry as enabled; any other text gives
            // false.
            entries[entryN].enabled = Plugin2600Menu.FOCAL_Lanlevex2600MenuGetEntry(i+2).Equals("enable");
        }

        return entries;
    }
}

public class Plugin2600Menu
{
    [DllImport("FOCAL_Lanlevex")]
    public static extern void FOCAL_Lanlevex2600MenuInit(int min_players);

    [DllImport("FOCAL_Lanlevex")]
    public static extern int FOCAL_Lanlevex2600MenuGetLength();

    /// <summary>
    /// The native return value is read as a null-terminated ANSI C string.
    /// </summary>
    [DllImport("FOCAL_Lanlevex")]
    [return: MarshalAs(UnmanagedType.LPStr)]
    public static extern string FOCAL_Lanlevex2600MenuGetEntry(int n);

    [DllImport("FOCAL_Lanlevex")]
    public static extern void FOCAL_Lanlevex2600MenuChange(int option, int delta);

    [DllImport("FOCAL_Lanlevex")]
    public static extern UInt32 FOCAL_Lanlevex2600MenuGetSetting();

    [DllImport("FOCAL_Lanlevex")]
    public static extern void FOCAL_Lanlevex2600MenuPutSetting(UInt32 value);

    [DllImport("FOCAL_Lanlevex")]
    public static extern int FOCAL_Lanlevex2600BoardSetup(int value);

}
