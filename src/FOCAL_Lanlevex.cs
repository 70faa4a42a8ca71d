/*
 * Drives the native emulator on the game scene and is the one C# entry point to the FOCAL_Lanlevex
 * library. Awake loads the selected game with a packed options word. Each Update settles pause
 * against the PauseMenu, sends every player's mapped controls and the ORed console bits to the
 * emulator, counts down the held console bits and clears the 5200 keypad bits. The static side
 * serves the menus: Loc fills its string table on first use, and CopySteamControls copies the
 * controller state into static arrays that the GetMenu queries read, keeping the previous frame's
 * buttons so that new presses can be found.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;    // required by DllImport

/// <summary>
/// The emulator component on the game scene's "GameQuad" and the static face of the native plug-in.
/// Each game frame it hands every player's controls and the console bits to the emulator, then
/// releases the console bits once their countdowns run out and clears the 5200 keypad bits.
/// Choices: Loc reads the English table Resources/DataFiles/strings ("key TAB text" lines), lookup
/// ignores case, "%s" placeholders are filled in the order given, a digit string comes back as a
/// number with thousands separators. High-score files are "resourceName.hi" in the data folder, for
/// arcade games only. The screen is 160x210 for 2600 games and 320x240 for the rest. Escape opens
/// the pause menu in a running game. GetSteamActionSet answers a ulong handle; GetMenuButtonsSources
/// answers the connected Steam controllers, numbered from 1.
/// </summary>
public class FOCAL_Lanlevex : MonoBehaviour
{
    // The values are the console bits of the switches, and their bits in GetEmulatorState.
    public enum Switch { lanlevex2600ColorBlackWhite = 64, lanlevex2600PlayerDifficultyA = 16, lanlevex2600PlayerDifficultyB = 32 }

    /// <summary>
    /// console is ORed into every frame's console word and stays until both countdowns reach zero;
    /// each Update decrements each countdown once.
    /// </summary>
    public static int console, consoleReleaseCountdown, lanlevex2600ConsoleChangeCountdown;
    public static int currentGame, gameTextureWidth, gameTextureHeight;
    public static bool restoredFromSave, quitting, lockCursor, followMouse, suspendSteamControlsUntilOverlay;
    /// <summary>
    /// One slot per entry of GameInfo.games, allocated when the class is first used.
    /// </summary>
    public static string[] lastScoreboard = new string[GameInfo.games.Length];

    public Material emulatorMaterial;

    static Dictionary<string, string> strings;
    static string language = "en";
    /// <summary>
    /// The current and previous frames' mapped console buttons, compared by GetConsoleButtonsClick;
    /// steamCount is the count returned by the last CopySteamControls.
    /// </summary>
    static int consoleButtons, lastConsoleButtons, steamCount;
    /// <summary>
    /// Sized for four controllers; steamAxes holds four floats for each, the stick pair first and
    /// the mouse pair second, as SteamAxes(0) and SteamAxes(2) read them.
    /// </summary>
    static int[] steamButtons = new int[4], lastSteamButtons = new int[4];
    static float[] steamAxes = new float[16];
    /// <summary>
    /// Set when a button on that controller goes down; only NotUsingSteamControl clears it.
    /// </summary>
    static bool[] usingSteam = new bool[4];

    PauseMenu pauseMenu;
    /// <summary>
    /// True from TogglePause until Resume; Update resumes once the pause menu has finished hiding.
    /// </summary>
    bool paused;

    // The game is loaded at Awake, so that the menus' Start methods already find it in the emulator.
    void Awake()
    {
        emulatorMaterial = GetComponent<MeshRenderer>().material;
        currentGame = GameControl.selectedGameId;
        restoredFromSave = quitting = false;
        bool vcs = GameInfo.IsGameCategory(currentGame, GameInfo.CAT_VCS);
        gameTextureWidth = vcs ? 160 : 320;
        gameTextureHeight = vcs ? 210 : 240;

        // The options word of the 2600/5200 options menu: game selection, flicker, title screen,
        // keypad hiding and keypad labels.
        GameControl.GameOptions o = GameControl.control.gameData.gameOptions;
        // Shifts bind tighter than |, so the three 5200 choices land at bits 4, 8 and 12. E.g.
        // selection 1, flicker on, title 2, auto-hide 1 and labels 0 give 1|2|0x20|0x100 = 0x123.
        uint options = (uint)(o.gameSelection | (o.isFlickerFlitered ? 2 : 0) | o.lanlevex5200_TitleScreenChoice << 4
            | o.lanlevex5200_KeypadAutoHideChoice << 8 | o.lanlevex5200_KeypadLabelChoice << 12);
        GameInfo.Game game = GameInfo.GetGameByID(currentGame);
        FOCAL_LanlevexLoadGame(currentGame, game.resourceName, game.itemName,
            GameControl.control.GetGameSettingsString(currentGame), game.category, game.supportedPlayers, options);
    }

    void Start()
    {
        pauseMenu = GameObject.Find("PauseMenu").GetComponent<PauseMenu>();
    }

    void Update()
    {
        if (GameSelectMenu.gameStarted)
            GameSelectMenu.Hide();

        // Pause changes only while the pause menu is neither shown nor fading: a paused game whose
        // menu has closed is resumed, otherwise Escape pauses unless the game select menu is up.
        if (!pauseMenu.isVisible && !pauseMenu.isFading)
        {
            if (paused)
                Resume();
            else if (Input.GetKeyDown(KeyCode.Escape) && !GameSelectMenu.IsVisible())
                TogglePause();
        }

        // The previous word is saved before rebuilding, so GetConsoleButtonsClick sees only bits
        // that came on this frame; the console buttons of all players are ORed together.
        lastConsoleButtons = consoleButtons;
        consoleButtons = 0;
        ButtonMappingManager.UpdateMousePosition();
        for (int p = 0; p < ButtonMappingManager.MAX_NUMBER_OF_PLAYERS_SUPPORTED; p++)
        {
            int dx = 0, dy = 0, mouseMapCalled;
            float cx = 0, cy = 0;
            bool absoluteStick;
            // The mapped analog input and the cx, cy values are summed per axis, e.g. 0.5 and 0.25
            // send 0.75.
            int buttons = ButtonMappingManager.GetEmulatorControls(p, ref dx, ref dy, ref cx, ref cy);
            Vector2 analog = ButtonMappingManager.GetAnalogInput(p, out mouseMapCalled, out absoluteStick);
            consoleButtons |= ButtonMappingManager.GetEmulatorConsoleButtons(p);
            // While quitting, the controls are still read but nothing is sent to the emulator.
            if (!quitting)
                FOCAL_LanlevexSetControls(p, buttons, dx, dy, analog.x + cx, analog.y + cy);
        }
        if (!quitting)
            FOCAL_LanlevexSetConsole(consoleButtons | console);

        // The console bits are held until both countdowns have run out.
        if (consoleReleaseCountdown > 0)
            consoleReleaseCountdown--;
        if (lanlevex2600ConsoleChangeCountdown > 0)
            lanlevex2600ConsoleChangeCountdown--;
        // E.g. a release countdown of 3 with a change countdown of 0 sends the bits in three
        // Updates and clears them at the end of the third.
        if (consoleReleaseCountdown == 0 && lanlevex2600ConsoleChangeCountdown == 0)
            console = 0;

        // Runs after the console word has been sent, so the keypad bits count for this frame only.
        ButtonMappingManager.ClearSetLanlevex5200KeypadButtons();
    }

    public void ApplyMaterial()
    {
        GetComponent<MeshRenderer>().material = emulatorMaterial;
    }

    public void TogglePause()
    {
        // Hiding through here resumes at once; showing pauses the emulator before the menu
        // appears.
        if (pauseMenu.isVisible)
        {
            pauseMenu.Hide();
            Resume();
        }
        else
        {
            paused = true;
            FOCAL_LanlevexPause(1);
            pauseMenu.Show();
        }
    }

    public void Resume()
    {
        paused = false;
        FOCAL_LanlevexPause(0);
    }

    /// <summary>
    /// Without a key it answers the current language code. The table loads once; lines with no tab,
    /// or starting with one, are skipped, a later duplicate key overrides an earlier one, and with
    /// no table every key comes back unchanged.
    /// </summary>
    public static string Loc(string key = null, params string[] args)
    {
        if (key == null)
            return language;
        if (strings == null)
        {
            strings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            TextAsset table = Resources.Load<TextAsset>("DataFiles/strings");
            if (table != null)
            {
                foreach (string line in table.text.Split('\n'))
                {
                    int tab = line.IndexOf('\t');
                    if (tab > 0)
                        strings[line.Substring(0, tab)] = line.Substring(tab + 1).TrimEnd('\r');
                }
            }
        }
        ulong number;
        // NumberStyles.None accepts only bare digits, e.g. "1234567" gives "1,234,567"; "-5" or
        // "1.5" go on to the lookup.
        if (ulong.TryParse(key, NumberStyles.None, CultureInfo.InvariantCulture, out number))
            return number.ToString("N0", CultureInfo.InvariantCulture);
        string text;
        if (!strings.TryGetValue(key, out text))
            return key;
        // Each argument fills the leftmost remaining %s; spare arguments are dropped and unfilled
        // %s stay as they are.
        foreach (string arg in args)
        {
            int at = text.IndexOf("%s");
            if (at < 0)
                break;
            text = text.Substring(0, at) + arg + text.Substring(at + 2);
        }
        return text;
    }

    public static void FOCAL_SetLanguage(string lang)
    {
        // "user" takes the language the online service reports; any other value is stored as
        // given.
        language = lang == "user" ? FOCAL_SteamGetLanguage() : lang;
    }

    public static bool GetConsoleButtonsClick(int mask)
    {
        // True only on the frame a masked bit goes from 0 to 1, e.g. 0b0100 last frame and 0b0110
        // now with mask 0b0010 gives true.
        return (consoleButtons & ~lastConsoleButtons & mask) != 0;
    }

    public static string GetHighScoreFileName(int gameId)
    {
        // Non-arcade games answer null.
        return GameInfo.IsGameCategory(gameId, GameInfo.CAT_Arcade) ? GameInfo.GetGameByID(gameId).resourceName + ".hi" : null;
    }

    public static void SettingsHaveChanged(int gameId, bool forceScoreReset)
    {
        FOCAL_LanlevexSettingsChanged(gameId, GameControl.control.GetGameSettingsString(gameId), forceScoreReset ? 1 : 0);
    }

    public static Vector2 MapMousePositionToPaddle(Vector2 mousePosition)
    {
        // Maps pixels to -1..1 on each axis, e.g. x 480 on a 1920-wide screen gives 0.25 * 2 - 1 =
        // -0.5.
        return new Vector2(mousePosition.x / Screen.width * 2f - 1f, mousePosition.y / Screen.height * 2f - 1f);
    }

    // Steam controllers: CopySteamControls copies them from the online service once a frame.
    public static void CopySteamControls()
    {
        // The previous buttons are kept before the native call refills up to four controllers and
        // returns how many it read.
        Array.Copy(steamButtons, lastSteamButtons, 4);
        steamCount = FOCAL_SteamGetMenuControls(steamButtons, steamAxes, 4);
        GameControl.steamControllerCount = steamCount;
        for (int i = 0; i < steamCount; i++)
        {
            // A controller counts as in use once any of its buttons goes down.
            if ((steamButtons[i] & ~lastSteamButtons[i]) != 0)
                usingSteam[i] = true;
        }
    }

    public static void MenuUpdate()
    {
        // Steam controls stay suspended until the overlay reports active; only then does this
        // clear the flag.
        if (suspendSteamControlsUntilOverlay && FOCAL_SteamOverlayActive() != 0)
            suspendSteamControlsUntilOverlay = false;
    }

    /// <summary>
    /// Answers the first controller with a masked button down, or newly down when click is set, and
    /// -1 otherwise; -1 as a mask keeps all bits, and while suspended every query answers -1.
    /// </summary>
    static int SteamSource(int mask, bool click)
    {
        for (int i = 0; i < steamCount && !suspendSteamControlsUntilOverlay; i++)
        {
            if ((steamButtons[i] & (click ? ~lastSteamButtons[i] : -1) & mask) != 0)
                return i;
        }
        return -1;
    }

    public static bool GetMenuButtons(int mask) { return SteamSource(mask, false) >= 0; }

    public static bool GetMenuButtonsClick(int mask) { return SteamSource(mask, true) >= 0; }

    public static int GetMenuButtonSource(int mask) { return SteamSource(mask, false); }

    public static int[] GetMenuButtonsSources(int mask)
    {
        int[] sources = new int[steamCount];
        for (int i = 0; i < steamCount; i++)
            sources[i] = i + 1;
        return sources;
    }

    static Vector2 SteamAxes(int at)
    {
        Vector2 sum = Vector2.zero;
        // Sums all controllers, so two sticks each pushed right by 0.6 give 1.2; while suspended
        // it answers zero.
        for (int i = 0; i < steamCount && !suspendSteamControlsUntilOverlay; i++)
            sum += new Vector2(steamAxes[i * 4 + at], steamAxes[i * 4 + at + 1]);
        return sum;
    }

    public static Vector2 GetMenuStick() { return SteamAxes(0); }

    public static Vector2 GetMenuMouse() { return SteamAxes(2); }

    public static void NotUsingSteamControl(int controller)
    {
        for (int i = 0; i < 4; i++)
        {
            // A negative controller clears all four flags.
            if (controller < 0 || controller == i)
                usingSteam[i] = false;
        }
    }

    public static bool IsUsingSteamControl(int controller)
    {
        // Controllers beyond the last reported count answer false even if their flag is still set.
        return controller >= 0 && controller < steamCount && usingSteam[controller];
    }

    public static ulong GetSteamActionSet(int gameId)
    {
        // Passes the game's actionSet name to the online service.
        return FOCAL_SteamGetActionSet(GameInfo.GetGameByID(gameId).actionSet);
    }

    // The emulator
    [DllImport("FOCAL_Lanlevex")]
    public static extern void FOCAL_LanlevexSetPathFormat([MarshalAs(UnmanagedType.LPStr)] string dir);
    [DllImport("FOCAL_Lanlevex")]
    static extern void FOCAL_LanlevexLoadGame(int gameId, [MarshalAs(UnmanagedType.LPStr)] string resourceName,
        [MarshalAs(UnmanagedType.LPStr)] string name, [MarshalAs(UnmanagedType.LPStr)] string settings, int category, int players, uint options);
    [DllImport("FOCAL_Lanlevex")]
    static extern void FOCAL_LanlevexSettingsChanged(int gameId, [MarshalAs(UnmanagedType.LPStr)] string settings, int resetScores);
    [DllImport("FOCAL_Lanlevex")]
    static extern void FOCAL_LanlevexSetControls(int player, int buttons, int dx, int dy, float ax, float ay);
    [DllImport("FOCAL_Lanlevex")]
    static extern void FOCAL_LanlevexSetConsole(int console);
    [DllImport("FOCAL_Lanlevex")]
    static extern void FOCAL_LanlevexPause(int on);
    [DllImport("FOCAL_Lanlevex")]
    public static extern void FOCAL_LanlevexResetGame();
    [DllImport("FOCAL_Lanlevex")]
    public static extern bool GetEmulatorState(int mask);
    [DllImport("FOCAL_Lanlevex")]
    [return: MarshalAs(UnmanagedType.LPStr)]
    public static extern string FOCAL_Lanlevex2600SwitchesState(int sw);
    [DllImport("FOCAL_Lanlevex")]
    public static extern void FOCAL_LanlevexSetOption([MarshalAs(UnmanagedType.LPStr)] string bank);
    [DllImport("FOCAL_Lanlevex")]
    public static extern int GetGameState();
    [DllImport("FOCAL_Lanlevex")]
    [return: MarshalAs(UnmanagedType.LPStr)]
    public static extern string FOCAL_LanlevexGet2600Name();
    [DllImport("FOCAL_Lanlevex")]
    [return: MarshalAs(UnmanagedType.LPStr)]
    public static extern string FOCAL_LanlevexGet2600Variation();
    [DllImport("FOCAL_Lanlevex")]
    public static extern int FOCAL_Lanlevex5200KeypadMask();

    // The online service
    [DllImport("FOCAL_Lanlevex")]
    public static extern void FOCAL_SteamBegin();
    [DllImport("FOCAL_Lanlevex")]
    public static extern int FOCAL_SteamIsDLCInstalled(int appId);
    [DllImport("FOCAL_Lanlevex")]
    public static extern int FOCAL_SteamOverlayActive();
    [DllImport("FOCAL_Lanlevex")]
    static extern int FOCAL_SteamGetMenuControls(int[] buttons, float[] axes, int max);
    [DllImport("FOCAL_Lanlevex")]
    public static extern int FOCAL_SteamGetLanlevex5200HudControls();
    [DllImport("FOCAL_Lanlevex")]
    static extern ulong FOCAL_SteamGetActionSet([MarshalAs(UnmanagedType.LPStr)] string name);
    [DllImport("FOCAL_Lanlevex")]
    public static extern int FOCAL_SteamShowControllerConfig(int controller, ulong actionSet);
    [DllImport("FOCAL_Lanlevex")]
    [return: MarshalAs(UnmanagedType.LPStr)]
    static extern string FOCAL_SteamGetLanguage();
    [DllImport("FOCAL_Lanlevex")]
    [return: MarshalAs(UnmanagedType.LPStr)]
    public static extern string FOCAL_GetCommandLine();
    [DllImport("FOCAL_Lanlevex")]
    public static extern void FOCAL_CheckController(int index);
    [DllImport("FOCAL_Lanlevex")]
    public static extern uint FOCAL_XInputGetControls(int index, float[] axes);
    [DllImport("FOCAL_Lanlevex")]
    public static extern void FOCAL_GetLockedMouseDelta(out int dx, out int dy);
    [DllImport("FOCAL_Lanlevex")]
    public static extern int FOCAL_GetLockedMouseButtons();

    // Leaderboards and the gallery's JPEG decoding
    [DllImport("FOCAL_Lanlevex")]
    public static extern int LeaderboardBeginQuery([MarshalAs(UnmanagedType.LPStr)] string board, int type, int rank, int radius);
    [DllImport("FOCAL_Lanlevex")]
    [return: MarshalAs(UnmanagedType.LPStr)]
    public static extern string LeaderboardPollQuery(int h, out uint rank, out uint globalRank, out uint score, out int outputLength, out int status);
    [DllImport("FOCAL_Lanlevex")]
    public static extern void LeaderboardPollAbort(int h);
    [DllImport("FOCAL_Lanlevex")]
    public static extern void FOCAL_DecodeJPEGQueue(byte[] data, int length);
    [DllImport("FOCAL_Lanlevex")]
    public static extern bool FOCAL_DecodeJPEGResult(out int w, out int h, Color32[] pixels);
}
