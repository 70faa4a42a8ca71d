/*
 * Static lookups over the shared games array, which must be filled before any method here runs,
 * since each one reads it directly. Categories are bit flags tested with a bitwise AND, so one
 * game can belong to several categories. A qualified name is built from the category checks: a
 * localized tag template is chosen and the plain name is put in place of its "%s".
 */
using UnityEngine;

public partial class GameInfo : MonoBehaviour
{

    public static Game[] games;

        public static Game[] GetGamesByCategory(int category)
        {
            System.Collections.Generic.List<Game> result = new System.Collections.Generic.List<Game>();

            // A game matches when it shares any bit with the mask. For example, a mask of 3 and a
            // game category of 2 give 3 & 2 = 2, which is non-zero, so the game is included. A
            // mask of 0 matches nothing and returns an empty array.
            foreach (Game item in games)
            {
                if ((item.category & category) != 0)
                {
                    result.Add(item);
                }
            }

            return result.ToArray();
        }

        public static Game GetGameByID(int gameId)
        {
            Game result = null;

            // The loop has no break, so with duplicate IDs the last match wins. An ID that is not
            // found returns null.
            foreach (Game item in games)
            {
                if (item.gameId == gameId)
                {
                    result = item;
                }
            }

            return result;
        }

        public static string GetQualifiedGameName(Game game)
        {
            string name = game.itemName;
            if (game.isAmbiguous)
            {
                // append clarification
                if (IsGameCategory(game, CAT_VCS))
                {
                    name = FOCAL_Lanlevex.Loc("2600_tag").Replace("%s", name);
                }
                else if (IsGameCategory(game, CAT_5200))
                {
                    name = FOCAL_Lanlevex.Loc("5200_tag").Replace("%s", name);
                }
                else // Arcade
                {
                    name = FOCAL_Lanlevex.Loc("arcade_tag").Replace("%s", name);
                }
            }
            return name;
        }

        public static string GetQualifiedGameName(int gameID)
        {
            Game	game = GetGameByID(gameID);
            return GetQualifiedGameName(game);
        }

        public static bool GameSupportsMultiplayer(int gameId)
        {
            // Unlike GetGameByID, this returns at the first match. An unknown ID gives false.
            foreach (Game item in games)
            {
                if (item.gameId == gameId)
                {
                    // Two or more supported players counts as multiplayer, so a single-player game
                    // returns false.
                    return item.supportedPlayers >= 2;
                }
            }

            return false;
        }


        public static int GetNumberOfGames()
        {
            return games.Length;
        }



        public static int GetGameCategory(Game game)
        {
            int result = 0;
            // A null game maps to category 0, so IsGameCategory returns false for a null game
            // instead of throwing.
            if (game != null)
            {
                result = game.category;
            }

            return result;
        }

        public static bool IsGameCategory(Game game, int cat)
        {
            return (GetGameCategory(game) & cat) != 0;
        }

        public static bool IsGameCategory(int gameID, int cat)
        {
            // An unknown ID yields null from GetGameByID, which becomes category 0 and therefore
            // false.
            Game game = GetGameByID(gameID);
            return IsGameCategory(game, cat);
        }

        /// <summary>
        /// Game is a plain data record with public mutable fields. The constructor copies its
        /// arguments in unchanged, apart from narrowing the refresh rate to float.
        /// </summary>
        public class Game
        {
            public int gameId;
            public float refreshRate;
            public int achievement;
            public int category;
            public string itemName;
            public string resourceName;
            public string actionSet;
            public int supportedPlayers;
            public bool simultaneousPlay;
            public bool isAmbiguous;
            public ButtonInfo[] gamePadConfigButtonInfo;
            public ButtonInfo[] keyboardConfigButtonInfo;
            public ButtonInfo[] mouseConfigButtonInfo;
            public UI_GameControlsLayout gamepadButtonLayout;
            public UI_GameControlsLayout keyboardButtonLayout;
            public UI_GameControlsLayout mouseButtonLayout;
            public string buttonIconDirectory;
            public bool bezelHasControls;
            public bool hasLargeCabinet;
            public string altModel;

            /// <summary>
            /// Arguments after the three ButtonInfo arrays are optional. When they are left out,
            /// the icon directory is an empty string, all three layouts are null, both cabinet
            /// flags are false, and altModel is "NONE".
            /// </summary>
            public Game(
                int id,
                bool ambiguous,
                double refrate,
                int ach,
                string name,
                string rName,
                string _action_set,
                int cat,
                int supported_players,
                bool simultaneous_play,
                ButtonInfo[] gamepad_button_info,
                ButtonInfo[] keyboard_button_info,
                ButtonInfo[] mouse_button_info,
                string icon_dir = "",
                UI_GameControlsLayout game_pad_layout = null,
                UI_GameControlsLayout keyboard_layout = null,
                UI_GameControlsLayout mouse_layout  = null,
                bool bezel_has_controls = false,
                bool has_large_cabinet = false,
                string _alt_model = "NONE"
            )
            {
                this.gameId = id;
                // The double argument is cast to float here, so any precision beyond float is
                // lost.
                this.refreshRate = (float)refrate;
                this.achievement = ach;
                this.category = cat;
                this.itemName = name;
                this.resourceName = rName;
                this.actionSet = _action_set;
                this.supportedPlayers = supported_players;
                this.simultaneousPlay = simultaneous_play;
                this.gamePadConfigButtonInfo = gamepad_button_info;
                this.keyboardConfigButtonInfo = keyboard_button_info;
                this.mouseConfigButtonInfo = mouse_button_info;
                this.gamepadButtonLayout = game_pad_layout;
                this.keyboardButtonLayout = keyboard_layout;
                this.mouseButtonLayout = mouse_layout;
                this.buttonIconDirectory = icon_dir;
                this.isAmbiguous = ambiguous; // Whether a game is in multiple categories
                this.bezelHasControls = bezel_has_controls; // Whether a game uses a custom controller
                this.hasLargeCabinet = has_large_cabinet;
                this.altModel = _alt_model; // Alternate game model for given game
            }
        }
}
