/*
 * Builds the static game table once, when the type is first used, and turns each game's control
 * layouts into default bindings. Each G call takes the next id from nextGameId, so an entry's
 * position in the table is its id. G derives the entry's category bits and icon directory from
 * that id and creates the layout classes found by name. It then has Infos turn each layout, merged
 * with the alternate layout stored at the same id, into ButtonInfo arrays. Infos uses InputTypeOf
 * to classify each button and draws default keys from the static binding pools. The CAT_* and
 * GAMEID_* constants are the masks and ids callers compare against.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class GameInfo : MonoBehaviour
{
    /// <summary>
    /// CAT_* are bit masks ORed into a game's category. Each is one power of two except CAT_VCS,
    /// whose value 3 covers both bit 1 (CAT_All) and bit 2. A test for it must therefore compare
    /// (cat &amp; CAT_VCS) == CAT_VCS, as G does; a plain != 0 test would also match a value that
    /// carries only CAT_All.
    /// </summary>
    public const int CAT_All = 1;
    public const int CAT_VCS = 3;
    public const int CAT_Arcade = 4;
    public const int CAT_Action = 8;
    public const int CAT_Adventure = 16;
    public const int CAT_ArcadeAtHome = 32;
    public const int CAT_Gambling = 64;
    public const int CAT_MindGames = 128;
    public const int CAT_Race = 256;
    public const int CAT_Space = 512;
    public const int CAT_Sports = 1024;
    public const int CAT_5200 = 2048;

    /// <summary>
    /// GAMEID_* values are positions in the table the static constructor builds, because G hands
    /// out ids in call order; each one here matches its entry, e.g. GAMEID_TEMPEST is entry 11 and
    /// GAMEID_AVALANCHE entry 120. Positions with no constant (12, 125, 127, 132) still hold games.
    /// Moving or inserting a table entry shifts these ids with no error.
    /// </summary>
    public const int GAMEID_ASTEROIDS = 0;
    public const int GAMEID_ASTEROIDSDELUXE = 1;
    public const int GAMEID_BLACKWIDOW = 2;
    public const int GAMEID_CENTIPEDE = 3;
    public const int GAMEID_CRYSTALCASTLES = 4;
    public const int GAMEID_GRAVITAR = 5;
    public const int GAMEID_LIBERATOR = 6;
    public const int GAMEID_LUNARLANDER = 7;
    public const int GAMEID_MAJORHAVOC = 8;
    public const int GAMEID_MILLIPEDE = 9;
    public const int GAMEID_MISSILECOMMAND = 10;
    public const int GAMEID_TEMPEST = 11;
    public const int GAMEID_REDBARON = 13;
    public const int GAMEID_SPACEDUEL = 14;
    public const int GAMEID_SPRINT2 = 15;
    public const int GAMEID_SUPERBREAKOUT = 16;
    public const int GAMEID_WARLORDS = 17;
    public const int GAMEID_AVALANCHE = 120;
    public const int GAMEID_LANLEVEXBASEBALL = 121;
    public const int GAMEID_LANLEVEXBASKETBALL = 122;
    public const int GAMEID_CANYONBOMBER = 123;
    public const int GAMEID_DESTROYER = 124;
    public const int GAMEID_FIRETRUCK = 126;
    public const int GAMEID_MAZEINVADERS = 128;
    public const int GAMEID_MONTECARLO = 129;
    public const int GAMEID_POOLSHARK = 130;
    public const int GAMEID_SKYDIVER = 131;
    public const int GAMEID_SUPERBUG = 133;

    /// <summary>
    /// Category names the callers use, as CAT_* masks. Bits above 2048 are new: TYPE_Vector marks
    /// the vector arcade games, Adventurer the board games whose pause menu offers board setup,
    /// Multiplayer_Many the games for more than two players. Scaler, Burgertime and CatriderSeven
    /// describe no game here, so they have bits of their own that no game carries. TYPE_EMULATOR
    /// is the 2600 (the games that get GameSelectMenu or the LanlevexConsole).
    /// </summary>
    public static class GAME_TYPES
    {
        public const int TYPE_EMULATOR = CAT_VCS;
        public const int TYPE_5200 = CAT_5200;
        public const int TYPE_Vector = 4096;
    }

    /// <summary>
    /// CategoryId.Arcade, GameCategory.ARCADE and Category.A8 all equal CAT_Arcade, so a mask test
    /// through any of them matches the same games. The values defined here (8192, 16384, 32768,
    /// 65536, 131072) are distinct single bits above CAT_5200 and TYPE_Vector, so they never
    /// overlap a system bit.
    /// </summary>
    public static class CategoryId
    {
        public const int Arcade = CAT_Arcade;
        public const int Adventurer = 8192;
        public const int CatriderSeven = 131072;
    }

    /// <summary>
    /// Multiplayer_Many is the only bit here that G sets by itself: it is added to every entry with
    /// more than two players.
    /// </summary>
    public static class GameCategory
    {
        public const int Lanlevex2600 = CAT_VCS;
        public const int Lanlevex5200 = CAT_5200;
        public const int ARCADE = CAT_Arcade;
        public const int Multiplayer_Many = 16384;
        public const int Scaler = 32768;
        public const int Burgertime = 65536;
    }

    /// <summary>
    /// A2600 is the two-bit CAT_VCS value, so the equality test described at CAT_VCS applies to it
    /// as well.
    /// </summary>
    public static class Category
    {
        public const int A8 = CAT_Arcade;
        public const int A2600 = CAT_VCS;
        public const int A5200 = CAT_5200;
    }

    /// <summary>
    /// Layout name prefixes shared by many VCS entries. G appends "_GamepadLayout",
    /// "_KeyboardLayout" and "_MouseLayout" to them, so every entry using one prefix gets fresh
    /// instances of the same three layout classes.
    /// </summary>
    private const string JOY = "Lanlevex_Joystick", PAD = "Lanlevex_Paddle", KEY = "Lanlevex_Keypad", GUN = "Lanlevex_LightGun";
    /// <summary>
    /// Extra category bits passed as G's last argument; they are ORed into the category unchanged.
    /// </summary>
    private const int V = GAME_TYPES.TYPE_Vector, BOARD = CategoryId.Adventurer;

    /// <summary>
    /// The game table, index = id: arcade 0-17 and 120-133, 2600 18-119, 5200 134-149. Arcade and
    /// 5200 games use the layout classes of their name; 2600 games the layouts of their controller,
    /// chosen from the names: paddles for the paddle and driving games, the keypad for Brain Games,
    /// Codebreaker and Concentration, the light gun for Sentinel, the joystick for the rest.
    /// Player counts are chosen from the layouts (a 2P start means two) and the pause menu's
    /// one-player list; simultaneous play where both players play at once. Resource names are
    /// GalleryMenu's (120-133, absent there, the layout name); icon directories are per system.
    /// </summary>
    static GameInfo()
    {
        // Entry n of this array gets id n, because each G call takes the next nextGameId. That id
        // must agree with GAMEID_*, followMouse and the index into
        // Lanlevex5200AltLayouts.layoutData, so adding a game anywhere but the end renumbers
        // everything after it. The class's static field initializers run before this body, so the
        // binding pools G uses through Infos are already filled.
        games = new Game[] {
            G("Asteroids", "ast", "Asteroids", 2, false, V),
            G("Asteroids Deluxe", "asd", "AsteroidsDeluxe", 2, false, V),
            G("Black Widow", "bkw", "BlackWidow", 2, false, V),
            G("Centipede", "cnt", "Centipede", 2),
            G("Crystal Castles", "crs", "CrystalCastles", 2),
            G("Gravitar", "grv", "Gravitar", 2, false, V),
            G("Liberator", "lib", "Liberator", 2),
            G("Lunar Lander", "lun", "LunarLander", 1, false, V),
            G("Major Havoc", "hvc", "MajorHavoc", 2, false, V),
            G("Millipede", "mil", "Millipede", 2),
            G("Missile Command", "msc", "MissileCommand", 2),
            G("Tempest", "tmp", "Tempest", 2, false, V),
            G("Pong", "png", "Pong", 2, true),
            G("Red Baron", "red", "RedBaron", 1, false, V),
            G("Space Duel", "spd", "SpaceDuel", 2, true, V),
            G("Sprint 2", "sprint2", "Sprint2", 2, true),
            G("Super Breakout", "spb", "SuperBreakout", 2),
            G("Warlords", "war", "Warlords", 4, true),
            G("Adventure", "advnture", JOY, 1),
            G("Air-Sea Battle", "airseabt", JOY, 2, true),
            G("Asteroids", "asteroid", JOY, 2),
            G("Video Cube", "vidcube", JOY, 1),
            G("Backgammon", "backgamn", JOY, 2, false, BOARD),
            G("Basketball", "basketbl", JOY, 2, true),
            G("Blackjack", "black_j", PAD, 3),
            G("Bowling", "bowling", JOY, 2),
            G("Brain Games", "braingms", KEY, 2),
            G("Breakout", "breakout", PAD, 2),
            G("Canyon Bomber", "canyonb", PAD, 2, true),
            G("Casino", "casino", PAD, 4),
            G("Centipede", "centiped", JOY, 2),
            G("Pele's Soccer", "pelesocr", JOY, 2, true),
            G("Circus Lanlevex", "circatri", PAD, 2),
            G("Codebreaker", "codebrk", KEY, 2),
            G("Combat", "combat", JOY, 2, true),
            G("Combat Two", "combat2", JOY, 2, true),
            G("Concentration", "concentr", KEY, 2),
            G("Crystal Castles", "cryscast", JOY, 2),
            G("Demons to Diamonds", "demondim", PAD, 2, true),
            G("Desert Falcon", "dsrtfalc", JOY, 1),
            G("Dodge 'Em", "dodge_em", JOY, 2, true),
            G("Double Dunk", "doubdunk", JOY, 2, true),
            G("Swordquest: EarthWorld", "sq_earth", JOY, 1),
            G("Fatal Run", "fatalrun", JOY, 1),
            G("Swordquest: FireWorld", "sq_fire", JOY, 1),
            G("Flag Capture", "flagcap", JOY, 2, true),
            G("Football", "football", JOY, 2, true),
            G("Basic Math", "basmath", JOY, 2),
            G("Golf", "golf", JOY, 2),
            G("Gravitar", "grav2600", JOY, 2),
            G("Hangman", "hangman", JOY, 2),
            G("Haunted House", "haunthse", JOY, 1),
            G("Home Run", "homerun", JOY, 2, true),
            G("Human Cannonball", "human_cb", JOY, 2),
            G("Race", "race", PAD, 2, true),
            G("Maze Craze", "mazecrz", JOY, 2, true),
            G("Millipede", "milliped", JOY, 2),
            G("Miniature Golf", "min_golf", JOY, 2),
            G("Missile Command", "misscomm", JOY, 2),
            G("Night Driver", "nightdrv", PAD, 1),
            G("Off the Wall", "ofthwall", JOY, 1),
            G("Outlaw", "outlaw", JOY, 2, true),
            G("Quadrun", "quadrun", JOY, 1),
            G("Radar Lock", "radarlok", "Lanlevex_RadarLock", 1),
            G("RealSports Baseball", "rs_baseb", JOY, 2, true),
            G("RealSports Basketball", "rs_basket", JOY, 2, true),
            G("RealSports Boxing", "rsboxing", JOY, 2, true),
            G("RealSports Football", "rs_footb", JOY, 2, true),
            G("RealSports Soccer", "rssoccer", JOY, 2, true),
            G("RealSports Tennis", "rstennis", JOY, 2, true),
            G("RealSports Volleyball", "rs_volly", JOY, 2, true),
            G("Return to Haunted House", "rethaunt", JOY, 1),
            G("Save Mary", "SaveMary_NTSC", JOY, 1),
            G("Secret Quest", "secretq", "SecretQuest", 1),
            G("Sentinel", "sentinel", GUN, 1),
            G("Sky Diver", "skydiver", JOY, 2, true),
            G("Slot Machine", "slotmach", JOY, 1),
            G("Slot Racers", "slotrace", JOY, 2, true),
            G("Space War", "spacewar", JOY, 2, true),
            G("Sprint Master", "sprntmas", JOY, 2, true),
            G("Star Raiders", "starraid", "Lanlevex_StarRaiders", 1),
            G("Star Ship", "starship", JOY, 1),
            G("Steeplechase", "steplchs", PAD, 2, true),
            G("Stellar Track", "stlrtrak", JOY, 1),
            G("Stunt Cycle", "stunt", JOY, 1),
            G("Street Racer", "streetrc", PAD, 4, true),
            G("Submarine Commander", "subcmdr", JOY, 1),
            G("Super Baseball", "sprbaseb", JOY, 2, true),
            G("Super Breakout", "superbrk", PAD, 4),
            G("Super Football", "sprfootb", JOY, 2, true),
            G("Surround", "surround", JOY, 2, true),
            G("Tempest", "tmp2600", JOY, 2),
            G("3-D Tic-Tac-Toe", "3d_tic", JOY, 2),
            G("Video Checkers", "vidcheck", JOY, 2, false, BOARD),
            G("Video Chess", "vidchess", JOY, 1, false, BOARD),
            G("Video Olympics", "vid_olym", PAD, 4, true),
            G("Video Pinball", "vidpin", JOY, 4),
            G("Warlords", "warl2600", PAD, 4, true),
            G("Swordquest: WaterWorld", "sq_water", JOY, 1),
            G("Yars' Revenge", "yar_rev", JOY, 2),
            G("Air Raiders", "air_raiders", JOY, 2),
            G("Armor Ambush", "armor_ambush", JOY, 2, true),
            G("Astroblast", "astroblast", PAD, 2),
            G("Dark Cavern", "dark_cavern", JOY, 2),
            G("Frogs and Flies", "frogs_n_flies", JOY, 2, true),
            G("International Soccer", "int_soccer", JOY, 2, true),
            G("Sea Battle", "sea_battle", JOY, 2, true),
            G("Space Attack", "space_attack", JOY, 2),
            G("Star Strike", "star_strike", JOY, 2),
            G("Super Challenge Baseball", "sc_baseball", JOY, 2, true),
            G("Super Challenge Football", "sc_football", JOY, 2, true),
            G("Sword Fight", "swordfight", JOY, 2, true),
            G("Adventure II", "adventureii", JOY, 1),
            G("Aquaventure", "aquaventure", JOY, 1),
            G("Frog Pond", "frog_pond", JOY, 2, true),
            G("Holey Moley", "holey_moley", "HoleyMoley", 2),
            G("MotoRodeo", "motorodeo", JOY, 2, true),
            G("Saboteur", "saboteur", JOY, 1),
            G("Wizard", "wizard", JOY, 1),
            G("Yars' Return", "yars_return", JOY, 1),
            G("Avalanche", "Avalanche", "Avalanche", 2),
            G("Lanlevex Baseball", "LanlevexBaseball", "LanlevexBaseball", 2, true),
            G("Lanlevex Basketball", "LanlevexBasketball", "LanlevexBasketball", 2, true),
            G("Canyon Bomber", "CanyonBomber", "CanyonBomber", 2, true),
            G("Destroyer", "Destroyer", "Destroyer", 1),
            G("Dominos", "Dominos", "Dominos", 2, true),
            G("Fire Truck", "FireTruck", "FireTruck", 2, true),
            G("Lanlevex Football", "LanlevexFootball", "LanlevexFootball", 2, true),
            G("Maze Invaders", "MazeInvaders", "MazeInvaders", 2),
            G("Monte Carlo", "MonteCarlo", "MonteCarlo", 1),
            G("Pool Shark", "PoolShark", "PoolShark", 2),
            G("Sky Diver", "SkyDiver", "SkyDiver", 2, true),
            G("Lanlevex Soccer", "LanlevexSoccer", "LanlevexSoccer", 4, true),
            G("Super Bug", "SuperBug", "SuperBug", 1),
            G("Asteroids", "asteroids5200", "Lanlevex5200_Asteroids", 2),
            G("Centipede", "centipede5200", "Lanlevex5200_Centipede", 2),
            G("Countermeasure", "countermeasure5200", "Lanlevex5200_CounterMeasure", 2),
            G("Final Legacy", "final_legacy5200", "Lanlevex5200_FinalLegacy", 1),
            G("Micro-gammon", "micro-gammon5200", "Lanlevex5200_MicroGammon", 1),
            G("Millipede", "millipede5200", "Lanlevex5200_Millipede", 2),
            G("Miniature Golf", "miniature_golf5200", "Lanlevex5200_MiniatureGolf", 2),
            G("Missile Command", "missile_command5200", "Lanlevex5200_MissileCommand", 2),
            G("RealSports Baseball", "rs_baseball5200", "Lanlevex5200_RS_Baseball", 2, true),
            G("RealSports Basketball", "rs_basketball5200", "Lanlevex5200_RS_Basketball", 2, true),
            G("RealSports Football", "rs_football5200", "Lanlevex5200_RS_Football", 2, true),
            G("RealSports Soccer", "rs_soccer5200", "Lanlevex5200_RS_Soccer", 2, true),
            G("RealSports Tennis", "rs_tennis5200", "Lanlevex5200_RS_Tennis", 2, true),
            G("Star Raiders", "star_raiders5200", "Lanlevex5200_StarRaiders", 1),
            G("Super Breakout", "superbreakout5200", "Lanlevex5200_SuperBreakout", 4),
            G("Xari Arena", "xari_arena5200", "Lanlevex5200_XariArena", 2, true),
        };

        // A name several systems share is ambiguous.
        foreach (Game a in games)
            foreach (Game b in games)
                if (a != b && a.itemName == b.itemName)
                    a.isAmbiguous = true;
    }

    /// <summary>
    /// Starts at 0 and only G advances it, so after the constructor it equals the table length,
    /// 150.
    /// </summary>
    private static int nextGameId;

    /// <summary>
    /// Makes one table entry. For example, the eighteenth call gets id 17, passes players 4 and
    /// extra 0, and yields category 4 | 16384 = 16388 with directory "Arcade".
    /// </summary>
    private static Game G(string name, string resource, string layout, int players, bool simultaneous = false, int extra = 0)
    {
        int id = nextGameId++;
        // Ids below 18 and 120-133 are arcade, 18-119 are CAT_VCS, and 134 upward are CAT_5200.
        // This only stays right while the table order matches these ranges.
        int cat = (id < 18 || (id >= 120 && id < 134)) ? CAT_Arcade : (id < 120 ? CAT_VCS : CAT_5200);
        // Example: id 85 with four players gives 3 | 16384 = 16387; id 0 with extra V gives 4 |
        // 4096 = 4100.
        cat |= extra | (players > 2 ? GameCategory.Multiplayer_Many : 0);
        // The equality test is needed because CAT_VCS has two bits. The extra bits (4096, 8192)
        // never touch bits 1, 2 or 2048, so they cannot change the directory.
        string dir = (cat & CAT_VCS) == CAT_VCS ? "2600" : ((cat & CAT_5200) != 0 ? "5200" : "Arcade");

        // A missing class gives null, which Infos turns into a null ButtonInfo array for that
        // config. A layout name with no "_MouseLayout" class therefore has no mouse config at all.
        UI_GameControlsLayout pad = Layout(layout + "_GamepadLayout");
        UI_GameControlsLayout key = Layout(layout + "_KeyboardLayout");
        UI_GameControlsLayout mouse = Layout(layout + "_MouseLayout");
        // Holey Moley has a keyboard layout only; it is a joystick game, so the pad is the joystick.
        if (pad == null && key != null)
        {
            // This check runs for every entry. The substituted layout feeds the config 0
            // ButtonInfo and is also stored as the Game's pad layout.
            pad = new Lanlevex_Joystick_GamepadLayout();
        }
        // Player 2 and up may see the alternate layouts, which bind to these entries by id and type.
        Lanlevex5200AltLayouts.ALT_LAYOUTS alt = (Lanlevex5200AltLayouts.ALT_LAYOUTS)Lanlevex5200AltLayouts.layoutData[id];

        // layoutData is read at index id, so it must follow table order too. The alternate gamepad
        // and keyboard layouts are merged into configs 0 and 1; config 2 never gets an alternate.
        // A null element leaves the entry with its own layouts only.
        return new Game(id, false, 60.0, 0, name, resource, null, cat, players, simultaneous,
            Infos(id, 0, pad, alt == null ? null : alt.mGamepadLayout),
            Infos(id, 1, key, alt == null ? null : alt.mKeyboardLyout),
            Infos(id, 2, mouse, null),
            dir, pad, key, mouse);
    }

    private static UI_GameControlsLayout Layout(string className)
    {
        // Type.GetType with a bare, namespace-free name searches only the calling assembly and the
        // core library, and returns null instead of throwing when nothing matches.
        // Activator.CreateInstance needs a public parameterless constructor, and each call makes a
        // new instance, so no two games share a layout object.
        Type type = Type.GetType(className);
        return type == null ? null : (UI_GameControlsLayout)Activator.CreateInstance(type);
    }

    // Chosen defaults. Pad: a control on a direction id (1, 2, 4, 8) takes that d-pad direction, a
    // fire stick the right stick, a console start (id 4) Start (ButtonMappingManager already reads
    // Start as 4), an analog lever the right trigger, the 5200 d-pad setting "joystick", other
    // buttons and the keypad highlight key the next of A B X Y LB RB LT RT; analog devices, settings
    // and 5200 keypad keys (reached through the on-screen keypad) get none. Keys: directions the
    // arrows (player 2 W S A D, 3 I K J L, 4 number pad 8 5 4 6), a fire stick I K J L, console
    // buttons 1 2 3 4, keypad keys the number pad (5200 START 1, PAUSE P), other buttons the next of
    // each player's row in keyPool; on the mouse tab Mouse0-6 first.
    private static readonly uint[] padPool = { 0x10, 0x20, 0x40, 0x80, 0x100, 0x200, 0x400, 0x800 };
    /// <summary>
    /// Indexed by the button's position i inside its fire-stick input source, not by its id, so
    /// such a source binds its buttons by order.
    /// </summary>
    private static readonly uint[] rightStick = { 0x01000000, 0x02000000, 0x04000000, 0x08000000 };
    /// <summary>
    /// Row chosen from the direction id as id / 2, with 8 sent to row 3: 1→0, 2→1, 4→2, 8→3.
    /// Without that case 8 / 2 = 4 would run past the four rows. Every key in the chosen row goes
    /// to one entry.
    /// </summary>
    private static readonly KeyCode[][] dirKeys = {
        new KeyCode[] { KeyCode.UpArrow, KeyCode.W, KeyCode.I, KeyCode.Keypad8 },
        new KeyCode[] { KeyCode.DownArrow, KeyCode.S, KeyCode.K, KeyCode.Keypad5 },
        new KeyCode[] { KeyCode.LeftArrow, KeyCode.A, KeyCode.J, KeyCode.Keypad4 },
        new KeyCode[] { KeyCode.RightArrow, KeyCode.D, KeyCode.L, KeyCode.Keypad6 } };
    /// <summary>
    /// Each ordinary keyboard button takes the next whole row of four keys. The row index wraps
    /// modulo 8, so the ninth such button reuses row 0.
    /// </summary>
    private static readonly KeyCode[][] keyPool = {
        new KeyCode[] { KeyCode.Space, KeyCode.F, KeyCode.U, KeyCode.Keypad0 },
        new KeyCode[] { KeyCode.LeftControl, KeyCode.G, KeyCode.O, KeyCode.KeypadEnter },
        new KeyCode[] { KeyCode.LeftAlt, KeyCode.H, KeyCode.P, KeyCode.KeypadPlus },
        new KeyCode[] { KeyCode.LeftShift, KeyCode.R, KeyCode.N, KeyCode.KeypadMinus },
        new KeyCode[] { KeyCode.Z, KeyCode.T, KeyCode.M, KeyCode.Keypad7 },
        new KeyCode[] { KeyCode.X, KeyCode.Y, KeyCode.B, KeyCode.Keypad9 },
        new KeyCode[] { KeyCode.C, KeyCode.Q, KeyCode.Comma, KeyCode.Keypad1 },
        new KeyCode[] { KeyCode.V, KeyCode.E, KeyCode.Period, KeyCode.Keypad3 } };
    /// <summary>
    /// Like rightStick, indexed by position within the fire-stick source.
    /// </summary>
    private static readonly KeyCode[] fireKeys = { KeyCode.I, KeyCode.K, KeyCode.J, KeyCode.L };
    /// <summary>
    /// Taken in turn through the console counter modulo 4, so a fifth console button gets Alpha1
    /// again.
    /// </summary>
    private static readonly KeyCode[] consoleKeys = { KeyCode.Alpha1, KeyCode.Alpha2, KeyCode.Alpha3, KeyCode.Alpha4 };
    /// <summary>
    /// Shares the pool counter with keyPool on the mouse config, so the mouse tab's keyboard
    /// fallbacks start at the row index the mouse buttons reached.
    /// </summary>
    private static readonly KeyCode[] mouseKeys = { KeyCode.Mouse0, KeyCode.Mouse1, KeyCode.Mouse2, KeyCode.Mouse3, KeyCode.Mouse4, KeyCode.Mouse5, KeyCode.Mouse6 };
    // Keypad keys "1234567890*#", then 5200 START and PAUSE; the 5200 ids of the same keys.
    private const string padLabels = "1234567890*#";
    /// <summary>
    /// ids5200 and padKeys are parallel arrays, and their first 12 indices also line up with
    /// padLabels. Indices 12 and 13 (1024 and 16384, giving Alpha1 and P) can only be reached
    /// through ids5200.
    /// </summary>
    private static readonly int[] ids5200 = { 128, 256, 512, 2048, 4096, 8192, 32768, 65536, 131072, 1048576, 524288, 2097152, 1024, 16384 };
    private static readonly KeyCode[] padKeys = { KeyCode.Keypad1, KeyCode.Keypad2, KeyCode.Keypad3, KeyCode.Keypad4, KeyCode.Keypad5, KeyCode.Keypad6,
        KeyCode.Keypad7, KeyCode.Keypad8, KeyCode.Keypad9, KeyCode.Keypad0, KeyCode.KeypadMultiply, KeyCode.KeypadDivide, KeyCode.Alpha1, KeyCode.P };
    // The games whose mouse entry GameButtonMapping sets to follow the mouse.
    private static readonly int[] followMouse = { 3, 7, 9, 10, 16, 141, 148 };

    /// <summary>
    /// The ButtonInfo of one config (0 pad, 1 keyboard, 2 mouse): one entry per button source of
    /// the layout and of its alternate layout, each (id, type) once. A null layout gives null.
    /// </summary>
    private static ButtonInfo[] Infos(int gameId, int config, UI_GameControlsLayout layout, UI_GameControlsLayout alt)
    {
        // A null layout gives null, which differs from a layout that has no button sources: that
        // yields an empty array.
        if (layout == null)
        {
            return null;
        }

        List<ButtonInfo> list = new List<ButtonInfo>();
        // pool and console carry over from the main layout into the alternate one, so the
        // alternate's buttons continue the sequence instead of restarting at the first pad bit or
        // key row.
        int pool = 0, console = 0;
        // The main layout comes first, and duplicates are skipped, so the main layout's binding
        // wins whenever both define the same (id, type).
        foreach (UI_GameControlsLayout l in new UI_GameControlsLayout[] { layout, alt })
        {
            if (l == null)
            {
                continue;
            }
            foreach (InputSource src in l.inputSources)
            {
                for (int i = 0; i < src.buttonSources.Length; i++)
                {
                    ButtonSource b = src.buttonSources[i];
                    int id = b.emulatorButtonID;
                    ButtonInfo.EmulatorButtonType type = b.emulatorButtonType;
                    // The first source seen for an (id, type) pair keeps it. Later duplicates are
                    // skipped without consuming a pool slot.
                    if (list.Exists(x => x.emulatorButtonID == id && x.emulatorButtonType == type))
                    {
                        continue;
                    }

                    // The sprite is lowercased here, so every string test in InputTypeOf works
                    // without regard to case.
                    InputType input = InputTypeOf(src.spriteName.ToLower(), id, type);
                    // Fire sticks are recognized by the input source's class, not by id or sprite.
                    bool fire = src is GamepadToDigitalJoystickFireInputSource || src is KeyboardToAnalogJoystickFireInputSource;
                    // Only control-type buttons with ids 1, 2, 4 or 8 count as directions; a
                    // console or other button with the same id does not.
                    bool direction = type == ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL && (id == 1 || id == 2 || id == 4 || id == 8);

                    // Gamepad config: the first matching rule sets the button, and button stays 0
                    // when none applies. Analog devices, other settings, 5200 keypad keys and any
                    // buttons after the eighth pool entry end up with 0.
                    if (config == 0)
                    {
                        uint button = 0;
                        // Example: a layout whose direction ids 1, 2, 4, 8 come first, then two
                        // arcade buttons. The directions get pad values 1, 2, 4, 8, equal to their
                        // ids, and the two buttons get padPool[0] and padPool[1].
                        if (input == InputType.InputType_Arcade_Analog_Button) button = 0x800;
                        else if (type == ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_DPAD_FUNCTIONALITY_SETTING) button = 1;
                        else if (fire) button = rightStick[i];
                        else if (type == ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE && id == 4) button = Controls.Action.start;
                        else if (direction) button = (uint)id;
                        else if ((input == InputType.InputType_Arcade_Button || input == InputType.InputType_Lanlevex_5200_Highlight_Key) && pool < padPool.Length) button = padPool[pool++];
                        // The pad form of ButtonInfo takes a single uint button value and no key
                        // array.
                        list.Add(new ButtonInfo(id, b.buttonTextString, button, input, type));
                        continue;
                    }

                    // A 5200 keypad key is looked up by id in ids5200. Any other button whose text
                    // is a single character is looked up in padLabels, so even in a non-keypad
                    // layout a button labelled "*" gets index 10, which is KeypadMultiply. Longer
                    // text gives -1.
                    int k = input == InputType.InputType_Lanlevex_5200_Keypad ? Array.IndexOf(ids5200, id)
                        : (b.buttonTextString.Length == 1 ? padLabels.IndexOf(b.buttonTextString) : -1);
                    // First rule wins: analog devices get None, then console keys, keypad keys,
                    // fire sticks, directions, mouse buttons on config 2, and finally keyPool.
                    // Example: direction id 4 takes row 4 / 2 = 2, {LeftArrow, A, J, Keypad4}. On
                    // config 2 the eighth pooled button finds pool 7 not below 7 and takes
                    // keyPool[7].
                    KeyCode[] keys;
                    if (id < 0) keys = new KeyCode[] { KeyCode.None };
                    else if (type == ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONSOLE) keys = new KeyCode[] { consoleKeys[console++ % consoleKeys.Length] };
                    else if (k >= 0) keys = new KeyCode[] { padKeys[k] };
                    else if (fire) keys = new KeyCode[] { fireKeys[i] };
                    else if (direction) keys = dirKeys[id == 8 ? 3 : id / 2];
                    else if (config == 2 && pool < mouseKeys.Length) keys = new KeyCode[] { mouseKeys[pool++] };
                    else keys = keyPool[pool++ % keyPool.Length];
                    // Only analog devices (id -1) can follow the mouse: always for a light gun,
                    // otherwise only when gameId is listed in followMouse. Since followMouse holds
                    // ids, it depends on table order.
                    bool follow = id == -1 && (input == InputType.InputType_Lanlevex_Light_Gun || Array.IndexOf(followMouse, gameId) >= 0);
                    // The keyboard and mouse form of ButtonInfo carries a key array; only
                    // directions and keyPool buttons receive more than one key.
                    list.Add(new ButtonInfo(true, true, id, b.buttonTextString, keys, input, type, follow));
                }
            }
        }
        // Entries appear in the order the layouts list their sources, main layout first.
        return list.ToArray();
    }

    /// <summary>
    /// Settings and the highlight key by their type, levers and 5200 keypad keys by their icon,
    /// other buttons are arcade buttons; an analog device (id -1) is the one its icon shows.
    /// </summary>
    private static InputType InputTypeOf(string sprite, int id, ButtonInfo.EmulatorButtonType type)
    {
        // The type checks come before any sprite test, so a highlight key or a setting keeps its
        // type whatever icon it uses.
        if (type == ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_KEYPAD_HIGHLIGHT_KEY) return InputType.InputType_Lanlevex_5200_Highlight_Key;
        if (type == ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_DPAD_FUNCTIONALITY_SETTING ||
            type == ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_ANALOG_SENSITIVITY) return InputType.InputType_Lanlevex_5200_Control_Setting;
        // An exact "analog_button" sprite wins even for id -1, so that analog device is never
        // classified as a joystick, paddle or other device.
        if (sprite == "analog_button") return InputType.InputType_Arcade_Analog_Button;
        // A button with a real id is a 5200 keypad key only when its sprite both starts with
        // "5200_" and ends with "_l"; everything else with an id is an arcade button.
        if (id != -1) return sprite.StartsWith("5200_") && sprite.EndsWith("_l") ? InputType.InputType_Lanlevex_5200_Keypad : InputType.InputType_Arcade_Button;
        // From here id is -1. The substring tests run in order, so a sprite containing both
        // "paddle" and "stick" reads as a paddle. Anything unmatched, including an empty sprite,
        // falls through to the spinner.
        if (sprite.Contains("trackball")) return InputType.InputType_Arcade_Trackball;
        if (sprite.Contains("paddle")) return InputType.InputType_Lanlevex_Paddle;
        if (sprite.Contains("lightgun")) return InputType.InputType_Lanlevex_Light_Gun;
        if (sprite.Contains("stick") || sprite.Contains("cue")) return InputType.InputType_Arcade_Analog_Joystick;
        if (sprite.Contains("wheel")) return InputType.InputType_Arcade_Wheel;
        return InputType.InputType_Arcade_Spinner;
    }
}
