/*
 * Drives a per-game settings screen: it looks up the selected game's setting definitions, builds a
 * scrolling list of them, and lets the player cycle each choice, restore defaults, wipe the
 * in-game high score file, or leave. SetGame must run before input is accepted, because it builds
 * the list and fills listEntries, listItems and listButtonPanel, which the input handlers index
 * into. Update first slides the cabinet container sideways over a short timer, then polls actions
 * that route into OnClick for list rows or OnButtonClick for side buttons. On exit the choices are
 * written back, saved, and reported through FOCAL_Lanlevex when they changed. The static tables
 * also seed every game's stored configuration through InitializeGameSettings.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class SettingsMenu : MonoBehaviour
{
	/// <summary>
	/// Prefab for the scrolling list frame; only assigned in the Inspector here, since the list is
	/// created by gd.listMenu.
	/// </summary>
	public GameObject ListViewPanelPrefab;
	public GameObject SettingButtonPanelPrefab;

	/// <summary>
	/// Cached in Awake, so anything that runs before Awake cannot use gc or gd.
	/// </summary>
	GameControl gc;
	GameControl.GameData gd;

	/// <summary>
	/// Pairs a numeric game id with its setting definitions; lookups scan gameSettings for a
	/// matching id, so the id is not an array index.
	/// </summary>
	private class GameSettings
	{
		public int gameId;
		public ListMenu.ListSettingEntry[] settingEntries;

		public GameSettings(int gameId, ListMenu.ListSettingEntry[] settingEntries)
		{
			this.gameId = gameId;
			this.settingEntries = settingEntries;
		}
	}

	/// <summary>
	/// Setting definitions for the current game, parallel to listItems and initialChoices: index i
	/// in each refers to the same setting.
	/// </summary>
	private ListMenu.ListSettingEntry[] listEntries;
	/// <summary>
	/// Live rows returned by gd.listMenu.Create; their choice field holds the index currently
	/// shown, which StoreSettings and OnClick write to the game config.
	/// </summary>
	private ListMenu.SettingListItem[] listItems;
    private GameObject buttonPanelObject;

    private ButtonPanel buttonPanel;
	private ButtonPanel listButtonPanel;
	/// <summary>
	/// High score file name for the selected game; null means the game has no such file, which
	/// hides the reset hint and disables the Reset Scores button and Tab shortcut.
	/// </summary>
	private string scoresFilename;

	/// <summary>
	/// Left and right offsets of the settings panel, interpolated by gd.aspectNormal; at 0.5 the
	/// left offset is 400 + 0.5 * 215 = 507.5 and the right offset is -(367 + 0.5 * 127) = -430.5.
	/// </summary>
	const float settingsLeftMin = 400.0f;
	const float settingsLeftMax = 615.0f;
	const float settingsRightMin = 367.0f;
	const float settingsRightMax = 494.0f;
	const float settingsButtonsXMin = -180.0f;
	const float settingsButtonsXMax = -242.0f;

	/// <summary>
	/// Seconds the cabinet slide takes in either direction.
	/// </summary>
	const float transitionTime = 0.2f;

	float transitionTimer = 0.0f;
	/// <summary>
	/// +1 slides the cabinet out to transitionLimitX on entry, -1 slides it back to cabinetAnchorX
	/// on exit.
	/// </summary>
	float transitionDirection = 1.0f;
	/// <summary>
	/// Starts true so the entry slide begins on the first Update, and input is ignored until the
	/// slide ends.
	/// </summary>
	bool isTransitioning = true;
	/// <summary>
	/// Stays true until SetGame has built the list, so CheckDigitalInput cannot touch null list
	/// data.
	/// </summary>
	bool isInitializing = true;

	/// <summary>
	/// Horizontal slide distance for the cabinet container, interpolated by aspect ratio; the menu
	/// pair is used when CabinetSelect is not in list mode.
	/// </summary>
	const float menuCabinetTargetXMin = -1.35f;
	const float menuCabinetTargetXMax = -1.1f;
	const float listCabinetTargetXMin = -0.07f;
	const float listCabinetTargetXMax = -0.15f;
	/// <summary>
	/// Chosen in Start from the two pairs above; for menu mode at aspectNormal 0 it is -1.35.
	/// </summary>
	float transitionLimitX = 0.0f;
	/// <summary>
	/// Container x at Start; both slide directions are measured from this value.
	/// </summary>
	float cabinetAnchorX;

	/// <summary>
	/// Choices read by FetchSettings, compared in StoreSettings to decide whether anything changed.
	/// </summary>
	int[] initialChoices;
	int gameId;
	bool settingsWereChanged = false;
	/// <summary>
	/// Set once the player confirms deleting the score file; it then blocks further resets and is
	/// reported on exit.
	/// </summary>
	bool forceScoreReset = false;
	/// <summary>
	/// Last result computed by SetHintBar; ChangeSettingText compares against it to refresh the
	/// hint bar only when qualification flips.
	/// </summary>
	bool qualifiesForLeaderboards = true;
	/// <summary>
	/// True while Up, Down and Choose go to the list; false routes them to the side button panel.
	/// </summary>
	bool isListActive = true;
	/// <summary>
	/// Becomes true once the one-time selection reset in Update has run.
	/// </summary>
	bool isReady = false;

	/// <summary>
	/// Per-game setting tables. Each entry carries a one-character setting code used to store and
	/// fetch the value, a label, the choice strings, the default choice index, and whether it
	/// affects gameplay; only gameplay entries count against leaderboard qualification.
	/// </summary>
	private static ListMenu.ListSettingEntry[] asteroidsSettings = new ListMenu.ListSettingEntry[]
	{
		new ListMenu.ListSettingEntry('L', "Starting Lives", new string[] { "3", "4" }, 0, true),
        new ListMenu.ListSettingEntry('T', "Language", new string[] { "en", "de", "fr", "es" }, 0, false),
    };

	private static ListMenu.ListSettingEntry[] asteroidsDeluxeSettings = new ListMenu.ListSettingEntry[]
	{
		new ListMenu.ListSettingEntry('L', "Starting Lives", new string[] { "2", "3", "4", "5" }, 1, true),
		new ListMenu.ListSettingEntry('B', "Bonus Life At", new string[] { "Start", "10,000", "12,000", "15,000" }, 1, true),
		new ListMenu.ListSettingEntry('D', "Difficulty", new string[] { "Easy", "Hard" }, 0, true),
		new ListMenu.ListSettingEntry('T', "Language", new string[] { "en", "de", "fr", "es" }, 0, false),
		new ListMenu.ListSettingEntry('Z', "Backdrop", new string[] { "Off", "On" }, 1, false),
    };

	private static ListMenu.ListSettingEntry[] blackWidowSettings = new ListMenu.ListSettingEntry[]
	{
		new ListMenu.ListSettingEntry('L', "Starting Lives", new string[] { "3", "4", "5", "6" }, 0, true),
		new ListMenu.ListSettingEntry('B', "Bonus Life At", new string[] { "Never", "20,000", "30,000", "40,000" }, 1, true),
		new ListMenu.ListSettingEntry('D', "Difficulty", new string[] { "Easy", "Medium", "Hard", "Demo" }, 1, true),
		new ListMenu.ListSettingEntry('R', "Advanced Start", new string[] { "up to Level 13", "up to level 21", "up to level 37", "up to level 53" }, 1, false),
	};

	private static ListMenu.ListSettingEntry[] centipedeSettings = new ListMenu.ListSettingEntry[]
	{
		new ListMenu.ListSettingEntry('L', "Starting Lives", new string[] { "2", "3", "4", "5" }, 1, true),
		new ListMenu.ListSettingEntry('B', "Bonus Life At", new string[] { "10,000", "12,000", "15,000", "20,000" }, 1, true),
		new ListMenu.ListSettingEntry('D', "Difficulty", new string[] { "Easy", "Hard" }, 0, true),
        new ListMenu.ListSettingEntry('T', "Language", new string[] { "en", "de", "fr", "es" }, 0, false),
    };

	private static ListMenu.ListSettingEntry[] crystalCastlesSettings = new ListMenu.ListSettingEntry[]
	{
		new ListMenu.ListSettingEntry('L', "Starting Lives", new string[] { "3", "4", "5" }, 0, true),
		new ListMenu.ListSettingEntry('B', "Bonus Life At", new string[] { "Never", "70,000" }, 1, true),
		new ListMenu.ListSettingEntry('D', "Difficulty", new string[] { "Easy", "Medium", "Hard", "Hardest" }, 1, true),
		new ListMenu.ListSettingEntry('C', "Colour Scheme", new string[] { "Normal", "Alternate 1", "Alternate 2", "Alternate 3" }, 0, false),
	};

	private static ListMenu.ListSettingEntry[] gravitarSettings = new ListMenu.ListSettingEntry[]
	{
		new ListMenu.ListSettingEntry('L', "Starting Lives", new string[] { "3", "4", "5", "6" }, 1, true),
		new ListMenu.ListSettingEntry('B', "Bonus Life At", new string[] { "Never", "10,000", "20,000", "30,000" }, 1, true),
		new ListMenu.ListSettingEntry('D', "Difficulty", new string[] { "Easy", "Hard" }, 0, true),
	};

	private static ListMenu.ListSettingEntry[] liberatorSettings = new ListMenu.ListSettingEntry[]
	{
		new ListMenu.ListSettingEntry('L', "Starting Lives", new string[] { "4", "5", "6", "8" }, 0, true),
		new ListMenu.ListSettingEntry('B', "Bonus Life At", new string[] { "15,000", "20,000", "25,000", "30,000" }, 1, true),
		new ListMenu.ListSettingEntry('D', "Difficulty", new string[] { "Easy", "Normal", "Hard" }, 1, true),
	};

	private static ListMenu.ListSettingEntry[] lunarLanderSettings = new ListMenu.ListSettingEntry[]
	{
		new ListMenu.ListSettingEntry('D', "Game Variation", new string[] { "Training", "Cadet", "Prime", "Command" }, 0, false),
		new ListMenu.ListSettingEntry('F', "Starting Fuel", new string[] { "450", "600", "750", "900", "1100", "1300", "1550", "1800" }, 2, true),
	};

	private static ListMenu.ListSettingEntry[] majorHavocSettings = new ListMenu.ListSettingEntry[]
	{
		new ListMenu.ListSettingEntry('L', "Starting Lives", new string[] { "2", "3", "4", "5" }, 1, true),
		new ListMenu.ListSettingEntry('B', "Bonus Life At", new string[] { "Never", "50,000", "100,000", "200,000" }, 2, true),
		new ListMenu.ListSettingEntry('D', "Difficulty", new string[] { "Easy", "Medium", "Hard" }, 1, true),
		new ListMenu.ListSettingEntry('V', "Adaptive Difficulty", new string[] { "Off", "On" }, 1, false),
		new ListMenu.ListSettingEntry('S', "Attract Sound", new string[] { "Off", "On" }, 1, false),
		new ListMenu.ListSettingEntry('C', "Cheat Mode", new string[] { "Off", "On" }, 0, true),
	};

	private static ListMenu.ListSettingEntry[] millipedeSettings = new ListMenu.ListSettingEntry[]
	{
		new ListMenu.ListSettingEntry('L', "Starting Lives", new string[] { "2", "3", "4", "5" }, 1, true),
		new ListMenu.ListSettingEntry('B', "Bonus Life At", new string[] { "Never", "12,000", "15,000", "20,000" }, 2, true),
		new ListMenu.ListSettingEntry('S', "Spider Difficulty", new string[] { "Easy", "Hard" }, 0, true),
		new ListMenu.ListSettingEntry('H', "Head Difficulty", new string[] { "Easy", "Hard" }, 0, true),
		new ListMenu.ListSettingEntry('R', "Advanced Start", new string[] { "Last Game", "1 x Bonus", "2 x Bonus", "3 x Bonus", "Disabled" }, 2, false),
		new ListMenu.ListSettingEntry('C', "Cheat Mode", new string[] { "Off", "On" }, 0, true),
		new ListMenu.ListSettingEntry('T', "Language", new string[] { "en", "de", "fr", "es" }, 0, false),
    };

	private static ListMenu.ListSettingEntry[] missileCommandSettings = new ListMenu.ListSettingEntry[]
	{
		new ListMenu.ListSettingEntry('L', "Starting Cities", new string[] { "4", "5", "6", "7" }, 2, true),
		new ListMenu.ListSettingEntry('B', "Bonus City After", new string[] { "Never", "8,000", "10,000", "12,000", "14,000", "15,000", "18,000", "20,000" }, 2, true),
        new ListMenu.ListSettingEntry('T', "Language", new string[] { "en", "fr", "de", "es" }, 0, false),
    };

	private static ListMenu.ListSettingEntry[] tempestSettings = new ListMenu.ListSettingEntry[]
	{
		new ListMenu.ListSettingEntry('L', "Starting Lives", new string[] { "2", "3", "4", "5" }, 1, true),
		new ListMenu.ListSettingEntry('B', "Bonus Life At", new string[] { "Never", "10,000", "20,000", "30,000", "40,000", "50,000", "60,000", "70,000" }, 2, true),
		new ListMenu.ListSettingEntry('D', "Difficulty", new string[] { "Easy", "Medium", "Hard" }, 1, true),
		new ListMenu.ListSettingEntry('F', "Controls", new string[] { "Normal", "Inverted" }, 0, false),
		new ListMenu.ListSettingEntry('R', "Advanced Start", new string[] { "Level 9", "Last Game" }, 0, false),
		new ListMenu.ListSettingEntry('C', "Cheat Mode", new string[] { "Off", "On" }, 0, true),
		new ListMenu.ListSettingEntry('T', "Language", new string[] { "en", "fr", "de", "es" }, 0, false),
    };

	private static ListMenu.ListSettingEntry[] pongSettings = new ListMenu.ListSettingEntry[]
	{
		new ListMenu.ListSettingEntry('L', "Points to Win", new string[] { "11", "15" }, 0, true),
		new ListMenu.ListSettingEntry('D', "Difficulty", new string[] { "Easy", "Medium", "Hard", "Hardest" }, 1, true),
		new ListMenu.ListSettingEntry('H', "Gap at Corners", new string[] { "No", "Yes" }, 1, true),
	};

	private static ListMenu.ListSettingEntry[] spaceDuelSettings = new ListMenu.ListSettingEntry[]
	{
		new ListMenu.ListSettingEntry('L', "Starting Lives", new string[] { "2", "3", "4", "5" }, 1, true),
		new ListMenu.ListSettingEntry('B', "Bonus Life At", new string[] { "Never", "2,000", "4,000", "6,000" }, 2, true),
		new ListMenu.ListSettingEntry('D', "Difficulty", new string[] { "Fixed", "Adaptive" }, 1, true),
        new ListMenu.ListSettingEntry('T', "Language", new string[] { "en", "de", "fr", "es" }, 0, false),
    };

	private static ListMenu.ListSettingEntry[] redBaronSettings = new ListMenu.ListSettingEntry[]
	{
		new ListMenu.ListSettingEntry('L', "Starting Lives", new string[] { "3", "4", "5", "6" }, 1, true),
		new ListMenu.ListSettingEntry('B', "Bonus Life At", new string[] { "Never", "8,000", "10,000", "15,000" }, 1, true),
		new ListMenu.ListSettingEntry('D', "Difficulty", new string[] { "Easy", "Medium", "Hard", "Hardest" }, 1, true),
        new ListMenu.ListSettingEntry('T', "Language", new string[] { "en", "de", "fr", "es" }, 0, false),
    };

	private static ListMenu.ListSettingEntry[] sprint2Settings = new ListMenu.ListSettingEntry[]
	{
		new ListMenu.ListSettingEntry('L', "Length of Game", new string[] { "1:00", "1:30", "2:00", "2:30" }, 1, true),
		new ListMenu.ListSettingEntry('B', "Extended Play", new string[] { "Off", "On" }, 1, true),
		new ListMenu.ListSettingEntry('O', "Oil Slicks", new string[] { "Off", "On" }, 1, true),
        new ListMenu.ListSettingEntry('C', "Change Tracks", new string[] { "Every Lap", "Every 2 Laps" }, 1, false),
    };

	private static ListMenu.ListSettingEntry[] superBreakoutSettings = new ListMenu.ListSettingEntry[]
	{
		new ListMenu.ListSettingEntry('L', "Balls", new string[] { "3", "5" }, 0, true),
        new ListMenu.ListSettingEntry('D', "Game Variation", new string[] { "Cavity", "Progressive", "Double" }, 0, false),
        new ListMenu.ListSettingEntry('T', "Language", new string[] { "en", "de", "fr", "es" }, 0, false),
	};

	private static ListMenu.ListSettingEntry[] warlordsSettings = new ListMenu.ListSettingEntry[]
	{
		new ListMenu.ListSettingEntry('S', "Music At", new string[] { "Game Over", "High Score" }, 1, false),
        new ListMenu.ListSettingEntry('T', "Language", new string[] { "en", "de", "fr", "es" }, 0, false),
	};

	private static ListMenu.ListSettingEntry[] avalancheSettings = new ListMenu.ListSettingEntry[]
	{
		new ListMenu.ListSettingEntry('L', "Misses Allowed", new string[] { "3", "5" }, 0, true),
        new ListMenu.ListSettingEntry('B', "Extended Play", new string[] { "NEVER", "450" }, 0, true),
        new ListMenu.ListSettingEntry('T', "Language", new string[] { "en", "es", "fr", "de" }, 0, false)
    };

    private static ListMenu.ListSettingEntry[] lanlevexBaseballSettings = new ListMenu.ListSettingEntry[]
    {
        new ListMenu.ListSettingEntry('D', "Difficulty", new string[] { "Easy", "Medium", "Hard", "Hardest" }, 1, true),
        new ListMenu.ListSettingEntry('S', "play_selector0", new string[] { "no_caps", "yes_caps" }, 1, false)
    };

    private static ListMenu.ListSettingEntry[] lanlevexBasketballSettings = new ListMenu.ListSettingEntry[]
    {
        new ListMenu.ListSettingEntry('L', "Length of Game", new string[] { "30_Seconds", "45_Seconds", "60_Seconds", "75_Seconds", "90_Seconds", "120_Seconds", "150_Seconds" }, 2, true),
        new ListMenu.ListSettingEntry('T', "Language", new string[] { "en", "de", "fr", "es" }, 0, false)
    };

    private static ListMenu.ListSettingEntry[] canyonBomberSettings = new ListMenu.ListSettingEntry[]
    {
        new ListMenu.ListSettingEntry('L', "Misses Allowed", new string[] { "3", "4", "5", "6" }, 0, true),
        new ListMenu.ListSettingEntry('T', "Language", new string[] { "en", "es", "fr", "de" }, 0, false),
    };

    private static ListMenu.ListSettingEntry[] destroyerSettings = new ListMenu.ListSettingEntry[]
    {
        new ListMenu.ListSettingEntry('L', "Length of Game", new string[] { "50_Seconds", "75_Seconds", "100_Seconds", "125_Seconds", "150_Seconds" }, 1, true),
        new ListMenu.ListSettingEntry('B', "Extended Play", new string[] { "NEVER", "1500", "2500", "3500" }, 2, true)
    };

    private static ListMenu.ListSettingEntry[] dominosSettings = new ListMenu.ListSettingEntry[]
    {
        new ListMenu.ListSettingEntry('L', "Points to Win", new string[] { "3", "4", "5", "6" }, 1, true)
    };

    private static ListMenu.ListSettingEntry[] fireTruckSettings = new ListMenu.ListSettingEntry[]
    {
        new ListMenu.ListSettingEntry('L', "Length of Game", new string[] { "60_Seconds", "90_Seconds", "120_Seconds", "150_Seconds" }, 1, true),
        new ListMenu.ListSettingEntry('B', "Extended Play", new string[] { "NEVER", "Easy", "Medium", "Hard" }, 2, true),
        new ListMenu.ListSettingEntry('T', "Language", new string[] { "en", "fr", "es", "de" }, 0, false),
    };

    private static ListMenu.ListSettingEntry[] lanlevexFootballSettings = new ListMenu.ListSettingEntry[]
    {
        new ListMenu.ListSettingEntry('L', "Length of Game", new string[] { "90_Seconds", "120_Seconds", "150_Seconds", "180_Seconds" }, 3, true),
        new ListMenu.ListSettingEntry('S', "play_selector0", new string[] { "no_caps", "yes_caps" }, 1, false)
    };

    private static ListMenu.ListSettingEntry[] mazeInvadersSettings = new ListMenu.ListSettingEntry[]
    {
        new ListMenu.ListSettingEntry('L', "Starting Lives", new string[] { "2", "3", "4", "5" }, 1, true),
        new ListMenu.ListSettingEntry('B', "Bonus Life At", new string[] { "NEVER", "20,000", "25,000", "30,000" }, 1, true),
        new ListMenu.ListSettingEntry('D', "Difficulty", new string[] { "Easy", "Medium", "Hard", "Hardest" }, 1, true),
        new ListMenu.ListSettingEntry('T', "Language", new string[] { "en", "de", "fr", "es" }, 0, false),
    };

    private static ListMenu.ListSettingEntry[] monteCarloSettings = new ListMenu.ListSettingEntry[]
    {
        new ListMenu.ListSettingEntry('L', "Length of Game", new string[] { "60_Seconds", "90_Seconds", "120_Seconds", "150_Seconds" }, 1, true),
        new ListMenu.ListSettingEntry('B', "Extended Play", new string[] { "NEVER", "Easy", "Medium", "Hard" }, 1, true),
        new ListMenu.ListSettingEntry('T', "Language", new string[] { "en", "fr", "es", "de" }, 0, false),
    };

    private static ListMenu.ListSettingEntry[] poolSharkSettings = new ListMenu.ListSettingEntry[]
    {
        new ListMenu.ListSettingEntry('L', "Racks", new string[] { "2", "3", "4", "5" }, 1, true),
    };

    private static ListMenu.ListSettingEntry[] skyDiverSettings = new ListMenu.ListSettingEntry[]
    {
        new ListMenu.ListSettingEntry('L', "Misses Allowed", new string[] { "3", "4", "5", "6" }, 0, true)
    };

    private static ListMenu.ListSettingEntry[] lanlevexSoccerSettings = new ListMenu.ListSettingEntry[]
    {
        new ListMenu.ListSettingEntry('L', "Length of Game", new string[] { "60_Seconds", "80_Seconds", "100_Seconds", "120_Seconds", "150_Seconds", "180_Seconds", "210_Seconds", "240_Seconds" }, 3, true),
        new ListMenu.ListSettingEntry('T', "Language", new string[] { "en", "de", "fr", "es" }, 0, false)
    };

    private static ListMenu.ListSettingEntry[] superBugSettings = new ListMenu.ListSettingEntry[]
    {
        new ListMenu.ListSettingEntry('L', "Length of Game", new string[] { "60_Seconds", "90_Seconds", "120_Seconds", "150_Seconds" }, 1, true),
        new ListMenu.ListSettingEntry('B', "Extended Play", new string[] { "NEVER", "Easy", "Medium", "Hard" }, 1, true),
        new ListMenu.ListSettingEntry('T', "Language", new string[] { "en", "fr", "es", "de" }, 0, false),
    };

    /// <summary>
    /// Hint bar lines when a score file exists; noResetHintItems is the same list without the reset
    /// line.
    /// </summary>
    private string[] hintItems = new string[]
	{
		"Choose a setting by pressing ~V",
		"Press ~H to modify the selected setting",
		"Press ~X to change settings to default values",
		"Press ~T to reset in-game high scores",
		"Press ~B to go back",
	};

	private string[] noResetHintItems = new string[]
	{
		"Choose a setting by pressing ~V",
		"Press ~H to modify the selected setting",
		"Press ~X to change settings to default values",
		"Press ~B to go back",
	};

	private static ListMenu.ListSettingEntry resetScoresItem = new ListMenu.ListSettingEntry('\0', "Reset Scores", new string[] { "No", "Yes" }, 0, false);

	/// <summary>
	/// Master table mapping game ids to settings; ids run 0 to 17 and then 120 to 133, and
	/// InitializeGameSettings creates one stored configuration per entry in this order.
	/// </summary>
	private static GameSettings[] gameSettings = new GameSettings[]
	{
		new GameSettings(0, asteroidsSettings),
		new GameSettings(1, asteroidsDeluxeSettings),
		new GameSettings(2, blackWidowSettings),
		new GameSettings(3, centipedeSettings),
		new GameSettings(4, crystalCastlesSettings),
		new GameSettings(5, gravitarSettings),
		new GameSettings(6, liberatorSettings),
		new GameSettings(7, lunarLanderSettings),
		new GameSettings(8, majorHavocSettings),
		new GameSettings(9, millipedeSettings),
		new GameSettings(10, missileCommandSettings),
		new GameSettings(11, tempestSettings),
		new GameSettings(12, pongSettings),
		new GameSettings(13, redBaronSettings),
		new GameSettings(14, spaceDuelSettings),
		new GameSettings(15, sprint2Settings),
		new GameSettings(16, superBreakoutSettings),
		new GameSettings(17, warlordsSettings),
        new GameSettings(120, avalancheSettings),
        new GameSettings(121, lanlevexBaseballSettings),
        new GameSettings(122, lanlevexBasketballSettings),
        new GameSettings(123, canyonBomberSettings),
        new GameSettings(124, destroyerSettings),
        new GameSettings(125, dominosSettings),
        new GameSettings(126, fireTruckSettings),
        new GameSettings(127, lanlevexFootballSettings),
        new GameSettings(128, mazeInvadersSettings),
        new GameSettings(129, monteCarloSettings),
        new GameSettings(130, poolSharkSettings),
        new GameSettings(131, skyDiverSettings),
        new GameSettings(132, lanlevexSoccerSettings),
        new GameSettings(133, superBugSettings),
    };

    /// <summary>
    /// Does the current settings for the given game qualify for the leaderboards?
    /// Leaderboard scores only count if the game is on default settings.
    /// </summary>
    /// <returns><c>true</c>, if current settings are on defaults for a game, <c>false</c> otherwise.</returns>
    /// <param name="gameId">Game identifier.</param>
    public static bool DoCurrentSettingsQualifyForLeaderboards(int gameId)
	{
		// An id with no table entry leaves gameFound false, so the method returns false for
		// unknown games.
		bool qualifies = true;
		bool gameFound = false;

		foreach (GameSettings g in gameSettings)
		{
			if (g.gameId == gameId)
			{
				gameFound = true;

				// Every gameplay-affecting entry must sit on its default; for Asteroids, Starting
				// Lives at index 1 ("4") against default 0 returns false, while changing Language
				// alone still returns true.
				foreach (ListMenu.ListSettingEntry e in g.settingEntries)
				{
					int choice = GameControl.control.GetGameSetting(gameId, e.settingId);
					if (e.affectsGameplay && choice != e.defaultChoice)
						qualifies = false;
				}
				// Ids are unique in gameSettings, so the scan stops at the first match.
				break;
			}
		}

		return qualifies && gameFound;
	}

	/// <summary>
	/// Copies the given hints into a new list so the shared hint arrays are never modified when the
	/// leaderboard warning is prepended.
	/// </summary>
	void SetHintBar(string[] hintItems, bool instantly)
	{
		List<string> extendedHintItems = new List<string>();
		for (int i = 0; i < hintItems.Length; i++)
		{
			extendedHintItems.Add(hintItems[i]);
		}

        // Only games with a leaderboard refresh qualifiesForLeaderboards; for other games the
        // field keeps its previous value.
        if (gc.HasLeaderboard(gameId))
        {
            qualifiesForLeaderboards = DoCurrentSettingsQualifyForLeaderboards(gameId);
            if (!qualifiesForLeaderboards)
            {
                // Inserted at the front so the warning is the first hint shown.
                extendedHintItems.Insert(0, "To earn a spot on this game's leaderboard you must play at default settings.");
            }
        }

        gd.menuHintBar.SetHintBar(extendedHintItems.ToArray(), instantly);
	}

	/// <summary>
	/// Reparents to the overlay canvas with worldPositionStays false so the prefab's local layout
	/// is kept, then widens or narrows the panel for the aspect ratio.
	/// </summary>
	void Awake()
	{
		gc = GameControl.control;
		gd = gc.gameData;

		// Add settings menu to 2D canvas and modify it for current aspect ratio
		transform.SetParent(gd.overlayCanvas.transform, false);

		RectTransform rt = GetComponent<RectTransform>();

		Vector2 offsetMin = rt.offsetMin;
		Vector2 offsetMax = rt.offsetMax;

		offsetMin.x = Mathf.Lerp(settingsLeftMin, settingsLeftMax, gd.aspectNormal);
		// offsetMax is measured from the right edge inward, hence the negation.
		offsetMax.x = -Mathf.Lerp(settingsRightMin, settingsRightMax, gd.aspectNormal);

		rt.offsetMin = offsetMin;
		rt.offsetMax = offsetMax;
	}

	void Start()
	{
		// Uses GameControl.selectedGameId rather than the gameId given to SetGame, so both must
		// refer to the same game.
		scoresFilename = FOCAL_Lanlevex.GetHighScoreFileName(GameControl.selectedGameId);
		isListActive = true;

        // The side button panel is a separate object on the overlay canvas, not a child of this
        // menu, which is why it is destroyed explicitly after the hide animation.
        buttonPanelObject = Instantiate(SettingButtonPanelPrefab) as GameObject;

		// Modify this panels transform for current aspect ratio
		Vector3 pos = buttonPanelObject.transform.localPosition;
		// At aspectNormal 0.5 the panel x is -180 + 0.5 * -62 = -211.
		pos.x = Mathf.Lerp(settingsButtonsXMin, settingsButtonsXMax, gd.aspectNormal);
		buttonPanelObject.transform.localPosition = pos;

		buttonPanelObject.transform.SetParent(gd.overlayCanvas.transform, false);

		buttonPanel = buttonPanelObject.GetComponent<ButtonPanel>();
		// Side buttons send clicks to OnButtonClick, while list rows and the frame send theirs to
		// OnClick.
		buttonPanel.SetCallback(OnButtonClick);
		buttonPanel.SetHighlightCallback(OnHighlight);
		buttonPanel.SetPersistentHighlight(false);
        buttonPanel.SelectButton(null);
        // Disabled when the game has no score file.
        buttonPanel.SetEnable("Reset Scores", (scoresFilename != null));
		buttonPanel.Show();

		// Captured before any slide so both directions share the same origin.
		cabinetAnchorX = CabinetSelect.cabinetContainerObject.transform.localPosition.x;

		// Transition camera to show settings
		if (CabinetSelect.isListMode)
		{
			transitionLimitX =
				Mathf.Lerp(listCabinetTargetXMin, listCabinetTargetXMax, gd.aspectNormal);
		} 
		else
		{
			transitionLimitX =
				Mathf.Lerp(menuCabinetTargetXMin, menuCabinetTargetXMax, gd.aspectNormal);
		}

		// Shows the reset hint only when a score file exists.
		SetHintBar((scoresFilename != null) ? hintItems : noResetHintItems, false);
	}

	/// <summary>
	/// Each frame either advances the cabinet slide or, once it has settled, reads input and
	/// removes the menu after the hide animation completes.
	/// </summary>
	void Update()
	{
		// First time startup onscreen buttons / keys initializion
		if (!isReady && buttonPanel != null && buttonPanel.GetSelectedButtonName() != null)
		{
			isListActive = true;
			buttonPanel.SelectButton(null);
			listButtonPanel.SelectButton(string.Empty);
			isReady = true;
			return;
		}

		if (isTransitioning)
		{
			// Time is added on entry and subtracted on exit; with a 0.05 s frame the fraction
			// grows by 0.25 each frame, so at aspect 0 in menu mode the first entry frame moves
			// the container 0.25 * -1.35 = -0.3375 from the anchor.
			transitionTimer += Time.deltaTime * transitionDirection;
			// Clamping at either end stops the transition, which also reopens input.
			if (transitionTimer <= 0)
			{
				transitionTimer = 0;
				isTransitioning = false;
			}
			if (transitionTimer > transitionTime)
			{
				transitionTimer = transitionTime;
				isTransitioning = false;
			}

			float frac = transitionTimer / transitionTime;
			float x = Mathf.Lerp(0, transitionLimitX, frac);
			Vector3 pos = CabinetSelect.cabinetContainerObject.transform.localPosition;	
			pos.x = cabinetAnchorX + x;
			CabinetSelect.cabinetContainerObject.transform.localPosition = pos;
		}
		else
		{
			// No transition, check for input
			CheckDigitalInput();

			// Destroy when hide animation has finished
			Animator animator = gameObject.GetComponent<Animator>();
			// The hide animation is only started by TriggerMenuExit, so this destruction happens
			// only after Back.
			if (animator != null)
			{
				AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);
				// normalizedTime reaches 1.0 when the hide clip has played once through.
				if (stateInfo.IsName("SettingsMenuHide") && stateInfo.normalizedTime >= 1.0f)
				{
					Destroy(gameObject);
					Destroy(buttonPanelObject);
				}
			}
		}
	}

	/// <summary>
	/// Maps the current UI action to list or side-button handling; ignored while a popup is open,
	/// an animation plays, or SetGame has not yet run.
	/// </summary>
	void CheckDigitalInput()
	{
		if (ButtonPanel.isPopupActive || gameObject.IsAnimating()|| isInitializing)
			return;

		switch (UIControl.GetAction())
		{
			case UIAction.Back:
				// Don't allow cancel in special state (no cabinet select)
				if (gd.cabinetSelect != null)
				{
					OnButtonClick("Back", 0);
				}
				break;
			case UIAction.Down:
				gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
				if (isListActive)
					listButtonPanel.NextButton(false);
				else
					buttonPanel.NextButton(false);
				break;
			case UIAction.Up:
				gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
				if (isListActive)
					listButtonPanel.PrevButton(false);
				else
					buttonPanel.PrevButton(false);
				break;
			case UIAction.Choose:
			if (isListActive)
				OnClick(listButtonPanel.GetSelectedButtonName(), listButtonPanel.GetSelectedButtonOrdinal());
			else
				OnButtonClick(buttonPanel.GetSelectedButtonName(), buttonPanel.GetSelectedButtonOrdinal());
				break;
			case UIAction.Left:
				if (isListActive)
					OnClick(listButtonPanel.GetSelectedButtonName() + ":Left", listButtonPanel.GetSelectedButtonOrdinal());
				break;
			case UIAction.Right:
				if (isListActive)
					OnClick(listButtonPanel.GetSelectedButtonName() + ":Right", listButtonPanel.GetSelectedButtonOrdinal());
				break;
			case UIAction.Tab:
				// Tab cannot reset again once a reset has been confirmed.
				if (scoresFilename != null && !forceScoreReset)
					OnButtonClick("Reset Scores", 0);
				break;
			case UIAction.Defaults:
				OnButtonClick("Defaults", 0);
				break;
		}
	}

	/// <summary>
	/// Must be called after creation; it builds the list, starts the show animation, and only then
	/// allows input.
	/// </summary>
	public void SetGame(int gameId)
	{
		this.gameId = gameId;
		ConstructSettingsMenu();
		GetComponent<Animator>().Play("SettingsMenuShow");
		isInitializing = false;
	}

	/// <summary>
	/// Finds the table for gameId and builds the list under this menu; an unknown id builds nothing
	/// and leaves listEntries null.
	/// </summary>
	void ConstructSettingsMenu()
	{
		// Find this games settings
		for (int i = 0; i < gameSettings.Length; i++)
		{
			if (gameSettings[i].gameId == gameId)
			{
				listEntries = gameSettings[i].settingEntries;
				GameObject rootObject;
				listItems = gd.listMenu.Create(listEntries, OnClick, out rootObject);

				// The list's scrolling panel sits at this path inside the created prefab and
				// becomes listButtonPanel, which Up, Down and Choose drive.
				GameObject scrollPane = rootObject.transform.FindChild("Frame/Menu Frame_ignore/Window/ScrollPane").gameObject;
				listButtonPanel = scrollPane.GetComponent<ButtonPanel>();
				listButtonPanel.SetHighlightCallback(OnHighlight);

				GameObject mainFrame = rootObject.transform.FindChild("Frame").gameObject;
				ButtonPanel frameButtonPanel = mainFrame.GetComponent<ButtonPanel>();
				frameButtonPanel.SetPersistentHighlight(false);
				frameButtonPanel.SetHighlightCallback(OnHighlight);
				frameButtonPanel.SetCallback(OnClick);
				// The frame's panel is given a selection named "None" so none of its own buttons
				// starts highlighted.
				frameButtonPanel.SelectButton("None");

				// The list prefab's own Animator is removed; the Animator on this object runs the
				// show and hide clips instead.
				Destroy(rootObject.GetComponent<Animator>());
				rootObject.transform.SetParent(transform, false);

				// Make list item fill canvas
				RectTransform rt = rootObject.GetComponent<RectTransform>();
				// Zero offsets between full anchors stretch the list over the whole panel.
				rt.anchorMin = Vector2.zero;
				rt.anchorMax = Vector2.one;
				rt.offsetMin = Vector2.zero;
				rt.offsetMax = Vector2.zero;

				// Runs after the list exists, since it writes into listItems.
				FetchSettings();
				return;
			}
		}
	}

	/// <summary>
	/// Writes the choice string into every Text child of the row whose name contains "Setting_",
	/// then refreshes the hint bar if the change moved the game in or out of leaderboard
	/// qualification.
	/// </summary>
	void ChangeSettingText(int settingIndex, int choice)
	{
		foreach (Transform t in listItems[settingIndex].entryObject.transform)
		{
			Text text = t.gameObject.GetComponent<Text>();
			if (text != null && (t.gameObject.name.Contains("Setting_")))
			{
				// choice must be a valid index into this entry's choices; OnClick wraps it before
				// calling here.
				text.text = listEntries[settingIndex].choices[choice];
			}
		}

		// Does this change count for leaderboards?
		if (qualifiesForLeaderboards != DoCurrentSettingsQualifyForLeaderboards(gameId))
		{
			// Keeps the reset hint hidden once a reset has been confirmed.
			SetHintBar((scoresFilename != null && !forceScoreReset) ? hintItems : noResetHintItems, false);
		}
	}

	/// <summary>
	/// Loads each setting from GameControl into its row, shows it, and records it as the starting
	/// point for change detection.
	/// </summary>
	void FetchSettings()
	{
		int cnt = listItems.Length;
		initialChoices = new int[cnt];

		for (int i = 0; i < cnt; i++)
		{
			listItems[i].choice = GameControl.control.GetGameSetting(gameId, listEntries[i].settingId);
			ChangeSettingText(i, listItems[i].choice);
			initialChoices[i] = listItems[i].choice;
		}
	}

	/// <summary>
	/// Writes every row's choice to GameControl and works out whether any tracked setting differs
	/// from what FetchSettings loaded.
	/// </summary>
	void StoreSettings()
	{
		int cnt = listItems.Length;
		settingsWereChanged = false;

		for (int i = 0; i < cnt; i++)
		{
			GameControl.control.SetGameSetting(gameId, listEntries[i].settingId, listItems[i].choice);

			// Ignore changes to background settings  
			if ((gameId == GameInfo.GAMEID_ASTEROIDSDELUXE && listEntries[i].settingId == 'Z') ||
				(gameId == GameInfo.GAMEID_TEMPEST && listEntries[i].settingId == 'F'))
				continue;

			settingsWereChanged |= (listItems[i].choice != initialChoices[i]);
		}

		// The config's settings string is logged for inspection and not used further here.
		string settingsString = GameControl.control.gameData.GetConfig(gameId).GetSettingsString();
		Debug.Log("Settings string: \"" + settingsString + "\"");
	}

	/// <summary>
	/// Stores before saving so the saved data holds the final choices, then hides the UI and
	/// reverses the slide; Update destroys the objects once the hide clip ends.
	/// </summary>
	void TriggerMenuExit()
	{
		StoreSettings();
		gc.SaveSettings();

		buttonPanel.Hide();
		gd.menuHintBar.ClearHintBar(false);
		GetComponent<Animator>().Play("SettingsMenuHide");
		gd.mainOptions.OnBack();
		transitionDirection = -1.0f;
		isTransitioning = true;

		// FOCAL_Lanlevex is told only when a tracked setting changed or the scores were reset.
		if (settingsWereChanged || forceScoreReset)
			FOCAL_Lanlevex.SettingsHaveChanged(GameControl.selectedGameId, forceScoreReset);
	}

	/// <summary>
	/// On Yes, deletes the score file from persistentDataPath and removes every way to request
	/// another reset; No leaves everything as it was.
	/// </summary>
	void OnPopupCallback(PopupDialog.PopupResult result)
	{
		if (result == PopupDialog.PopupResult.Yes)
		{
			File.Delete(gc.persistentDataPath + @"/" + scoresFilename);
			buttonPanel.SetEnable("Reset Scores", false);
			SetHintBar(noResetHintItems, false);
			// Also reported through FOCAL_Lanlevex when the menu exits.
			forceScoreReset = true;
		}
	}

	void OnHighlight(ButtonPanel panel, string buttonName)
	{
		gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
	}

	/// <summary>
	/// Handles side-button actions: Back leaves, Reset Scores asks for confirmation, and Defaults
	/// restores every row's default choice.
	/// </summary>
	void OnButtonClick(string buttonName, int id)
	{
		// Block input during animation
		if (ButtonPanel.isPopupActive || gameObject.IsAnimating())
			return;

		switch (buttonName)
		{
			case "Back":
				gc.audioManager.PlayUISound(AudioManager.SOUND_Cancel);
				TriggerMenuExit();
				break;

			case "Reset Scores":
				gc.audioManager.PlayUISound(AudioManager.SOUND_Accept);
				// Deletion happens only in OnPopupCallback after the player answers Yes.
				Util.Popup(OnPopupCallback, "Are you sure you want to reset the in-game high score board?", "Yes", "No", false);
				break;

			case "Defaults":
				gc.audioManager.PlayUISound(AudioManager.SOUND_Accept);
				for (int i = 0; i < listEntries.Length; ++i)
				{
					listItems[i].choice = listItems[i].defaultChoice;
					ChangeSettingText(i, listItems[i].defaultChoice);
				}

				// Defaults are written to GameControl right away, while saving still waits until
				// exit.
				StoreSettings();

				// Does this change count for leaderboards?
				if (qualifiesForLeaderboards != DoCurrentSettingsQualifyForLeaderboards(gameId))
				{
					SetHintBar((scoresFilename != null && !forceScoreReset) ? hintItems : noResetHintItems, false);
				}
				break;
		}
	}

	/// <summary>
	/// Handles list row events: names containing Left or Right step that row's choice with
	/// wraparound, while Up and Down move the list selection.
	/// </summary>
	void OnClick(string buttonName, int id)
	{
		// Block input during animation
		if (ButtonPanel.isPopupActive || gameObject.IsAnimating())
			return;

		if (buttonName.Contains("Left") || buttonName.Contains("Right"))
		{
			gc.audioManager.PlayUISound(AudioManager.SOUND_Setting);
			// Left is tested first, so a name containing both words counts as Left.
			int val = buttonName.Contains("Left") ? -1 : +1;

			// With 4 choices, Left from 0 gives -1 and wraps to 3, and Right from 3 gives 4 and
			// wraps to 0.
			listItems[id].choice += val;
			if (listItems[id].choice < 0)
				listItems[id].choice = listEntries[id].choices.Length - 1;
			if (listItems[id].choice > listEntries[id].choices.Length - 1)
				listItems[id].choice = 0;

			// Each step is stored at once so DoCurrentSettingsQualifyForLeaderboards, called
			// inside ChangeSettingText, reads the new value.
			gc.SetGameSetting(gameId, listEntries[id].settingId, listItems[id].choice);
			ChangeSettingText(id, listItems[id].choice);
		}
		else if (buttonName.Contains("Up"))
		{
			gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
			listButtonPanel.PrevButton(false);
		}
		else if (buttonName.Contains("Down"))
		{
			gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
			listButtonPanel.NextButton(false);
		}
	}

	/// <summary>
	/// Replaces gd.gameConfigurations with one fresh configuration per gameSettings entry, so any
	/// stored values are overwritten by the defaults.
	/// </summary>
	public static void InitializeGameSettings()
	{
		GameControl.GameData gd = GameControl.control.gameData;

		gd.gameConfigurations = new GameControl.GameConfig[gameSettings.Length];

		for (int i = 0; i < gameSettings.Length; ++i)
		{
			gd.gameConfigurations[i] = new GameControl.GameConfig();
			gd.gameConfigurations[i].gameId = gameSettings[i].gameId;
			gd.gameConfigurations[i].gameSettings = new GameControl.GameSetting[gameSettings[i].settingEntries.Length];

			for (int j = 0; j < gameSettings[i].settingEntries.Length; ++j)
			{
				gd.gameConfigurations[i].gameSettings[j] = new GameControl.GameSetting();
				gd.gameConfigurations[i].gameSettings[j].code = gameSettings[i].settingEntries[j].settingId;
				// Current value and default both start at the table's default choice index.
				gd.gameConfigurations[i].gameSettings[j].value =
					gd.gameConfigurations[i].gameSettings[j].defaultValue = gameSettings[i].settingEntries[j].defaultChoice;
				gd.gameConfigurations[i].gameSettings[j].affectsGameplay = gameSettings[i].settingEntries[j].affectsGameplay;
			}
		}		
	}
}
