/*
 * Runs the pre-game options screen that sits beside the emulated console: it builds a scrolling
 * list of setting rows from Lanlevex2600Menu entries, moves the highlight with menu input, changes
 * values left and right, and either starts the game or returns to the start scene. Start wires up
 * the panels and picks between an idle restored layout and an animated fresh one. Update builds
 * the list once the menu is visible, finishes panel setup when the list panel reports ready, reads
 * input and drains network messages. Most state is static, so the static Show, Hide and row
 * callbacks reach the single live instance through staticInstance. In network play, player 1
 * (host) drives the menu and broadcasts the selected index with packed settings; player 2 (client)
 * only mirrors them and may go back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using System.Linq;

public class GameSelectMenu : MonoBehaviour 
{


    #region variables
    /// <summary>
    /// Set true by Update once Start has registered an instance in staticInstance.
    /// </summary>
    [HideInInspector] public static bool isReady = false;
    /// <summary>
    /// True when border art is off. Show sets it, and Update then ties the console background's
    /// alpha to the progress of the show and hide animations.
    /// </summary>
    private static bool fadeConsoleBg = false;
    /// <summary>
    /// One-shot requests that Update consumes. The two force flags are acted on once the hint bar
    /// reports ready; triggerHintBar is acted on when GameSelectShow has finished.
    /// </summary>
    private static bool forceShowMenuHintBar = false;
    private static bool forceHideMenuHintBar = false;
    private static bool triggerHintBar = false;

    /// <summary>
    /// When set before Show, the show animation waits only 0.1 seconds instead of showDelayTime;
    /// Show clears it after use.
    /// </summary>
    public static bool suppressShowDelay = false;
    public static bool gameStarted = false;
    private const float showDelayTime = 1.0f;
    private const int INVALID_SELECTION = -1;
    /// <summary>
    /// False means Update must build the option list again. Network messages 71 and 80 clear it, so
    /// the list is rebuilt for a new player count.
    /// </summary>
    static bool initialized = false;


    public GameObject listViewPanel;
    public GameObject scrollAreaAnchor;
    public GameObject settingsEntryPrefabGameObject;
    public ButtonPanel navigationPanel;
    public MenuHeading menuHeading;

    static string[] hintItems = new string[] {
        "Choose an option by pressing ~V",
        "Change the selected option by pressing ~H",
        "Press ~B to go back",
        "Press ~E to start game"
    };

    static string[] networkClientHintItems = new string[] {
        "Waiting for host to start game."
    };

    /// <summary>
    /// Name of the highlighted row, saved by DeleteOldWidgets so that the rebuilt list can select
    /// it again.
    /// </summary>
    string selectedButton = string.Empty;

    int numberOfPlayers;
    /// <summary>
    /// Stays -1 until message 71 (host) or 80 (client) supplies the player total; Start resets it
    /// to -1.
    /// </summary>
    int numNetworkPlayers = -1;
    List<ListMenu.ListOptionEntry> gameOptions;
    GameControl gc;
    GameControl.GameData gd;
    MenuHintBar menuHintBar;
    private CanvasGroup consoleBgCanvas;
    private PauseMenu pauseMenu;
    static float showDelayTimer = 0.0f;
    ButtonPanel listButtonPanel;
    ButtonPanel arrowButtonPanel;

    public GameObject windowObject;

    /// <summary>
    /// Cleared by every list rebuild. Update then waits for the list panel to report ready before
    /// it disables rows, restores the selection and, on the host, broadcasts the selection.
    /// </summary>
    bool postButtonPanelInitalizeFixup = false;

    // Array of keys for the current X2600 Properties/Bios Menu
    static Lanlevex2600Menu.Entry[] currentSettingsEntries;

    /// <summary>
    /// Row components in creation order; their positions are used as option indexes that match
    /// currentSettingsEntries.
    /// </summary>
    static List<LanlevexGameSettingEntry> gameSettingChildren;
    /// <summary>
    /// Index of the highlighted option, shared with the network peer; it holds INVALID_SELECTION
    /// until a row is chosen.
    /// </summary>
    static int currentGameOptionIndex = INVALID_SELECTION;
    static GameTexture gameTexture;
    static GameSelectMenu staticInstance;
    static bool visible;

    int goConfirm = 0;        // confirmation ID for transmission
    bool starting = false;    // game start is staged (waiting for host and client to be in sync)

    static Dictionary<string, int> legacyPropertyIds;

    static Dictionary<string, int> propertyKeys;

    #endregion

    //
    //      Called by prefabs in list
    //
    public static void AddGameSettingChild(LanlevexGameSettingEntry _entry)
    {
        gameSettingChildren.Add(_entry);
    }

    //
    // various things can change the current setting
    //
    public static void ChildSettingOptionChanged(int settings_index, LanlevexGameSettingEntry child, int delta)
    {
        // Only the local player or the host applies the delta. ChangeOption returns the new
        // entries, which replace the whole list. For example, a Right press on row 2 arrives here
        // as (2, null, 1).
        if (PlayerControlsMenu())
        {
            currentGameOptionIndex = settings_index;
            currentSettingsEntries = Lanlevex2600Menu.ChangeOption(settings_index, delta);
            staticInstance.ConstructionOptionsList(currentSettingsEntries, settings_index);
        }
        // In network play either side then sends the option index as the message value and the
        // packed settings as the argument. The receiver's default branch unpacks them with
        // PutSettings; the int cast here and the uint cast there keep the same bits.
        if (IsNetworkPlay())
        {
            Matchmaking.SendReliable(currentGameOptionIndex, (int)Lanlevex2600Menu.GetSettings());
        }
    }

    /*
     * networking utilities follow
     */

    static bool IsNetworkPlay()
    {
        return GameControl.networkPlay;
    }

    /// <summary>
    /// Roles come from the matchmaking player number: 1 is the host and 2 is the client. Both are
    /// false outside network play.
    /// </summary>
    static bool IsHost()
    {
        return IsNetworkPlay() && Matchmaking.GetPlayerNumber() == 1;
    }

    static bool IsClient()
    {
        return IsNetworkPlay() && Matchmaking.GetPlayerNumber() == 2;
    }

    /// <summary>
    /// True when this side may change options: always in local play, and only as host in network
    /// play.
    /// </summary>
    static bool PlayerControlsMenu()
    {
        return !IsNetworkPlay() || IsHost();
    }

    //
    // various start up stuff
    //
    private void Start()
    {
        // Static fields outlive the scene, so each one is reset here before a new session.
        numNetworkPlayers = -1;
        gameStarted = false;
        gc = GameControl.control;
        gd = GameControl.control.gameData;
        postButtonPanelInitalizeFixup = false;
        gameSettingChildren = new List<LanlevexGameSettingEntry>();
        gameOptions = new List<ListMenu.ListOptionEntry>();;
        currentGameOptionIndex = INVALID_SELECTION;
        staticInstance = this;

        menuHintBar = GetComponent<MenuHintBar>();

        // The emulator screen quad, pause menu and console background are looked up by name. The
        // background is activated so that its CanvasGroup alpha can be driven later.
        GameObject myGameObject = GameObject.Find("GameQuad");
        gameTexture = myGameObject.GetComponent<GameTexture>();

        myGameObject = GameObject.Find("PauseMenu");
        pauseMenu = myGameObject.GetComponent<PauseMenu>();

        myGameObject = GameObject.Find("BackgroundCanvas");
        myGameObject = myGameObject.transform.FindChild("ConsoleBackground").gameObject;
        myGameObject.SetActive(true);
        consoleBgCanvas = myGameObject.GetComponent<CanvasGroup>();

        // The ListViewPanel's ButtonPanel starts with no selection and only plays the cursor sound
        // on highlight; list rows get their callbacks in ConstructionOptionsList.
        arrowButtonPanel = transform.FindChild("ListViewPanel").gameObject.GetComponent<ButtonPanel>();
        arrowButtonPanel.SetPersistentHighlight(false);
        arrowButtonPanel.SetCallback(HandleClicks);
        arrowButtonPanel.SetHighlightCallback(OnHighlight);
        arrowButtonPanel.SelectButton("None"); 
        
        // Restored from a save with GetEmulatorState(1) false: the screen snaps to full size, the
        // menu sits hidden in its idle state, and the console background shows only when border
        // art is enabled.
        if ( FOCAL_Lanlevex.restoredFromSave && ! FOCAL_Lanlevex.GetEmulatorState(1) ) {
            gameTexture.SetTexture2600Location(GameTexture.Location.Full2600Screen);
            GameSelectMenu.staticInstance.GetComponent<Animator>().Play("GameSelectIdle");
            visible = false;
            staticInstance.GetComponent<MenuHintBar>().Hide();
            bool borderArtEnabled;
            GameControl.control.GetGameOption(GameControl.OptionId.BorderArt, out borderArtEnabled);
            consoleBgCanvas.alpha = borderArtEnabled ? 1 : 0;
            forceHideMenuHintBar = true;
        } else {
            // fresh start, setup then animate in components
            showDelayTimer = showDelayTime;
            // showDelayTimer starts at showDelayTime, so Update's delayed-show step is skipped.
            // GameSelectOn animates the menu in at once, and the screen snaps to its place beside
            // the menu.
            gameTexture.SetTexture2600Location(GameTexture.Location.Beside2600Menu);
            GameSelectMenu.staticInstance.GetComponent<MenuHintBar>().Show();
            GetComponent<Animator>().Play("GameSelectOn");
            forceShowMenuHintBar = true;
            consoleBgCanvas.alpha = 1.0f;
            visible = true;
        }

        // Update builds the list on the first frame the menu is visible. In the restored branch
        // visible is false, so the list waits for Show.
        initialized = false;

        if (navigationPanel != null) {
            navigationPanel.SetPersistentHighlight(false);
            navigationPanel.SetCallback(HandleClicks);
            navigationPanel.SetHighlightCallback(OnHighlight);
            // A client cannot navigate or start, so the Up, Down and Start buttons are destroyed
            // and the panel's buttons are reset.
            if (IsClient()) {
                foreach (Transform child in navigationPanel.gameObject.transform) {
                    switch(child.name) {
                    case "Up":
                    case "Down":
                    case "Start":
                        Destroy(child.gameObject);
                        break;
                    default: 
                        break;
                    }
                }
                navigationPanel.ResetButtons();
            }
        }

        // Each peer sends message 71 with its own GetGuest value; the host's Update turns the
        // client's value into the player total.
        if(IsNetworkPlay()) {
            Matchmaking.SendReliable(71, Matchmaking.GetGuest());
        }
    }

    private void Update()
    {
        // The player count is 1 in local play. In network play it is numNetworkPlayers, set to 2
        // when the game supports at most two players. Before a 71 or 80 message arrives that value
        // is -1; each arrival clears initialized, so this block runs again.
        if (!initialized && IsVisible()) {
            int num_players = 1;
            if (IsNetworkPlay())
            {
                num_players = numNetworkPlayers;
                if (GameInfo.GetGameByID(GameControl.networkGameId).supportedPlayers <= 2)
                {
                    num_players = 2;
                }

            }
            print("menu init(" + num_players + ")");
            Lanlevex2600Menu.Init(num_players);
            currentSettingsEntries = Lanlevex2600Menu.GetAllEntries();
            ConstructionOptionsList(currentSettingsEntries);
            initialized = true;
        }

        if (staticInstance != null) {
            isReady = true;
        }
        
        // Hint bar requests wait until the MenuHintBar reports ready. Clients get the waiting
        // message instead of the control hints.
        if (forceShowMenuHintBar && menuHintBar.isReady) {
                forceShowMenuHintBar = false;
                menuHintBar.Show();
                string[] _hintItems = IsClient() ?  networkClientHintItems : hintItems;
                GetComponent<MenuHintBar>().SetHintBar(_hintItems, false);
        }
        if (forceHideMenuHintBar && menuHintBar.isReady) {
            forceHideMenuHintBar = false;
            menuHintBar.Hide();
        }

        // Nothing below runs until the list exists, which also guarantees listButtonPanel is set
        // before the fixup step.
        if (!initialized) {
            return;
        }
        // Show sets showDelayTimer below showDelayTime. Once deltaTime pushes it past, the show
        // animation plays and the screen starts moving beside the menu: about one second later by
        // default, or 0.1 seconds with suppressShowDelay.
        if (visible && showDelayTimer < showDelayTime) {
            // delay animation until task switch and loading is done
            // this way the swoosh is not a stutter
            showDelayTimer += Time.deltaTime;
            if (showDelayTimer >= showDelayTime) {
                showDelayTimer = showDelayTime;
                GetComponent<Animator>().Play("GameSelectShow");
                gameTexture.SetTexture2600Target(GameTexture.Location.Beside2600Menu);
            }
        }

        Animator gameSelectAnimator = gameObject.GetComponent<Animator>();
        if (gameSelectAnimator != null) {
            AnimatorStateInfo state = gameSelectAnimator.GetCurrentAnimatorStateInfo(0);
            // With border art off, the background alpha follows the normalized animation time:
            // 0.25 of the way into GameSelectShow gives alpha 0.25, and 0.25 into GameSelectHide
            // gives 0.75.
            if (fadeConsoleBg) {
                if (consoleBgCanvas != null) {
                    if (state.IsName("GameSelectShow")) {
                        consoleBgCanvas.alpha = state.normalizedTime;
                    } else if (state.IsName("GameSelectHide")) {
                        consoleBgCanvas.alpha = 1.0f - state.normalizedTime;
                    }
                }
            }
            // The hint bar requested by Show appears only after GameSelectShow has completed.
            if (state.IsName("GameSelectShow") && state.normalizedTime >= 1.0f) {
                if (triggerHintBar) {
                    triggerHintBar = false;
                    menuHintBar.Show();
                    string[] _hintItems = IsClient() ? networkClientHintItems : hintItems;
                    GetComponent<MenuHintBar>().SetHintBar(_hintItems, false);
                }
            }
        }

        // Runs once after each rebuild, as soon as the list's ButtonPanel reports ready.
        if (!postButtonPanelInitalizeFixup && listButtonPanel.isReady) {
            postButtonPanelInitalizeFixup = true;
            DisableButtonsInListAsRequired(currentSettingsEntries);
            RestoreSelectedItemOrSelectFirstValidOption();

            if (menuHeading != null) {
                GameInfo.Game game = GameInfo.GetGameByID(GameControl.selectedGameId);
                string gameTitle = game.itemName;
                menuHeading.SetText(gameTitle);
            }

            // The host pushes its current index and settings so that the client starts in sync.
            if (IsHost()) {
                Matchmaking.SendReliable(currentGameOptionIndex, (int)Lanlevex2600Menu.GetSettings());
            }

            // On the client, rows cannot be selected or changed locally.
            if (IsClient()) {
                listButtonPanel.SetEnable(false);
            }
        }

        if (IsVisible()) {
            CheckDigitalInput();
        }

        // Local play stops here. Network play drains every pending message each frame.
        if (!IsNetworkPlay())
        {
            return;
        }

        int val;
        int arg;
        while (Matchmaking.Receive(out val, out arg)) {
            switch (val) {
            case 71:
                // value from client - guest ID
                if (numNetworkPlayers < 0) {
                    // Host side: the total is 1 + the local GetGuest + 1 + the remote guest value.
                    // With both guest values 0 this gives 2; with the local one at 1 it gives 3.
                    // The total is computed once per session and sent back as message 80.
                    numNetworkPlayers = 1 + Matchmaking.GetGuest() + 1 + arg;
                    print("G gives " + numNetworkPlayers);
                    Matchmaking.SendReliable(80, numNetworkPlayers);
                    initialized = false;
                }
                break;
            case 80:
                // Player number and total number of players
                print("P gives " + numNetworkPlayers);
                // Client side: takes the host's total and rebuilds the menu.
                numNetworkPlayers = arg;
                initialized = false;
                break;
            case 83:
                // Client side of the start handshake: message 83 starts the game.
                gc.audioManager.PlayUISound(AudioManager.SOUND_Accept);
                Matchmaking.NetworkSyncEnable(1);
                gameStarted = true;
                break;
            default:
                // new options from other player
                currentSettingsEntries = Lanlevex2600Menu.PutSettings((uint)arg);
                ConstructionOptionsList(currentSettingsEntries);
                SetSelection(val);
                break;
            }
        }

        // wait for countdown to end before starting
        if (starting && Matchmaking.ConfirmDelivery(goConfirm)) {
            // Host side: the game starts only after delivery of message 83 is confirmed, so both
            // peers enable sync close together.
            Matchmaking.NetworkSyncEnable(1);
            gameStarted = true;
            starting = false;
        }
    }

    private void ClearBackgroundCovers()
    {
        GameObject myGameObject = GameObject.Find("Panel");
        if (myGameObject != null)
        {
            myGameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Input is ignored while the pause menu is up, a popup is open or this menu is animating.
    /// Choose maps to Start, Up and Down move the highlight, and Left and Right step the
    /// highlighted option by -1 and +1. A client acts only on Back.
    /// </summary>
    private void CheckDigitalInput()
    {
        // the top most menu should ever be free to handle input.
        if (pauseMenu != null) {
            if (pauseMenu.isVisible) {
                return;
            }
        }
        if (ButtonPanel.isPopupActive || GameObjectExtensions.IsAnimating(gameObject)) {
            return;
        }

        UIAction action = UIControl.GetAction();

        if (IsClient() && action != UIAction.Back) {
            return;
        }
        switch (action) {
        case UIAction.Choose:
            HandleClicks("Start", 0);
            break;
        case UIAction.Back :
            HandleClicks("Back", 0);
            break;
        case UIAction.Down :
            HandleClicks("Down", 0);
            break;
        case UIAction.Up:
            HandleClicks("Up", 0);
            break;
        case UIAction.Left :
            TogleSettingOption(-1);
            break;
        case UIAction.Right :
            TogleSettingOption(1);
            break;
        default:
            break;
        }
    }

    /// <summary>
    /// Resynchronises currentGameOptionIndex to the panel's selected row name before applying the
    /// delta. If no entry matches, the previous index is used.
    /// </summary>
    private void TogleSettingOption(int delta)
    {
        string listButtonName = listButtonPanel.GetSelectedButtonName();
        for (int i = 0; i < currentSettingsEntries.Length; i++)
        {
            if (listButtonName == currentSettingsEntries[i].name)
            {
                currentGameOptionIndex = i;   // Synchronize to current button.
                break;
            }
        }
        gc.audioManager.PlayUISound(AudioManager.SOUND_Accept);
        ChildSettingOptionChanged(currentGameOptionIndex, null, delta);
    }

    void HighlightCurrentOption()
    {
        // if you are the client, it is important to track the selection number without highlighting
        // the new value.
        if (!IsClient()) {
            gameSettingChildren[currentGameOptionIndex].HandleHighlight();;
        }
    }

    /// <summary>
    /// With a known index, the row is selected again by its heading. Otherwise the first enabled
    /// entry is chosen: disabled, disabled, enabled gives index 2. If no entry is enabled, the
    /// selection stays unset.
    /// </summary>
    private void RestoreSelectedItemOrSelectFirstValidOption()
    {
        if (currentGameOptionIndex != INVALID_SELECTION) {
            // use array of options passed to us before...
            string selectheading = gameOptions[currentGameOptionIndex].heading;
            HighlightCurrentOption();
            listButtonPanel.SelectButton(selectheading);
        }
        else {
            // active item unknown, hunt for first selectable option instead
            for (int i = 0; i < currentSettingsEntries.Length; i++)
            {
                if (currentSettingsEntries[i].enabled)
                {
                    listButtonPanel.SelectButton(currentSettingsEntries[i].name);
                    currentGameOptionIndex = i;
                    HighlightCurrentOption();
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Forwards to the one-argument overload.
    /// </summary>
    void ConstructionOptionsList(Lanlevex2600Menu.Entry[] entries, int settings_index)
    {
        ConstructionOptionsList(entries);
    }

    //remove old settings
    private void DeleteOldWidgets()
    {
        // The highlighted name is saved before the rows are destroyed, so ConstructionOptionsList
        // can select it again.
        if (listButtonPanel != null) {
            selectedButton = listButtonPanel.GetSelectedButtonName();
        }
        //remove old settings
        for (int i=0; i < gameSettingChildren.Count; i++)
        {
            if (gameSettingChildren[i] != null && gameSettingChildren[i].gameObject != null)
            {
                // Destroy takes effect only at the end of the frame, so detaching first removes
                // the old row from the anchor's children before the new rows are added.
                gameSettingChildren[i].gameObject.transform.SetParent(null);
                Destroy(gameSettingChildren[i].gameObject);
            }
        }
        gameSettingChildren.Clear();
        gameOptions.Clear();
        // Makes Update's one-time fixup run again for the new list.
        postButtonPanelInitalizeFixup = false;
    }

    /// <summary>
    /// Rebuilds every row from scratch. Old widgets are removed, one ListOptionEntry is recorded
    /// per entry with its single current setting, and a fresh prefab row is placed for each entry.
    /// </summary>
    void ConstructionOptionsList(Lanlevex2600Menu.Entry[] entries)
    {
        DeleteOldWidgets();
        int cnt = entries.Length;
        for (int i=0; i < entries.Length; i++)
        {
            gameOptions.Add(new ListMenu.ListOptionEntry(entries[i].name, new string[] { entries[i].setting }, 0));
        }

        // A throwaway prefab instance gives the row height. With 6 entries at 40 units, the anchor
        // becomes 240 tall and the rows sit at y 0, -40, ..., -200.
        GameObject dummyPanel = (GameObject)GameObject.Instantiate(settingsEntryPrefabGameObject);
        float singleHeight = dummyPanel.GetComponent<RectTransform>().rect.height;
        Destroy(dummyPanel);
        float listHeight = (float)(entries.Length) * singleHeight;
        RectTransform r = scrollAreaAnchor.GetComponent<RectTransform>();
        r.sizeDelta = new Vector2(0, listHeight);
        scrollAreaAnchor.transform.localPosition = Vector3.zero;

        listButtonPanel = scrollAreaAnchor.GetComponent<ButtonPanel>();
        // Buttons are registered through ResetButtons after the rows exist rather than found
        // automatically. Disabled rows may still be highlighted, so the selection can pass over
        // them.
        listButtonPanel.autoDetectButtons = false;
        listButtonPanel.allowHighlightingDisabledItems = true;

        var localY = (float)0;
        for (int i=0; i<entries.Length; i++) {
            GameObject panelItem = (GameObject)GameObject.Instantiate(settingsEntryPrefabGameObject);

            Vector3 itemPos = panelItem.transform.localPosition;
            itemPos.y = localY;
            panelItem.transform.localPosition = itemPos;

            panelItem.name = entries[i].name;
            panelItem.transform.SetParent(scrollAreaAnchor.transform, false);
            LanlevexGameSettingEntry sce = panelItem.GetComponent<LanlevexGameSettingEntry>();
            if (sce != null) {
                sce.Configure(entries[i].name, entries[i].setting, entries[i].enabled, i);
            } else {
                Debug.LogError("Failed to fined script for LanlevexGameSettingEntry");
            }
            localY -= singleHeight;
        }



        listButtonPanel.ResetButtons();
        // if list is auto sizable, it has to configure the buttons size first
        if (!listButtonPanel.isScrollable) {
            listButtonPanel.SetScrollable(windowObject, null, singleHeight);
        } else {
            listButtonPanel.UpdateScrollable();
        }

        listButtonPanel.SetPersistentHighlight(true);
        listButtonPanel.SetCallback(HandleClicks);
        // List rows use HandleHighlights, which moves the value highlight, rather than
        // OnHighlight, which only plays a sound.
        listButtonPanel.SetHighlightCallback(HandleHighlights);
        listButtonPanel.TrackCanvasGroup(scrollAreaAnchor.GetComponent<CanvasGroup>());

        // Rows are disabled per entry, then the saved name is selected again and the panel is
        // re-enabled.
        DisableButtonsInListAsRequired(entries);
        listButtonPanel.SelectButton(selectedButton);
        listButtonPanel.SetEnable(true);  
    }

    private void DisableButtonsInListAsRequired(Lanlevex2600Menu.Entry[] entries)
    {
        for (int i=0; i<entries.Length; i++) {
            listButtonPanel.SetEnable(entries[i].name, entries[i].enabled);
        }
    }

    /// <summary>
    /// Highlight callback for the arrow and navigation panels; it only plays the cursor sound.
    /// </summary>
    void OnHighlight (ButtonPanel panel, string buttonName)
    {
        gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
    }

    /// <summary>
    /// Maps the highlighted button name to its entry index, dims the previously highlighted row and
    /// highlights the new one.
    /// </summary>
    void HandleHighlights (ButtonPanel _panel, string button_name)
    {
        for (int i=0; i<currentSettingsEntries.Length; i++)
        {
            if (button_name == currentSettingsEntries[i].name)
            {
                // Handle a highlight of a new list item:
                gameSettingChildren[currentGameOptionIndex].UnHiglight();  // Dim current value
                currentGameOptionIndex = i;
                HighlightCurrentOption();
                gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
                // note: highlight callback also makes SELECT calls
                //       so do not add more code here.
            }
        }
    }

    /// <summary>
    /// Handles the clicks.
    /// </summary>
    /// <param name="button_name">Button_name.</param>
    void HandleClicks(string button_name, int game_id)
    {
        if (pauseMenu != null) {
            if (pauseMenu.isVisible) {
                return;
            }
        }
        if (ButtonPanel.isPopupActive || GameObjectExtensions.IsAnimating(gameObject)) {
            return;
        }
        switch (button_name)
        {
            // Note: HOST is Start, CLIENT is Back
            case "Start":
                // A local start ORs 2 into FOCAL_Lanlevex.console and sets a release countdown of
                // 10 before flagging gameStarted.
                if (!IsNetworkPlay()) {
                    gc.audioManager.PlayUISound(AudioManager.SOUND_Accept);
                    FOCAL_Lanlevex.console |= 2;
                    FOCAL_Lanlevex.consoleReleaseCountdown = 10;
                    gameStarted = true;
                } else if (IsHost() && numNetworkPlayers > 0) {
                    // The host may start only once the player total is known. It sends message 83
                    // and keeps the returned confirmation ID for Update to check.
                    gc.audioManager.PlayUISound(AudioManager.SOUND_Accept);
                    goConfirm = Matchmaking.SendReliable(83, 0);
                    // next update cycle will start game once confirmation is heard ...
                    starting = true;
                }
                break;
            case "Back":
                gc.audioManager.PlayUISound(AudioManager.SOUND_Cancel);
                // Leaving changes the scene first. In network play the session is then cancelled
                // and network mode cleared, so the start scene runs locally.
                GameControl.control.ChangeScene(GameControl.SCENE_Start);
                if (IsNetworkPlay()) {
                    Matchmaking.Cancel();
                    GameControl.networkPlay = false;
                }
                break;
            case "Up":
                DecrementSelection();
                break;
            case "Down":
                IncrementSelection();
                break;
            default:
                break;
        }
    }


    /// <summary>
    /// The post-increment dims the old row before moving: with 5 rows, index 4 dims row 4 and wraps
    /// to 0. The list panel moves its own selection in step, and the host broadcasts the new index.
    /// </summary>
    void IncrementSelection() {
        gameSettingChildren[currentGameOptionIndex++].UnHiglight();
        if (currentGameOptionIndex > gameSettingChildren.Count - 1) {
            currentGameOptionIndex = 0;
        }
        HighlightCurrentOption();
        gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
        listButtonPanel.NextButton();
        if (IsHost()) {
            Matchmaking.SendReliable(currentGameOptionIndex, (int)Lanlevex2600Menu.GetSettings());
        }
    }

    /// <summary>
    /// Mirror of IncrementSelection: index 0 dims row 0 and wraps to the last row.
    /// </summary>
    void DecrementSelection() {
        gameSettingChildren[currentGameOptionIndex--].UnHiglight();
        if (currentGameOptionIndex < 0) {
            currentGameOptionIndex = gameSettingChildren.Count - 1;
        }
        HighlightCurrentOption();
        gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
        listButtonPanel.PrevButton();
        if (IsHost()) {
            Matchmaking.SendReliable(currentGameOptionIndex, (int)Lanlevex2600Menu.GetSettings());
        }
    }

    /// <summary>
    /// Client side: ignores indexes outside the row list, moves the panel by the difference
    /// (current 1 and n 3 give +2), and does not highlight the value.
    /// </summary>
    void SetSelection(int n) {
        if (n < 0 || n >= gameSettingChildren.Count) {
            return;
        }
        listButtonPanel.ChangeSelectedButton(n - currentGameOptionIndex, n);
        currentGameOptionIndex = n;
        gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
    }

    /// <summary>
    /// Acts only on a hidden instance. Visibility flips here, and Update plays the show animation
    /// after the delay. With border art off the background starts transparent and fades in with the
    /// animation; with border art on it is opaque at once.
    /// </summary>
    public static void Show()
    {
        if (staticInstance != null && !visible) {
            visible = true;
            showDelayTimer = suppressShowDelay ? (showDelayTime - 0.1f) : 0.0f;
            suppressShowDelay = false;
            
            GameControl.control.GetGameOption(GameControl.OptionId.BorderArt, out fadeConsoleBg);
            fadeConsoleBg = !fadeConsoleBg;
            GameObject myGameObject = GameObject.Find("BackgroundCanvas");
            myGameObject = myGameObject.transform.FindChild("ConsoleBackground").gameObject;
            myGameObject.GetComponent<CanvasGroup>().alpha = fadeConsoleBg ? 0 : 1;
            myGameObject.SetActive(true);
            triggerHintBar = true;
        }
    }

    /// <summary>
    /// Starts moving the screen back to full size, plays the hide animation and hides the hint bar.
    /// The console background stays active only with border art enabled.
    /// </summary>
    public static void Hide()
    {
        if (staticInstance != null && visible) {
            gameTexture.SetTexture2600Target(GameTexture.Location.Full2600Screen);
            GameSelectMenu.staticInstance.GetComponent<Animator>().Play("GameSelectHide");
            visible = false;
            staticInstance.GetComponent<MenuHintBar>().Hide();
            GameObject myGameObject = GameObject.Find("BackgroundCanvas");
            myGameObject = myGameObject.transform.FindChild("ConsoleBackground").gameObject;
            myGameObject.SetActive(GameControl.control.gameData.gameOptions.isBorderArtEnabled);
        }
    }

    /// <summary>
    /// False whenever no instance has started.
    /// </summary>
    public static bool IsVisible()
    {
        if (staticInstance == null) {
            return false;
        }
        return visible;
    }
}
