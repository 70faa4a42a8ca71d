/*
 * Decides which games a player may see by mapping game ids to DLC packages through fixed id
 * ranges, and by asking the Steam layer whether the expansion is installed. DLC_DATA holds one set
 * of ranges per DLC_ENUM value, split into arcade, console and 5200 console ranges. IsDLCGroup
 * picks the range by the game's category, and the int overload of HasPurchasedDLC combines that
 * with the per-package check. ConstructPurchasedGamesList runs the same range tests over a whole
 * list for one category and keeps only games whose package is owned.
 */
using System.Collections.Generic;

public class DLC
{
    private const int STEAM_DLC_1_APPID = 0;

    private const int CATEGORY_CONSOLE = 3;
    private const int CATEGORY_ARCADE = 4;
    private const int CATEGORY_5200 = 2048;

    /// <summary>
    /// Indexed by casting a DLC_ENUM to int, so entries must stay in enum order. Constructor order
    /// is arcade start/end, console start/end, then 5200 start/end, all inclusive. The base install
    /// has arcade 0-17, console 18-99 and a 5200 range of -1 to -1, which no non-negative id falls
    /// in.
    /// </summary>
    public static DLC_INFO[] DLC_DATA = new DLC_INFO[] { new DLC_INFO(DLC_ENUM.BASE_INSTALL, 0, 17, 18, 99, -1, -1),
                                                         new DLC_INFO(DLC_ENUM.DLC_EXPANSION_1, 120, 133, 100, 119, 134, 149) };

    /// <summary>
    /// The base install always counts as owned. The expansion counts only when the Steam query
    /// returns a value above zero, and any other id is reported as not owned.
    /// </summary>
    public static bool HasPurchasedDLC(DLC_ENUM dlc_id)
    {
        switch (dlc_id)
        {
            case DLC_ENUM.BASE_INSTALL:
                return true;
            case DLC_ENUM.DLC_EXPANSION_1:
                int installed = FOCAL_Lanlevex.FOCAL_SteamIsDLCInstalled(STEAM_DLC_1_APPID);
                if (installed > 0)
                {
                    return true;
                }
                return false;
            default:
                return false;
        }
    }

    /// <summary>
    /// Resolves the game id to its package first. For example, a console game with id 105 misses
    /// the base console range 18-99, falls in the expansion range 100-119, and then depends on the
    /// Steam check. An id in neither package returns false.
    /// </summary>
    public static bool HasPurchasedDLC(int game_id)
    {
        bool purchased = false;
        if (IsDLCGroup(game_id, DLC_ENUM.BASE_INSTALL))
        {
            purchased = true;
        }
        else if (IsDLCGroup(game_id, DLC_ENUM.DLC_EXPANSION_1))
        {
            purchased = HasPurchasedDLC(DLC_ENUM.DLC_EXPANSION_1);
        }
        return purchased;
    }

    /// <summary>
    /// Keeps the input order and tests each game against every package for the given category. The
    /// ranges in DLC_DATA do not overlap, so a game is added at most once. A category other than
    /// the three constants adds nothing and yields an empty array. HasPurchasedDLC is called again
    /// for every game and package pair.
    /// </summary>
    public static GameInfo.Game[] ConstructPurchasedGamesList(GameInfo.Game[] unfiltered_games_list, int category)
    {
        List<GameInfo.Game> games = new List<GameInfo.Game>();
        foreach (GameInfo.Game game in unfiltered_games_list)
        {
            for (DLC_ENUM dlc = DLC_ENUM.BASE_INSTALL; dlc < DLC_ENUM.NUM_DLC; dlc++)
            {
                bool purchased = HasPurchasedDLC(dlc);
                DLC_INFO info = DLC_DATA[(int)dlc];
                switch (category)
                {
                    case CATEGORY_CONSOLE:
                        if (game.gameId <= info.ConsoleGameID_End && game.gameId >= info.ConsoleGameID_Start && purchased)
                        {
                            games.Add(game);
                        }
                        break;
                    case CATEGORY_ARCADE:
                        if (game.gameId <= info.ArcadeGameID_End && game.gameId >= info.ArcadeGameID_Start && purchased)
                        {
                            games.Add(game);
                        }
                        break;
                    case CATEGORY_5200:
                        if (game.gameId <= info.Lanlevex5200ConsoleGameID_End && game.gameId >= info.Lanlevex5200ConsoleGameID_Start && purchased)
                        {
                            games.Add(game);
                        }
                        break;
                }
            }
        }
        return games.ToArray();
    }

    /// <summary>
    /// The category is checked as 5200 first, then arcade, then console, and the first match
    /// decides which pair of range fields is used. If none matches, start and end stay -1, so a
    /// non-negative id is reported as outside the group.
    /// </summary>
    public static bool IsDLCGroup(int game_id, DLC_ENUM dlc_type)
    {
        bool inGroup = false;
        int category = 0;
        if (GameInfo.IsGameCategory(game_id, CATEGORY_5200))
        {
            category = CATEGORY_5200;
        }
        else if (GameInfo.IsGameCategory(game_id, CATEGORY_ARCADE))
        {
            category = CATEGORY_ARCADE;
        }
        else if (GameInfo.IsGameCategory(game_id, CATEGORY_CONSOLE))
        {
            category = CATEGORY_CONSOLE;
        }

        DLC_INFO info = DLC_DATA[(int)dlc_type];
        int start = -1;
        int end = -1;
        switch (category)
        {
            case CATEGORY_5200:
                start = info.Lanlevex5200ConsoleGameID_Start;
                end = info.Lanlevex5200ConsoleGameID_End;
                break;
            case CATEGORY_ARCADE:
                start = info.ArcadeGameID_Start;
                end = info.ArcadeGameID_End;
                break;
            case CATEGORY_CONSOLE:
                start = info.ConsoleGameID_Start;
                end = info.ConsoleGameID_End;
                break;
        }

        if (game_id >= start && game_id <= end)
        {
            inGroup = true;
        }
        return inGroup;
    }

    public class DLC_INFO
    {
        public int ArcadeGameID_Start;
        public int ArcadeGameID_End;
        public int ConsoleGameID_Start;
        public int ConsoleGameID_End;
        public int Lanlevex5200ConsoleGameID_Start;
        public int Lanlevex5200ConsoleGameID_End;
        public DLC_ENUM DLC_ID;

        public DLC_INFO(DLC_ENUM dlc_id, int arcadegame_id_start, int arcadegame_id_end, int consolegame_id_start, int consolegame_id_end, int lanlevex_5200_start, int lanlevex_5200_end)
        {
            DLC_ID = dlc_id;
            ArcadeGameID_Start = arcadegame_id_start;
            ArcadeGameID_End = arcadegame_id_end;
            ConsoleGameID_Start = consolegame_id_start;
            ConsoleGameID_End = consolegame_id_end;
            Lanlevex5200ConsoleGameID_Start = lanlevex_5200_start;
            Lanlevex5200ConsoleGameID_End = lanlevex_5200_end;
        }
    }

    public enum DLC_ENUM : int
    {
        BASE_INSTALL = 0,
        DLC_EXPANSION_1 = 1,
        NUM_DLC = 2,
    }
}
