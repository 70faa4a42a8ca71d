/*
 * Keeps one persistent controller object alive across scene loads. It owns the player's options,
 * the per-game settings, the recently played list and the leaderboard table, and it drives the
 * menu and network play loop every frame. Awake seeds default options, reads the settings files,
 * the DLC JSON file and the history file, then writes a marker file that Update overwrites after
 * five seconds; the next LoadSettings reads that marker to decide whether to reapply the stored
 * display mode. The first Update finishes setup and replays the start-scene hook. Later Updates
 * run the save timer, input-type tracking and a matchmaking state machine that compares the state
 * before and after Matchmaking.Update, so popups open and close only on transitions. Settings are
 * saved as one comma-separated line in the newest settings file plus a JSON file for the DLC
 * group.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

public class GameControl : MonoBehaviour {
    /// <summary>
    /// Path format handed to FOCAL_Lanlevex in Awake and again on every ChangeScene, so each scene
    /// starts from this folder under StreamingAssets whatever another caller set in between.
    /// </summary>
    public static string DEFAULT_EMULATOR_DIR = Application.streamingAssetsPath + "/FOCAL_Emulator";
    public static string DEFAULT_5200_EMULATOR_DIR = Application.streamingAssetsPath + "/FOCAL_Emulator/5200";
    /// <summary>
    /// Static so it survives scene loads; EnterNetworkGame sets it for network games, and
    /// OnLevelWasLoaded reads it to choose the menu prefab and whether to hide the console
    /// background.
    /// </summary>
    [HideInInspector] public static int selectedGameId = 0;
    [HideInInspector] public static string selectedGameName = String.Empty;
    /// <summary>
    /// Build indices of the scenes. Awake rewrites Start and Game to 0 and 1 when the build has
    /// only two scenes, which is why these are mutable statics and not constants; ChangeScene loads
    /// by scene name but Update and OnLevelWasLoaded compare against these values.
    /// </summary>
    public static int SCENE_Logos = 0;
    public static int SCENE_Start = 1;
    public static int SCENE_Game = 2;
    [HideInInspector] public static int networkGameId = 0;
    /// <summary>
    /// Set by EnterNetworkGame; while true, OnLevelWasLoaded uses the game select menu prefab even
    /// when gameSelection is 1.
    /// </summary>
    [HideInInspector] public static bool networkPlay = false;
    /// <summary>
    /// Mirrors the last OnApplicationFocus call; it starts true, so code that reads it before any
    /// focus callback sees the application as focused.
    /// </summary>
    [HideInInspector] public static bool hasFocus = true;
    [HideInInspector] public AudioManager audioManager;
    /// <summary>
    /// Size of the overlay canvas in virtual units, computed in OnLevelWasLoaded for the start
    /// scene; virtualScreenScale below converts those units to screen pixels.
    /// </summary>
    [HideInInspector] public Vector2 virtualScreenSize;
    [HideInInspector] public float virtualScreenScale;
    [HideInInspector] public int sceneId = 0;
    public GameObject cabinetSelectMenuPrefab;
    /// <summary>
    /// Any caller can set a positive delay; Update counts it down by frame time and calls
    /// SaveSettings once when it crosses zero, so several sets before it expires still give a
    /// single save.
    /// </summary>
    public static float saveCountdown = 0.0f; // seconds to autosave, 0 means no autosave pending
    /// <summary>
    /// Awake sets it to 5; when Update brings it to zero the coalmine file is overwritten, which
    /// tells the next LoadSettings that this run got past its first five seconds.
    /// </summary>
    public static float allClearCountdown = 0.0f; // seconds until all clear, 0 means scanning
    /// <summary>
    /// JSON file in the persistent data folder, written by SaveDLCData and read by LoadDLCData.
    /// </summary>
    private static string dlc_savefilename = "dlc_settings.json";
    /// <summary>
    /// The single live instance; Awake keeps the first GameControl it sees and destroys any later
    /// one that a scene load brings in.
    /// </summary>
    public static GameControl control;

    /// <summary>
    /// Settings file names from oldest to newest format. LoadSettings reads every one in this
    /// order, so later files overwrite earlier values, and uses the index to know which trailing
    /// fields a file holds: index 2 and up carry scanlines, index 3 also carries flicker.
    /// SaveSettings writes only the last name.
    /// </summary>
    private string[] settingsFilename = new string[] { "settings104", "settings105", "settings106", "settings107" };

    /// <summary>
    /// Handles kept so Update can Abort the open popup when matchmaking moves on before the player
    /// answers.
    /// </summary>
    private PopupDialog joinRequestPopup;
    private PopupDialog inviteAcceptPopup;
    /// <summary>
    /// True from the moment an invitation starts being handled until it succeeds, fails or the
    /// joining popup closes; it stops Update from prompting again for the same invitation on the
    /// next frame.
    /// </summary>
    private bool invite;

    public static int steamControllerCount = 0;

    /// <summary>
    /// Always the last, newest name, so saves only ever write the newest format.
    /// </summary>
    private string GetSettingsFilename() {
        return settingsFilename[settingsFilename.Length - 1];
    }

    /// <summary>
    /// Runs on each GameControl that a scene creates. The frame rate and scene-id remapping run for
    /// every instance, but the first branch runs once, for the instance that becomes control. Order
    /// inside it matters: LoadSettings overwrites the defaults set just before it, and it reads the
    /// coalmine marker before this method writes a new one.
    /// </summary>
    private void Awake() {
        FOCAL_Lanlevex.FOCAL_SteamBegin();
        Application.targetFrameRate = 60;
        // Setup scene IDs for in-game/non scene builds
        if(Application.levelCount == 2) {
            // With only two scenes in the build there is no slot for SCENE_Logos, so start and
            // game each move down one index.
            GameControl.SCENE_Start = 0;
            GameControl.SCENE_Game = 1;
        }

        // First instance becomes the persistent singleton; a later copy, for example from
        // reloading the start scene, reaches the else branch and destroys its own object.
        if (control == null)
        {
            // Keep this instance of GameControl between scenes
            DontDestroyOnLoad(gameObject);
            control = this;

            // Create game data (settings, etc.)
            gameData = new GameData();

            // Set up resolution handling
            resolutionChangedListeners = new List<ResolutionChangedListener>();

            // Determine persistent data path (based on OS)
            persistentDataPath = Application.persistentDataPath;

            // Emulator settings
            FOCAL_Lanlevex.FOCAL_LanlevexSetPathFormat(DEFAULT_EMULATOR_DIR);
            // Defaults used when no settings file can be read. LoadSettings replaces most of them;
            // after a crash marker it leaves display width, height, refresh rate and the
            // fullscreen flag at these values.
            gameData.gameOptions = new GameOptions();
            gameData.gameOptions.gameSFXVolume = 0.7f;
            gameData.gameOptions.gameMusicVolume = 0.5f;
            gameData.gameOptions.menuSFXVolume = 0.7f;
            gameData.gameOptions.menuMusicVolume = 0.5f;
            gameData.gameOptions.gameSelection = 0;
            gameData.gameOptions.displayWidth = 0;
            gameData.gameOptions.displayHeight = 0;
            // Taken from the current monitor mode, so a skipped or missing stored value still
            // matches the display.
            gameData.gameOptions.refreshRate = Screen.currentResolution.refreshRate;
            gameData.gameOptions.lastMenuFilterMode = 0; // all
            gameData.gameOptions.lastSelectedArcadeGame = 0;
            gameData.gameOptions.lastSelectedConsoleGame = 0;
            gameData.gameOptions.isBorderArtEnabled = true;
            gameData.gameOptions.isFullScreen = true;
            gameData.gameOptions.showHostingPopup = true;
            gameData.gameOptions.isScanlinesEnabled = true;
            gameData.gameOptions.isFlickerFlitered = false;

            // MOD - this needs to be called as it sets up certain in-game settable things
            SettingsMenu.InitializeGameSettings();

            // Set up fake settings if none can be read
            CabinetSelect.InitializeRecentlyPlayedList(null);

            // Load settings
            LoadSettings();
            // Replaces the placeholder list set just above when the history file can be read; on
            // any failure it installs the placeholder again.
            LoadRecentlyPlayedList();
            // Written only after LoadSettings has read the previous marker. If this run ends
            // before allClearCountdown expires, the file still says gas and the next start does
            // not reapply the stored display width, height, refresh rate or fullscreen flag.
            SaveString("coalmine", "gas");
            allClearCountdown = 5f;

            // And apply the ones that affect the game
            gameData.gameFilterMode = gameData.gameOptions.lastMenuFilterMode;
            // Copies the saved menu choices into the working fields that the menus read; the 5200
            // value comes from the DLC file that LoadSettings loaded last.
            gameData.selectedArcadeGame = gameData.gameOptions.lastSelectedArcadeGame;
            gameData.selectedConsoleGame = gameData.gameOptions.lastSelectedConsoleGame;
            gameData.selectedLanlevex5200Game = gameData.gameOptions.lastSelected5200ConsoleGame;

            // Input
            activeInputMode = InputMode.Mouse;

            // Other member variables
            isInitialized = false;
            // isReady reports false until the first Update has run Initialize.
            ready = false;
        } else if (control != this) {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Mutes all audio while the window is unfocused and restores full listener volume on return;
    /// the per-channel volumes in gameOptions are untouched. The parameter hides the static field
    /// of the same name, hence the class-qualified assignment.
    /// </summary>
    private void OnApplicationFocus(bool hasFocus) {
        AudioListener.volume = hasFocus ? 1 : 0;
        GameControl.hasFocus = hasFocus;
    }

    /// <summary>
    /// Called once from the first Update. It caches the AudioManager and ListMenu components on
    /// this object, cancels any matchmaking left over, and marks the controller ready for isReady
    /// callers.
    /// </summary>
    private void Initialize() {
        audioManager = GetComponent<AudioManager>();
        gameData.listMenu = GetComponent<ListMenu>();

        Matchmaking.Cancel();

        ready = true;
    }

    private GameObject hostIconObject = null;

    /// <summary>
    /// Per-frame driver. The first frame only initializes; later frames run the timers, menu input,
    /// host icon, UI update and matchmaking transitions in that order, then record which input
    /// device was used last.
    /// </summary>
    private void Update() {
        // If we're not initialized, attempt to see if a MainScene has loaded
        // Scenes don't load this for normal play, so we'll do it.
        if (!isInitialized) {
            Initialize();
            // Set before the call below because OnLevelWasLoaded returns at once while
            // isInitialized is false.
            isInitialized = true;

            // Catch first start because OnLevelWasLoaded doesn't get called then.
            if (Application.loadedLevel == SCENE_Start) {
                // Runs the start-scene setup of canvas scaling, cabinet menu and hint bar for the
                // first scene, one frame after that scene loaded.
                OnLevelWasLoaded(SCENE_Start);
            }

            // Returning here leaves the timers and matchmaking for the next frame.
            return;
        }

        // Poll for timers
        if(saveCountdown > 0f) {
            // Example: a value of 2.0 at 60 frames per second reaches zero after about 120 frames
            // and SaveSettings runs once; the value then stays at or below zero, so this branch is
            // skipped until something sets it again.
            saveCountdown -= Time.deltaTime;
            if(saveCountdown <= 0f) {
                SaveSettings();
            }
        }
        if(allClearCountdown > 0f) {
            allClearCountdown -= Time.deltaTime;
            // Fires once per countdown; afterwards the value is zero or negative and the branch is
            // skipped.
            if(allClearCountdown <= 0f) {
                // Writing a word to the journal.
                SaveString("coalmine", "canary");
            }
        }

        // Runs every frame in menus and in game; MenuUpdate runs only outside the game scene,
        // judged by the sceneId that ChangeScene last recorded.
        FOCAL_Lanlevex.CopySteamControls();
        if (sceneId != SCENE_Game) {
            FOCAL_Lanlevex.MenuUpdate();
        }
        // OnLevelWasLoaded clears hostIconObject, so after a scene change the icon is looked up or
        // recreated on the new overlay canvas when hosting was on.
        if (hostIconObject == null && isHostIconEnabled) {
            SetHostIconEnable(true);
        }

        UIControl.Update();

        // Networking
        Matchmaking.State state = Matchmaking.GetState();
        // state, read just before this call, and state1, read just after, are compared below so
        // each branch acts only on a transition and not on every frame.
        Matchmaking.Update();
        Matchmaking.State state1 = Matchmaking.GetState();
        // Keeps the icon in step with hosting every frame; the call searches for the overlay
        // canvas each time and does nothing in a scene without one.
        SetHostIconEnable(IsHosting());
        // Compares the state before and after Matchmaking.Update, so the popup opens once, on the
        // Hosting to JoinRequest edge, and not on every frame.
        if (state == Matchmaking.State.Hosting && state1 == Matchmaking.State.JoinRequest) {
            // The message is built through FOCAL_Lanlevex.Loc from the opponent name and the
            // qualified name of networkGameId; the player's answer arrives in JoinRequestCallback.
            joinRequestPopup = Util.Popup(JoinRequestCallback, FOCAL_Lanlevex.Loc("has joined you for a game of", Matchmaking.GetOpponentName(), GameInfo.GetQualifiedGameName(networkGameId)), "Accept", "Decline");
        }
        // The request went back to Hosting before it was answered, so the open popup is closed.
        if (state == Matchmaking.State.JoinRequest && state1 == Matchmaking.State.Hosting) {
            joinRequestPopup.Abort();
            joinRequestPopup = null;
        }

        // Once per invitation: invite stays set from the guest prompt until the join ends.
        if (Matchmaking.HaveInvitation() && !invite) {
            // Counts the seats left after the inviting host and any guest it brings. Example: a
            // four-player game with no host guest gives 4 - (1 + 0) = 3, more than 1, so the
            // player is asked about a local guest; a two-player game gives 1 and goes straight to
            // joining. The guest count is reset to 0 first so an earlier answer does not carry
            // over.
            int supportedPlayers = GameInfo.GetGameByID(Matchmaking.GetInviteGame()).supportedPlayers;
            Matchmaking.SetGuest(0);
            if (supportedPlayers - (1 + Matchmaking.GetInviteGuest()) > 1)
            {
                Util.Popup(InviteGuestCallback, "This game can have two more players join in. Will you be playing with a local guest on this machine?", "YES_caps", "NO_caps", true);
                // Set now, before the player answers, so the next frame does not open a second
                // prompt while the invitation is still pending.
                invite = true;
            }
            else
            {
                PopupJoining();
            }
        }
        // Join succeeded: close the joining popup and enter the invited game as a network game.
        // This and the next branch rely on inviteAcceptPopup having been set by PopupJoining.
        if (invite && state == Matchmaking.State.Joining && state1 == Matchmaking.State.Gaming) {
            inviteAcceptPopup.Abort();
            inviteAcceptPopup = null;
            invite = false;
            networkGameId = Matchmaking.GetInviteGame();
            EnterNetworkGame();
        }
        // Join failed: close the joining popup, tell the player, and cancel matchmaking so a later
        // invitation can be handled.
        if (invite && state == Matchmaking.State.Joining && state1 == Matchmaking.State.Failed) {
            inviteAcceptPopup.Abort();
            inviteAcceptPopup = null;
            Util.Popup(null, "Could not join game.", "OK_caps");
            invite = false;
            Matchmaking.Cancel();
        }
        // Leaving the Gaming state for any reason ends the session locally and shows the
        // opponent-left popup, whose callback returns to the start scene.
        if (state == Matchmaking.State.Gaming && state1 != Matchmaking.State.Gaming) {
            Matchmaking.Cancel();
            Util.Popup(OpponentLeftCallback, FOCAL_Lanlevex.Loc("has left the game.", Matchmaking.GetOpponentName()), "OK_caps");
        }

        CheckLastestInput();

    }
    
    /// <summary>
    /// Last device the player used, starting as mouse; CheckLastestInput changes it only on a
    /// press, so it holds its value between presses.
    /// </summary>
    private Controls.ControlConfig mCurrentInputType = Controls.ControlConfig.mouseConfig;

    public Controls.ControlConfig GetActiveInputType()
    {
        return mCurrentInputType;
    }

    /// <summary>
    /// A press of mouse buttons 0 to 3 selects the mouse config and any other key press selects
    /// keyboard; when no key went down this frame, a press reported by Controls.GetMenuButtons for
    /// the mask passed selects gamepad. With nothing pressed the previous value is kept.
    /// </summary>
    private void CheckLastestInput()
    {
        if (Input.anyKeyDown)
        {
            if(Input.GetMouseButtonDown(0))
                mCurrentInputType = Controls.ControlConfig.mouseConfig;
            else if(Input.GetMouseButtonDown(1))
                mCurrentInputType = Controls.ControlConfig.mouseConfig;
            else if (Input.GetMouseButtonDown(2))
                mCurrentInputType = Controls.ControlConfig.mouseConfig;
            else if (Input.GetMouseButtonDown(3))
                mCurrentInputType = Controls.ControlConfig.mouseConfig;
            else
                mCurrentInputType = Controls.ControlConfig.keyboardConfig;
        }
        else if (Controls.GetMenuButtons(0xffffffff))
        {
            mCurrentInputType = Controls.ControlConfig.gamePadConfig;
        }
    }

    /// <summary>
    /// Answer to the local-guest question: Yes sets one guest, No sets none, and any other result
    /// leaves the 0 that Update set. In every case the join then starts.
    /// </summary>
    private void InviteGuestCallback(PopupDialog.PopupResult result)
    {
        switch (result)
        {
            case PopupDialog.PopupResult.Yes:
                Matchmaking.SetGuest(1);
                break;
            case PopupDialog.PopupResult.No:
                Matchmaking.SetGuest(0);
                break;
        }
        PopupJoining();
    }

    /// <summary>
    /// Shows the cancellable joining popup, then accepts the invitation; Update watches the Joining
    /// state that follows for success or failure. invite is set here as well because the direct
    /// path from Update reaches this without having set it.
    /// </summary>
    private void PopupJoining()
    {
        inviteAcceptPopup = Util.Popup(InviteAcceptCallback, "Joining game...", "Cancel");
        Matchmaking.AcceptInvitation();
        invite = true;
    }
    /// <summary>
    /// Called when the joining popup closes. invite is cleared for any result, including the Abort
    /// that Update triggers after handling the outcome; a Yes result also cancels matchmaking.
    /// </summary>
    private void InviteAcceptCallback(PopupDialog.PopupResult result) {
        invite = false;
        if (result == PopupDialog.PopupResult.Yes) {
            Matchmaking.Cancel();
        }
    }
    /// <summary>
    /// Returns to the start scene whatever button closed the popup.
    /// </summary>
    private void OpponentLeftCallback(PopupDialog.PopupResult result) {
        ChangeScene(SCENE_Start);
    }
    /// <summary>
    /// Shared by the host path in JoinRequestCallback and the guest path in Update; networkGameId
    /// must already hold the game to play. It sets the static selection the game scene reads,
    /// points button mapping at that id, flags network play so OnLevelWasLoaded uses the game
    /// select menu, then loads the game scene.
    /// </summary>
    public void EnterNetworkGame()
    {
        selectedGameId = networkGameId;
        selectedGameName = GameInfo.GetGameByID(selectedGameId).itemName;
        ButtonMappingManager.SetGameID(selectedGameId); // Using Network Game ID to save settings
        networkPlay = true;
        ChangeScene(SCENE_Game);
    }
    /// <summary>
    /// Host-side answer to a join request. Abort comes from Update closing the popup after the
    /// request went away, so nothing is left to do for it.
    /// </summary>
    private void JoinRequestCallback(PopupDialog.PopupResult result) {
        switch (result) {
            case PopupDialog.PopupResult.No:
                Matchmaking.Cancel();
                break;
            case PopupDialog.PopupResult.Yes:
                Matchmaking.Accept();
                EnterNetworkGame();
                break;
            case PopupDialog.PopupResult.Abort:
                break;
        }
    }

	/// <summary>
	/// Unity callback after each scene load, also called by hand from the first Update. It ignores
	/// loads before initialization, forgets the host icon of the old scene, then builds the
	/// start-scene overlay or the game-scene menu depending on the level index.
	/// </summary>
	void OnLevelWasLoaded(int level) {
		if (!isInitialized) {
			return;
		}
		hostIconObject = null;
		// Start Scene
		if (level == SCENE_Start) {
			// Cache frequently used scene components
			gameData.overlayCamera = GameObject.Find("Overlay Camera").GetComponent<Camera>();
			// The start scene must contain objects named Overlay Camera and OverlayCanvas; the
			// scaling below uses the canvas directly.
			gameData.overlayCanvas = GameObject.Find("OverlayCanvas");
			// Scale Overlay Canvas
			//      NOTE: Scaling needs to be done before the cabinet select menu is
			//            instantiated else the menu background image won't be rendered
			//            correctly across different resolution screens.
			virtualScreenSize.y = 768;
			virtualScreenSize.x = Screen.width * virtualScreenSize.y / Screen.height;
			virtualScreenScale = Screen.height / virtualScreenSize.y;

			// MOD - let's make it Full HD
			virtualScreenSize.x = 1920;
			// Fixes the virtual width at 1920 and derives height and scale from the real screen.
			// Example: a 1280x720 window gives height 720 * 1920 / 1280 = 1080 and scale 1280 /
			// 1920 = 0.667, so the canvas is laid out at 1920x1080 and drawn at two thirds size.
			virtualScreenSize.y = Screen.height * virtualScreenSize.x / Screen.width;
			virtualScreenScale = Screen.width / virtualScreenSize.x;
			Vector3 virtualScreenScaleVector = new Vector3(virtualScreenScale, virtualScreenScale, virtualScreenScale);
			gameData.aspectRatio = virtualScreenSize.x / virtualScreenSize.y;
			// Maps aspect ratio to 0 at 4:3 and about 1 at 16:9, floored at 0. Example: 1920x1080
			// gives (1.778 - 1.333) / 0.447 ≈ 0.995, while 5:4 (1.25) gives a negative value that
			// becomes 0; wider screens go above 1.
			gameData.aspectNormal = Mathf.Max(0, (gameData.aspectRatio - 1.333f) / (1.78f - 1.333f));

			RectTransform canvasTransform = gameData.overlayCanvas.GetComponent<RectTransform>();
			// The canvas keeps the virtual size in its own units while localScale maps it onto the
			// real screen.
			canvasTransform.sizeDelta = virtualScreenSize;
			gameData.overlayCanvas.transform.localScale = virtualScreenScaleVector;

			// Initialize the cabinet select menu
			GameObject cabinetSelectMenuObject = (GameObject)Instantiate(cabinetSelectMenuPrefab);
			gameData.cabinetSelect = cabinetSelectMenuObject.GetComponent<CabinetSelect>();

			// Display the menu hint bar
			gameData.menuHintBar = gameData.overlayCanvas.GetComponent<MenuHintBar>();
			gameData.menuHintBar.Show();
		}
		// Game Scene
		else if (level == SCENE_Game) {
			// Load Game Select Menu if the emulator category is selected or we're in PC games
			if (GameInfo.IsGameCategory(selectedGameId, GameInfo.GAME_TYPES.TYPE_EMULATOR)) {
                // Emulated games get a menu prefab loaded from Resources: the console menu when
                // gameSelection is 1 and play is local, the game select menu otherwise, which
                // includes every network game.
                string prefabFileLocation = string.Empty;
                if (gameData.gameOptions.gameSelection == 1
                    && networkPlay == false)
                {
                    prefabFileLocation = "Prefabs/Menus/LanlevexConsole";
                }
                else
                {
                    prefabFileLocation = "Prefabs/Menus/GameSelectMenu";
                }

                GameObject bgCanvas = GameObject.Find("BackgroundCanvas");
				GameObject ovCanvas = GameObject.Find("OverlayCanvas");
				// Parenting with false keeps the prefab's own local layout under the overlay
				// canvas instead of preserving its world position.
				GameObject o = Instantiate(Resources.Load(prefabFileLocation)) as GameObject;
				o.transform.SetParent(ovCanvas.transform, false);
			}

            // The console background is switched off for 5200 and vector games and whenever border
            // art is disabled; the null check covers game scenes without that object.
            if(GameInfo.IsGameCategory(selectedGameId, GameInfo.GAME_TYPES.TYPE_5200)
            || !gameData.gameOptions.isBorderArtEnabled
            || GameInfo.IsGameCategory(selectedGameId, GameInfo.GAME_TYPES.TYPE_Vector))
            {
                GameObject consoleBG = GameObject.Find("ConsoleBackground");
                if (consoleBG != null)
                {
                    consoleBG.SetActive(false);
                }
            }
            
        }
    }

    /// <summary>
    /// Loads a scene by name for the start or game id; any other id only logs. The emulator path
    /// format is reset on every call, and sceneId is recorded even for an unknown id, which affects
    /// whether Update runs MenuUpdate.
    /// </summary>
    public void ChangeScene(int sceneId) {
        FOCAL_Lanlevex.FOCAL_LanlevexSetPathFormat(DEFAULT_EMULATOR_DIR);
        if (sceneId == SCENE_Start) {
            Application.LoadLevel("MainScene");
        }
        else if (sceneId == SCENE_Game) {
            // menuHintBar is assigned during start-scene setup, so entering the game scene relies
            // on the start scene having been set up first.
            gameData.menuHintBar.Hide();
            Application.LoadLevel("GameScene");
        }
        else {
            Debug.Log("*** ERROR - GameControl.ChangeScene(): Unknown scene ID requested (" + sceneId + ")");
        }
        this.sceneId = sceneId;
    }

    /// <summary>
    /// False until the first Update has run Initialize.
    /// </summary>
    public bool isReady() {
        return ready;
    }
    /// <summary>
    /// Last value passed to SetHostIconEnable while an overlay canvas existed; Update uses it to
    /// restore the icon after a scene change.
    /// </summary>
    private bool isHostIconEnabled = false;
    private bool isInitialized = false;
    private bool ready = false;
    /// <summary>
    /// Screen size recorded by UpdateResolution.
    /// </summary>
    private int lastWidth;
    private int lastHeight;

	#region Leaderboards

	/// @brief Class that holds basic information about a game leaderboard
	public class Leaderboard {
		/// <summary>
		/// Several leaderboards may share a gameId, one per mode or track; name tells them apart.
		/// </summary>
		public int gameId;
		public string name;
		public string title;

		/// @brief construct and initializes a leaderboard, only intended to be used from the GameControl constructor
		/// @param name name of the leaderboard to ask for from the FOCAL game network; CaSe sensitive
		/// @param title title to display in the UI
		public Leaderboard(int id, string name, string title) {
			this.gameId = id;
			this.name = name;
			// Localized once when the object is built, so the table holds the text of the language
			// active when this component was created.
			this.title = FOCAL_Lanlevex.Loc(title);
		}
	}

	/// @brief contains basic info about the leaderboards used for games
	private Leaderboard[] leaderboards = new Leaderboard[] {
		new Leaderboard(GameInfo.GAMEID_ASTEROIDS, 				"Asteroids", 	    "Asteroids"), 
		new Leaderboard(GameInfo.GAMEID_ASTEROIDSDELUXE, 		"AsteroidsDeluxe", 	"Asteroids Deluxe"), 
		new Leaderboard(GameInfo.GAMEID_BLACKWIDOW, 			"BlackWidow", 		"Black Widow"), 
		new Leaderboard(GameInfo.GAMEID_CENTIPEDE, 				"Centipede", 		"Centipede"), 
		new Leaderboard(GameInfo.GAMEID_CRYSTALCASTLES, 		"CrystalCastles", 	"Crystal Castles"), 
		new Leaderboard(GameInfo.GAMEID_GRAVITAR, 				"Gravitar", 		"Gravitar"),
		new Leaderboard(GameInfo.GAMEID_LIBERATOR, 				"Liberator", 		"Liberator"),
		new Leaderboard(GameInfo.GAMEID_LUNARLANDER, 			"LunarLander", 		"Lunar Lander"), 
		new Leaderboard(GameInfo.GAMEID_MAJORHAVOC,				"MajorHavoc", 		"Major Havoc"), 
		new Leaderboard(GameInfo.GAMEID_MILLIPEDE,				"Millipede", 		"Millipede"),
        new Leaderboard(GameInfo.GAMEID_MISSILECOMMAND,			"MissileCommand",   "Missile Command"),
        new Leaderboard(GameInfo.GAMEID_TEMPEST,				"Tempest",   			"Tempest"),
        new Leaderboard(GameInfo.GAMEID_REDBARON, 				"RedBaron", 		"Red Baron"),
        new Leaderboard(GameInfo.GAMEID_SPACEDUEL, 				"SpaceDuel", 		"Space Duel Two Player"),
        new Leaderboard(GameInfo.GAMEID_SPACEDUEL, 			"SpaceDuel_2", 		"Space Duel One Player"),
        new Leaderboard(GameInfo.GAMEID_SPACEDUEL, 	"SpaceDuel_3", 		"Space Duel Two Player Tandem"),
        new Leaderboard(GameInfo.GAMEID_SPACEDUEL, 	"SpaceDuel_4", 		"Space Duel One Player Tandem"),
        new Leaderboard(GameInfo.GAMEID_SPRINT2, 				"Sprint2", 			"Sprint 2"),
        new Leaderboard(GameInfo.GAMEID_SUPERBREAKOUT,			"SuperBreakout", 		"Super Breakout Progressive"),
        new Leaderboard(GameInfo.GAMEID_SUPERBREAKOUT,	"SuperBreakout_2", 		"Super Breakout Double"),
        new Leaderboard(GameInfo.GAMEID_SUPERBREAKOUT,	"SuperBreakout_3", 		"Super Breakout Cavity"),
        new Leaderboard(GameInfo.GAMEID_WARLORDS, "Warlords", "Warlords"),
        new Leaderboard(GameInfo.GAMEID_AVALANCHE,				"Avalanche", 			"Avalanche"),
        new Leaderboard(GameInfo.GAMEID_LANLEVEXBASEBALL,			"LanlevexBaseball", 		"Lanlevex Baseball"),        
        new Leaderboard(GameInfo.GAMEID_LANLEVEXBASKETBALL,		"LanlevexBasketball", 		"Lanlevex Basketball"),
        new Leaderboard(GameInfo.GAMEID_CANYONBOMBER,			"CanyonBomber", 		"Canyon Bomber"),
        new Leaderboard(GameInfo.GAMEID_DESTROYER,			    "Destroyer", 		    "Destroyer"),
        new Leaderboard(GameInfo.GAMEID_FIRETRUCK,				"FireTruck", 			"Fire Truck"),     
        new Leaderboard(GameInfo.GAMEID_MAZEINVADERS,			"MazeInvaders", 		"Maze Invaders"),
        new Leaderboard(GameInfo.GAMEID_MONTECARLO,			    "MonteCarlo", 		"Monte Carlo Track 1"),
        new Leaderboard(GameInfo.GAMEID_MONTECARLO,			"MonteCarlo_2", 		"Monte Carlo Track 2"),
        new Leaderboard(GameInfo.GAMEID_MONTECARLO,			"MonteCarlo_3", 		"Monte Carlo Track 3"),
        new Leaderboard(GameInfo.GAMEID_MONTECARLO,			"MonteCarlo_4", 		"Monte Carlo Track 4"),
        new Leaderboard(GameInfo.GAMEID_MONTECARLO,			"MonteCarlo_5", 		"Monte Carlo Track 5"),
        new Leaderboard(GameInfo.GAMEID_MONTECARLO,			"MonteCarlo_6", 		"Monte Carlo Track 6"),
        new Leaderboard(GameInfo.GAMEID_MONTECARLO,			"MonteCarlo_7", 		"Monte Carlo Track 7"),
        new Leaderboard(GameInfo.GAMEID_MONTECARLO,			"MonteCarlo_8", 		"Monte Carlo Track 8"),
        new Leaderboard(GameInfo.GAMEID_POOLSHARK,				"PoolShark", 			"Pool Shark"),        
        new Leaderboard(GameInfo.GAMEID_SKYDIVER,				"SkyDiver", 			"Skydiver"),
        new Leaderboard(GameInfo.GAMEID_SUPERBUG,				"SuperBug", 			"Super Bug")        
    };

	/// @brief Gets whether or not a game has at least one leaderboard
	public bool HasLeaderboard(int gameId) {
		// Returns true at the first entry whose gameId matches and false when the table has none
		// for that id.
		bool result = false;
		foreach (Leaderboard leaderboard in leaderboards) {
			if (leaderboard.gameId == gameId) {
				return true;
			}
		}
		return result;
	}

	/// @brief Gets all leaderboards that belong to a game
	public Leaderboard[] GetLeaderboards(int gameId) {
		// Collects matches in table order; a game id with eight track entries returns all eight,
		// and an unknown id returns an empty array, not null.
		List<Leaderboard> result = new List<Leaderboard>();
		foreach (Leaderboard leaderboard in leaderboards) {
			if (leaderboard.gameId == gameId) {
				result.Add(leaderboard);
			}
		}
		return result.ToArray();
	}
    #endregion Leaderboards

    #region Host Icon
	/// @brief Gets whether or not network games are being hosted
	public bool IsHosting() {
		// Reads the current state only; Update calls this after Matchmaking.Update each frame to
		// drive the host icon.
		return Matchmaking.GetState() == Matchmaking.State.Hosting;
	}

    
	/// <summary>
	/// Finds or creates the HostIcon child of the current OverlayCanvas and shows or hides it. With
	/// no overlay canvas in the scene nothing changes, isHostIconEnabled included.
	/// </summary>
	public void SetHostIconEnable(bool enabled) {
		GameObject overlayObject;
		overlayObject = GameObject.Find("OverlayCanvas");
		if (overlayObject != null) {
			Transform hostIconTransform = overlayObject.transform.Find("HostIcon");
			hostIconObject = null;
			if (hostIconTransform == null) {
				hostIconObject = Instantiate(Resources.Load("Prefabs/HostIcon")) as GameObject;
				// Renamed so the transform.Find above matches it on later calls; Instantiate gives
				// the copy a clone suffix, and without this a new icon would be made on every
				// call.
				hostIconObject.name = "HostIcon";
				hostIconObject.transform.SetParent(overlayObject.transform, false);
			}
			else {
				hostIconObject = hostIconTransform.gameObject;
			}
			isHostIconEnabled = enabled;
			hostIconObject.SetActive(enabled);

			if (enabled)
			{
				// When showing, the panel's HostButton is enabled again as well.
				hostIconObject.GetComponent<ButtonPanel>().SetEnable("HostButton", true);
			}
		}
	}
    #endregion Host Icon

    #region Settings

    /// @brief - This class stores a single setting; A setting can be applied to multiple games so these are not independent entities.
    [Serializable]
    public class GameSetting { // Player's configuration for the emulator
        /// <summary>
        /// One character naming the setting inside a game's settings string. LoadSettings reads one
        /// digit after the code, so only values 0 to 9 come back unchanged from the settings file.
        /// </summary>
        public char code;
        public int value; // Game Difficulty Setting
        public int defaultValue;
        /// <summary>
        /// Only settings with this flag are checked by CanPostHighScores.
        /// </summary>
        public bool affectsGameplay;
    }

    /// @brief - This class only holds setting information for a single game. 
    ///          A single game holds an array of GameSetting. 
    /// You can also grab the serialized representation of the whole set of game settings.
    /// Serialized data is each GameSetting represented by a 2 chars. 
    /// First char is the settings character code and the second char is the value
    ///  e.g. code H and value 1 = "H1"
    [Serializable]
    public class GameConfig { // Game configuration array class
        /// <summary>
        /// Key for every lookup in this file; lookups scan gameData.gameConfigurations for it.
        /// </summary>
        public int gameId;
        public GameSetting[] gameSettings;

        /// <summary>
        /// Concatenates code and value for each setting in array order; for example settings H = 1
        /// and D = 0 give H1D0.
        /// </summary>
        public string GetSettingsString() {
            string s = string.Empty;
            for (int i = 0; i < gameSettings.Length; i++) {
                s += gameSettings[i].code.ToString() + gameSettings[i].value.ToString();
            }
            return s;
        }

        public override string ToString()
        {
            return string.Format("{0} (Settings:{1}", gameId, GetSettingsString());
        }

        /// <summary>
        /// True only when every setting marked affectsGameplay is at its default; other settings
        /// may change freely, and an empty settings array returns true.
        /// </summary>
        public bool CanPostHighScores() {
            for (int i = 0; i < gameSettings.Length; i++) {
                if (gameSettings[i].affectsGameplay == false) {
                    continue;
                }
                if (gameSettings[i].value != gameSettings[i].defaultValue) {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Changes the first setting with the given code in every config whose gameId matches; unknown
    /// ids or codes are ignored without error. LoadSettings and ApplyDLCSettings apply stored pairs
    /// through it.
    /// </summary>
    public void SetGameSetting(int gameId, char code, int value) {
        foreach (GameConfig gm in gameData.gameConfigurations) {
            if (gm.gameId == gameId) {
                foreach (GameSetting gs in gm.gameSettings) {
                    if (gs.code == code) {
                        gs.value = value;
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns the value of the first matching code in the first matching config, or -1 when either
    /// is missing, so callers can tell absence from a stored 0.
    /// </summary>
    public int GetGameSetting(int gameId, char code) {
        foreach (GameConfig gm in gameData.gameConfigurations) {
            if (gm.gameId == gameId) {
                foreach (GameSetting gs in gm.gameSettings) {
                    if (gs.code == code) {
                        return gs.value;
                    }
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// SetGameOption and GetGameOption pick the overload by value type, so each id works only with
    /// the overloads whose switch lists it.
    /// </summary>
    public enum OptionId {
        GameSFXVolume = 0, // numbers MUST correspond to OnChanged order
        GameMusicVolume = 1,
        MenuSFXVolume = 2,
        MenuMusicVolume = 3,
        DisplayWidth = 4,
        DisplayHeight = 5,
        RefreshRate = 6,
        LastMenuFilterMode = 7,
        LastSelectedArcadeGame = 8,
        LastSelectedConsoleGame = 9,
        BorderArt = 10,
        FullScreen = 11,
        ShowHostingPopup = 12,
        GameSelection = 13,
        VectorDisplayMode = 14,
        Scanlines = 15,
        Flicker = 16,
        LastSelected5200ConsoleGame = 17,

        //DLC
        Lanlevex5200_HideTitleScreenSetting = 18,
        Lanlevex5200_HideKeyPadSetting = 19,
        Lanlevex5200_KeypadLabelSetting = 20
    }

    /// @brief - This doesn't just apply to games. It options for all of the settings in the game.
    ///          This is in line with what is listed on the Options screen 
    public class GameOptions {
        public float gameSFXVolume; // 0.0f - 1.0f
        public float gameMusicVolume; // 0.0f - 1.0f
        public float menuSFXVolume; // 0.0f - 1.0f
        public float menuMusicVolume; // 0.0f - 1.0f
        public int displayWidth; // any resolution width
        public int displayHeight; // any resolution height
        public int refreshRate; // resolution refresh rate
        public int gameSelection; // 0: emulated
        public int vectorDisplayMode; // For vector monitors
        public int lastMenuFilterMode; // 0: all, 1: favorites
        public int lastSelectedArcadeGame; // The last arcaded game selected by the player
        public int lastSelectedConsoleGame; // The last console game selected by the player
        public bool isBorderArtEnabled; // same as gameSelection form
        public bool isFullScreen; // use fullscreen if true
        public bool showHostingPopup; // popup hosting dialog if true
        public bool isScanlinesEnabled;
        public bool isFlickerFlitered;
        // DLC settings
        public int lanlevex5200_TitleScreenChoice; // Do we hide the title screen on 5200 games?
        public int lanlevex5200_KeypadAutoHideChoice; // Do we keep the keypad visible on 5200 games?
        public int lanlevex5200_KeypadLabelChoice; // Controls what label set is appropriate for the 5200 games
        public int lastSelected5200ConsoleGame;

        #region Defaults        
        /// <summary>
        /// Sets only the two 5200 choices; every other field starts at its type default until Awake
        /// or LoadSettings fills it, so the keypad label choice starts at 0.
        /// </summary>
        public GameOptions() {
            lanlevex5200_TitleScreenChoice = 2; // Dual state "OFF"
            lanlevex5200_KeypadAutoHideChoice = 2; // Dual state "OFF"
        }
        #endregion Defaults
    }

    #region Serialize Method

    /// <summary>
    /// Shape of the DLC JSON file for JsonUtility, which needs the Serializable attribute and
    /// public fields: the four 5200 options plus full GameConfig entries for the DLC expansion
    /// games.
    /// </summary>
    [Serializable]
    public class DLCSettingOutput
    {
        public int lanlevex5200_TitleScreenChoice; // Do we hide the title screen on 5200 games?
        public int lanlevex5200_KeypadAutoHideChoice; // Do we keep the keypad visible on 5200 games?
        public int lanlevex5200_KeypadLabelChoice; // Controls what label set is appropriate for the 5200 games
        public int lastSelected5200ConsoleGame;
        public List<GameConfig> gameConfigurations = new List<GameConfig>();
    }
    #endregion Serialize Method

    /// <summary>
    /// Invoked after UpdateResolution has refreshed gameData.aspectRatio and aspectNormal, so
    /// listeners can read the new values.
    /// </summary>
    public delegate void ResolutionChangedListener();

    /// <summary>
    /// Runtime state shared by the menus through control.gameData: cached scene objects, the
    /// working options and per-game configs, and menu selections. The cached scene references are
    /// replaced each time the start scene loads.
    /// </summary>
    public class GameData {
        public Camera overlayCamera; // Cache of Overlay Camera component for faster access
        public GameObject overlayCanvas; // Cache of Overlay Canvas GameObject for faster access
        public GameOptions gameOptions; // player's current game options
        /// <summary>
        /// Walked in array order by settings load and save; LoadSettings matches stored per-game
        /// strings to this order by position.
        /// </summary>
        public GameConfig[] gameConfigurations; // Cabinet Game Configurations
        public ListMenu.ListMenuEntry[] recentlyPlayedEntries;
        public ListMenu.ListMenuEntry[] currentListMenuEntries;
        public ListMenu listMenu; // Cache of List Menu for faster access
        public CabinetSelect cabinetSelect; // Cache of cabinet select script for faster access
        public MainOptionsMenu mainOptions; // Cache of main options for faster access
        public MenuHintBar menuHintBar; // Cache of menu hint bar for faster access
        public string mainMenuHeadingText;
        public int gameFilterMode; // Last game filter mode settings (based on CabinetSelect.gameFilterModes)
        public int selectedArcadeGame; // The last arcaded game selected by the player
        public int selectedConsoleGame; // The last console game selected by the player        
        public int selectedLanlevex5200Game; // The last console game selected by the player
        public float aspectRatio; // Aspect ratio of the reference machine this player is playing on
        public float aspectNormal; // How "normal" is this scren "aspect ratio"

        /// @brief Gets the game config by gameId
        /// Returns null if something goes wrong
        public GameConfig GetConfig( int _gameID )
        {
            // Linear scan returning the first config with the id.
            GameConfig result = null;
            foreach(GameConfig gameConfig in gameConfigurations)
            {
                if(gameConfig.gameId == _gameID)
                {
                    return gameConfig;
                }
            }
            return result;
        }
    }

    public GameData gameData;
    /// <summary>
    /// Set to Mouse in Awake; separate from mCurrentInputType, which CheckLastestInput updates.
    /// </summary>
    public InputMode activeInputMode = InputMode.Mouse;

    public enum InputMode : int {
        Mouse = 0,
        Keyboard = 1
    }

    #region Resolution Handling
    /// <summary>
    /// Created in Awake, so adding or removing a listener before Awake has run would throw;
    /// listeners are called in the order added.
    /// </summary>
    private List<ResolutionChangedListener> resolutionChangedListeners;

    public void AddResolutionChangedListener(ResolutionChangedListener listener) {
        resolutionChangedListeners.Add(listener);
    }

    public void RemoveResolutionChangedListener(ResolutionChangedListener listener) {
        resolutionChangedListeners.Remove(listener);
    }

    /// <summary>
    /// Applies the mode through Screen.SetResolution, then refreshes the cached size and aspect and
    /// notifies listeners.
    /// </summary>
    public void SetResolution(int width, int height, bool isFullScreen, int refreshRate) {
        Screen.SetResolution(width, height, isFullScreen);
        UpdateResolution();
    }

    /// <summary>
    /// Same aspect formula as the start scene, but from the real screen size. Example: 2560x1080
    /// gives 2.370, normalized (2.370 - 1.33) / 0.45 ≈ 2.31.
    /// </summary>
    private void UpdateResolution() {
        lastWidth = Screen.width;
        lastHeight = Screen.height;

        gameData.aspectRatio = (float)lastWidth / (float)lastHeight;
        gameData.aspectNormal = Mathf.Max(0, (gameData.aspectRatio - 1.33f) / (1.78f - 1.33f));
        // Call the resolution changed listeners
        foreach (ResolutionChangedListener listener in resolutionChangedListeners) {
            listener();
        }
    }
    #endregion Resolution Handling
    #region Persistent Data Paths
    /// <summary>
    /// Set once in Awake from Application.persistentDataPath; base folder for the settings, marker
    /// and DLC files.
    /// </summary>
    public string persistentDataPath;
#endregion Persistent Data Paths

    /// <summary>
    /// Writes a whole small file under the persistent folder, replacing any old content. Null
    /// arguments and any IO error are ignored.
    /// </summary>
    public void SaveString(string filename, string data)
    {
        if (filename == null || data == null)
        {
            return;
        }
        try
        {
            File.WriteAllText(persistentDataPath + "/" + filename, data);
        } catch(Exception)
        {
        }
    }

    /// <summary>
    /// Returns the file text, or null when the name is null or the file cannot be read;
    /// LoadSettings treats null as no crash marker.
    /// </summary>
    public string LoadString(string filename)
    {
        string s = null;
        try
        {
            if (filename != null)
            {
                s = File.ReadAllText(persistentDataPath + "/" + filename);
            }
        }
        catch (Exception)
        {
        }
        return s;
    }

    #region DLC functionality
    /// <summary>
    /// Writes the 5200 options and the configs of games in the DLC_EXPANSION_1 group as indented
    /// JSON, replacing the file. It has no try block, so an IO error reaches the caller of
    /// SaveSettings.
    /// </summary>
    private void SaveDLCData()
    {
        DLCSettingOutput dlc = new DLCSettingOutput();

        // Add the red stripe settings
        dlc.lastSelected5200ConsoleGame = gameData.gameOptions.lastSelected5200ConsoleGame;
        dlc.lanlevex5200_TitleScreenChoice = gameData.gameOptions.lanlevex5200_TitleScreenChoice;
        dlc.lanlevex5200_KeypadAutoHideChoice = gameData.gameOptions.lanlevex5200_KeypadAutoHideChoice;
        dlc.lanlevex5200_KeypadLabelChoice = gameData.gameOptions.lanlevex5200_KeypadLabelChoice;

        // Add game setting for all DLC1 games
        for (int nGames = 0; nGames < gameData.gameConfigurations.Length; nGames++)
        {
            if (DLC.IsDLCGroup(gameData.gameConfigurations[nGames].gameId, DLC.DLC_ENUM.DLC_EXPANSION_1))
            {
                dlc.gameConfigurations.Add(gameData.gameConfigurations[nGames]);
            }
        }

        using (StreamWriter writer = File.CreateText(persistentDataPath + "/" + dlc_savefilename))
        {
            string result = JsonUtility.ToJson(dlc, true);
            writer.WriteLine(result);
            writer.Close();
        }
    }

    /// <summary>
    /// Acts only when the file exists; its values then overwrite those already read from the
    /// settings files.
    /// </summary>
    private void LoadDLCData()
    {
        string path = Application.persistentDataPath + "/" + dlc_savefilename;
        if (File.Exists(path))
        {
            string data = File.ReadAllText(path);
            DLCSettingOutput saved_settings = JsonUtility.FromJson<DLCSettingOutput>(data);
            ApplyDLCSettings(saved_settings);
        }
    }

    /// <summary>
    /// Copies the 5200 options directly, then replays each stored code and value through
    /// SetGameSetting, so entries for games or codes not in gameConfigurations are dropped and
    /// configs absent from the file keep their current values.
    /// </summary>
    private void ApplyDLCSettings(DLCSettingOutput saved_settings)
    {
        // Red stripe settings pass-through
        gameData.gameOptions.lastSelected5200ConsoleGame        = saved_settings.lastSelected5200ConsoleGame;
        gameData.gameOptions.lanlevex5200_TitleScreenChoice        = saved_settings.lanlevex5200_TitleScreenChoice;
        gameData.gameOptions.lanlevex5200_KeypadAutoHideChoice     = saved_settings.lanlevex5200_KeypadAutoHideChoice;
        gameData.gameOptions.lanlevex5200_KeypadLabelChoice        = saved_settings.lanlevex5200_KeypadLabelChoice;
        
        // "Assign" one at a time
        for (int nGames = 0; nGames < saved_settings.gameConfigurations.Count; nGames++)
        {
            GameConfig game = saved_settings.gameConfigurations[nGames];

            for(int nSettings = 0; nSettings < game.gameSettings.Length; nSettings ++)
            {
                SetGameSetting(game.gameId, game.gameSettings[nSettings].code, game.gameSettings[nSettings].value);
            }
        }
    }
    #endregion DLC functions

    /// <summary>
    /// Volume setters; ids of other types fall through the switch and change nothing. Values are
    /// stored as given; the 0 to 1 clamp happens only when loading.
    /// </summary>
    public void SetGameOption(OptionId optionid, float value) {
        switch (optionid) {
            case OptionId.GameSFXVolume: gameData.gameOptions.gameSFXVolume = value; break;
            case OptionId.GameMusicVolume: gameData.gameOptions.gameMusicVolume = value; break;
            case OptionId.MenuSFXVolume: gameData.gameOptions.menuSFXVolume = value; break;
            case OptionId.MenuMusicVolume: gameData.gameOptions.menuMusicVolume = value; break;
        }
    }
    /// <summary>
    /// Covers the integer options; Flicker is stored as a bool, any nonzero value meaning on.
    /// </summary>
    public void SetGameOption(OptionId optionid, int value) {
        switch (optionid) {
            case OptionId.DisplayWidth: gameData.gameOptions.displayWidth = value; break;
            case OptionId.DisplayHeight: gameData.gameOptions.displayHeight = value; break;
            case OptionId.RefreshRate: gameData.gameOptions.refreshRate = value; break;
            case OptionId.GameSelection: gameData.gameOptions.gameSelection = value; break;
            case OptionId.VectorDisplayMode: gameData.gameOptions.vectorDisplayMode = value; break;
            case OptionId.LastMenuFilterMode: gameData.gameOptions.lastMenuFilterMode = value; break;
            case OptionId.LastSelectedArcadeGame: gameData.gameOptions.lastSelectedArcadeGame = value; break;
            case OptionId.LastSelectedConsoleGame: gameData.gameOptions.lastSelectedConsoleGame = value; break;
            case OptionId.Flicker: gameData.gameOptions.isFlickerFlitered = value != 0; break;
            case OptionId.LastSelected5200ConsoleGame: gameData.gameOptions.lastSelected5200ConsoleGame = value; break;

            case OptionId.Lanlevex5200_HideTitleScreenSetting: gameData.gameOptions.lanlevex5200_TitleScreenChoice = value; break;
            case OptionId.Lanlevex5200_HideKeyPadSetting: gameData.gameOptions.lanlevex5200_KeypadAutoHideChoice = value; break;
            case OptionId.Lanlevex5200_KeypadLabelSetting: gameData.gameOptions.lanlevex5200_KeypadLabelChoice = value; break;
        }
    }
    /// <summary>
    /// Flicker is reachable through both this and the int overload.
    /// </summary>
    public void SetGameOption(OptionId optionid, bool enabled) {
        switch (optionid) {
            case OptionId.BorderArt: gameData.gameOptions.isBorderArtEnabled = enabled; break;
            case OptionId.FullScreen: gameData.gameOptions.isFullScreen = enabled; break;
            case OptionId.ShowHostingPopup: gameData.gameOptions.showHostingPopup = enabled; break;
            case OptionId.Scanlines: gameData.gameOptions.isScanlinesEnabled = enabled; break;
            case OptionId.Flicker: gameData.gameOptions.isFlickerFlitered = enabled; break;
        }
    }
    /// <summary>
    /// Each getter sets a zero or false default first, which is what an id outside its switch
    /// returns.
    /// </summary>
    public void GetGameOption(OptionId optionId, out float value) {
        value = 0.0f;
        switch (optionId) {
            case OptionId.GameSFXVolume: value = gameData.gameOptions.gameSFXVolume; break;
            case OptionId.GameMusicVolume: value = gameData.gameOptions.gameMusicVolume; break;
            case OptionId.MenuSFXVolume: value = gameData.gameOptions.menuSFXVolume; break;
            case OptionId.MenuMusicVolume: value = gameData.gameOptions.menuMusicVolume; break;
        }
    }
    /// <summary>
    /// Flicker reads back as 1 or 0.
    /// </summary>
    public void GetGameOption(OptionId optionid, out int value) {
        value = 0;
        switch (optionid) {
            case OptionId.DisplayWidth: value = gameData.gameOptions.displayWidth; break;
            case OptionId.DisplayHeight: value = gameData.gameOptions.displayHeight; break;
            case OptionId.RefreshRate: value = gameData.gameOptions.refreshRate; break;
            case OptionId.GameSelection: value = gameData.gameOptions.gameSelection; break;
            case OptionId.VectorDisplayMode: value = gameData.gameOptions.vectorDisplayMode; break;
            case OptionId.LastMenuFilterMode: value = gameData.gameOptions.lastMenuFilterMode; break;
            case OptionId.LastSelectedArcadeGame: value = gameData.gameOptions.lastSelectedArcadeGame; break;
            case OptionId.LastSelectedConsoleGame: value = gameData.gameOptions.lastSelectedConsoleGame; break;
            case OptionId.Flicker: value = gameData.gameOptions.isFlickerFlitered ? 1 : 0; break;

            case OptionId.Lanlevex5200_HideTitleScreenSetting: value = gameData.gameOptions.lanlevex5200_TitleScreenChoice; break;
            case OptionId.Lanlevex5200_HideKeyPadSetting:      value = gameData.gameOptions.lanlevex5200_KeypadAutoHideChoice; break;
            case OptionId.Lanlevex5200_KeypadLabelSetting:     value = gameData.gameOptions.lanlevex5200_KeypadLabelChoice; break;
        }
    }
    public void GetGameOption(OptionId optionId, out bool enabled) {
        enabled = false;
        switch (optionId) {
            case OptionId.BorderArt: enabled = gameData.gameOptions.isBorderArtEnabled; break;
            case OptionId.FullScreen: enabled = gameData.gameOptions.isFullScreen; break;
            case OptionId.ShowHostingPopup: enabled = gameData.gameOptions.showHostingPopup; break;
            case OptionId.Scanlines: enabled = gameData.gameOptions.isScanlinesEnabled; break;
            case OptionId.Flicker: enabled = gameData.gameOptions.isFlickerFlitered; break;
        }
    }



    /// <summary>
    /// Settings string of the first config with gameId, or empty when none matches.
    /// </summary>
    public string GetGameSettingsString(int gameId) {
        foreach (GameConfig gm in gameData.gameConfigurations) {
            if (gm.gameId == gameId) {
                return gm.GetSettingsString();
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// False for a game without a config, so an unknown id never posts scores.
    /// </summary>
    public bool CanPostHighScores(int gameId) {
        foreach (GameConfig gm in gameData.gameConfigurations) {
            if (gm.gameId == gameId) {
                return gm.CanPostHighScores();
            }
        }
        return false;
    }
    #endregion Settings

    #region Persistence
    /// <summary>
    /// Builds the newest-format line: 17 options each followed by a comma, in the order
    /// LoadSettings reads them, then one code/value string per game for which DLC.HasPurchasedDLC
    /// returns true, separated by commas. With the Awake defaults it starts 0.5,0.7,0.5,0.7 because
    /// music volume is written before SFX.
    /// </summary>
    public void SaveSettings() {
        string setstring = "";
        setstring += gameData.gameOptions.gameMusicVolume.ToString() + ",";
        setstring += gameData.gameOptions.gameSFXVolume.ToString() + ",";
        setstring += gameData.gameOptions.menuMusicVolume.ToString() + ",";
        setstring += gameData.gameOptions.menuSFXVolume.ToString() + ",";
        setstring += gameData.gameOptions.displayWidth.ToString() + ",";
        setstring += gameData.gameOptions.displayHeight.ToString() + ",";
        setstring += gameData.gameOptions.refreshRate.ToString() + ",";
        setstring += gameData.gameOptions.lastMenuFilterMode.ToString() + ",";
        setstring += gameData.gameOptions.lastSelectedArcadeGame.ToString() + ",";
        setstring += gameData.gameOptions.lastSelectedConsoleGame.ToString() + ",";
        // Booleans are written as True or False, which Boolean.TryParse reads back.
        setstring += gameData.gameOptions.isBorderArtEnabled.ToString() + ",";
        setstring += gameData.gameOptions.isFullScreen.ToString() + ",";
        setstring += gameData.gameOptions.showHostingPopup.ToString() + ",";
        setstring += gameData.gameOptions.gameSelection.ToString() + ",";
        setstring += gameData.gameOptions.vectorDisplayMode.ToString() + ",";
        setstring += gameData.gameOptions.isScanlinesEnabled.ToString() + ",";
        setstring += gameData.gameOptions.isFlickerFlitered.ToString() + ",";

        // Append the per-game settings
        for (int i = 0; i < gameData.gameConfigurations.Length; i++)
        {
            // Determine if the Game can be saved to settings file
            if(DLC.HasPurchasedDLC(gameData.gameConfigurations[i].gameId))
            {
                setstring += gameData.gameConfigurations[i].GetSettingsString();
                if (i != gameData.gameConfigurations.Length - 1)
                {
                    setstring += ",";
                }
            }
        }

        try {
            // A write failure is only logged and does not stop the DLC file from being written
            // below.
            StreamWriter sw = new StreamWriter(persistentDataPath + "/" + GetSettingsFilename());
            sw.WriteLine(setstring);
            sw.Close();
        }
        catch (Exception ex) {
            Debug.Log("***GameControl: SaveSettings() failed to create file \"" + GetSettingsFilename() + "\"! (" + ex.Message + ")");
        }

        // Save DLC settings seperatly
        SaveDLCData();
    }

    /// @brief Loads saved game settings
    public void LoadSettings() {
        // Reads each file from oldest to newest; every successful file overwrites what earlier
        // ones set, and a missing or short file throws into the catch and is skipped. Only the
        // newest index loads the DLC file or rewrites the newest file on failure.
        for(int filename = 0; filename < settingsFilename.Length; filename++)
        {
            try
            {
                string data = System.IO.File.ReadAllText(persistentDataPath + "/" + settingsFilename[filename]);
                string[] split = data.Split(',');
                float fvalue;
                int ivalue;
                int pos = 0;
                bool success = false;
                bool bvalue;
                string crash = LoadString("coalmine");
                // True when the marker still holds what Awake writes at startup, meaning the
                // previous run did not reach its five-second point.
                bool prevCrash = crash != null && crash == "gas";
                // Fields are consumed in order through pos. An unparseable volume falls back to
                // its default, and all volumes are clamped to 0 to 1, so 1.4 becomes 1.
                success = float.TryParse(split[pos++], out fvalue);
                gameData.gameOptions.gameMusicVolume = Mathf.Clamp(success ? fvalue : 0.5f, 0, 1);
                success = float.TryParse(split[pos++], out fvalue);
                gameData.gameOptions.gameSFXVolume = Mathf.Clamp(success ? fvalue : 0.7f, 0, 1);
                success = float.TryParse(split[pos++], out fvalue);
                gameData.gameOptions.menuMusicVolume = Mathf.Clamp(success ? fvalue : 0.5f, 0, 1);
                success = float.TryParse(split[pos++], out fvalue);
                gameData.gameOptions.menuSFXVolume = Mathf.Clamp(success ? fvalue : 0.7f, 0, 1);
                // Int32.TryParse leaves 0 on failure and these values are assigned whatever the
                // result, so a bad field stores 0; after a crash marker the display fields are
                // parsed but not applied.
                success = Int32.TryParse(split[pos++], out ivalue);
                if (!prevCrash) gameData.gameOptions.displayWidth = ivalue;
                success = Int32.TryParse(split[pos++], out ivalue);
                if (!prevCrash) gameData.gameOptions.displayHeight = ivalue;
                success = Int32.TryParse(split[pos++], out ivalue);
                if (!prevCrash) gameData.gameOptions.refreshRate = ivalue;
                success = Int32.TryParse(split[pos++], out ivalue);
                gameData.gameOptions.lastMenuFilterMode = ivalue;
                success = Int32.TryParse(split[pos++], out ivalue);
                gameData.gameOptions.lastSelectedArcadeGame = ivalue;
                success = Int32.TryParse(split[pos++], out ivalue);
                gameData.gameOptions.lastSelectedConsoleGame = ivalue;
                // Booleans fall back to true when unparseable.
                success = Boolean.TryParse(split[pos++], out bvalue);
                gameData.gameOptions.isBorderArtEnabled = success ? bvalue : true;
                success = Boolean.TryParse(split[pos++], out bvalue);
                if (!prevCrash) gameData.gameOptions.isFullScreen = success ? bvalue : true;
                success = Boolean.TryParse(split[pos++], out bvalue);
                gameData.gameOptions.showHostingPopup = success ? bvalue : true;
                success = Int32.TryParse(split[pos++], out ivalue);
                // Only 0 and 1 are kept. 1 selects the LanlevexConsole menu when not in network
                // play.
                gameData.gameOptions.gameSelection = Mathf.Clamp(ivalue, 0, 1);
                success = Int32.TryParse(split[pos++], out ivalue);
                // Clamped to 0 through the length of the loaded vector parameter array, inclusive.
                gameData.gameOptions.vectorDisplayMode = Mathf.Clamp(ivalue, 0, VectorParam.Load("asteroids-vector").Length);
                // Files from index 2 on carry the scanlines field; older ones leave the default
                // from Awake.
                if (filename >= 2)
                {
                    success = Boolean.TryParse(split[pos++], out bvalue);
                    gameData.gameOptions.isScanlinesEnabled = success ? bvalue : true;
                }
                // Index 3 adds the flicker field, which falls back to off.
                if (filename >= 3)
                {
                    success = Boolean.TryParse(split[pos++], out bvalue);
                    gameData.gameOptions.isFlickerFlitered = success ? bvalue : false;
                }
                // Remaining fields are per-game strings matched to gameConfigurations by position:
                // field pos goes to config 0, the next to config 1, stopping when either list
                // ends. A string of even length is read as code/digit pairs, so H1D0 sets H to 1
                // and D to 0; a string of odd length is skipped whole.
                for (int i = pos, j = 0; j < gameData.gameConfigurations.Length && i < split.Length; i++, j++) {
                    if(filename == 0 && j == 13) // Difficulty setting for DLC6
                    {
                        print("Skipping #13");
                    }
                    else
                    {
                        if(split[i].Length % 2 == 0) {
                            for(int k = 0; k < split[i].Length; k += 2) {
                                char[] s = split[i].Substring(k, 2).ToCharArray();
                                SetGameSetting(gameData.gameConfigurations[j].gameId, s[0], s[1] - '0');
                            }
                        }
                    }
                }
                // The 5200 options are kept only in the DLC file, so it is read after the newest file too.
                if (filename == settingsFilename.Length - 1) LoadDLCData();
            }
            catch (Exception ex)
            {
                // A failure in an older file only logs a warning; the next file is still tried.
                Debug.LogWarning("no " + settingsFilename[filename] + "?");
                if(filename == settingsFilename.Length - 1)
                {
                    Debug.Log("***GameControl: LoadSettings() failed on " + settingsFilename[filename] + "! Using default values (" + ex.Message + ")");
                    // We don't want to wipe user game preferences from DLC Settings
                    LoadDLCData();
                    // This now overwrites the last settings file in case game can't be loaded. 
                    // We want this because the last settings file is currently the most important
                    SaveSettings();
                }
            }
        }
    }

    /// <summary>
    /// Reads colon-separated game ids from the history file. An id that does not parse is added as
    /// 0, and the newline SaveRecentlyPlayedList writes after the last id is trailing white space
    /// that Int32.TryParse accepts. Any read error hands null to CabinetSelect for its default
    /// list.
    /// </summary>
    public void LoadRecentlyPlayedList() {
        try {
            List<int> ids = new List<int>();
            string data = System.IO.File.ReadAllText(Application.persistentDataPath + "/history");
            string[] split = data.Split(':');
            int entryId;
            for (int i = 0; i < split.Length; i++) {
                Int32.TryParse(split[i], out entryId);
                ids.Add(entryId);
            }
            CabinetSelect.InitializeRecentlyPlayedList(ids.ToArray());
        }
        catch (Exception ex) {
            Debug.Log("***GameControl: LoadRecentlyPlayedList() failed! Using default list (" + ex.Message + ")");
            // Set up fake settings if none can be read
            CabinetSelect.InitializeRecentlyPlayedList(null);
        }
    }

    /// <summary>
    /// Joins the ids of gameData.recentlyPlayedEntries with colons, so ids 3, 7 and 12 give 3:7:12,
    /// and replaces the history file; a failure is only logged.
    /// </summary>
    public void SaveRecentlyPlayedList() {
        string setstring = "";
        for (int i = 0; i < gameData.recentlyPlayedEntries.Length; i++) {
            setstring += gameData.recentlyPlayedEntries[i].gameId.ToString();
            if (i < gameData.recentlyPlayedEntries.Length - 1) {
                setstring += ":";
            }
        }
        try {
            StreamWriter sw = new StreamWriter(Application.persistentDataPath + "/history");
            sw.WriteLine(setstring);
            sw.Close();
        }
        catch (Exception ex) {
            Debug.Log("***GameControl: SaveRecentlyPlayedList() failed to create file \"history\"! (" + ex.Message + ")");
        }
    }
    #endregion Persistence
}
