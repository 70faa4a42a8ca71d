/*
 * Runs the game-select screen. Its first Update sets up three ButtonPanels (the shelf of cabinets,
 * the filter radio buttons and the menu buttons) and builds the shelf; each later Update turns the
 * frame's UIAction into a focus change, a selection step, a list-mode toggle, a launch or a
 * submenu. Every selection passes through OnSelect, which remembers the game per category in
 * gameData and in the saved game options. A launch rewrites the recently played list and changes
 * scene. A menu button opens a submenu prefab and turns input off until the submenu calls OnBack.
 * The static fields are shared with other screens.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The cabinet-select screen: a shelf of the owned games of the chosen filter, its list mode, the filter
/// buttons and the buttons that open the submenus. It sets itself up on its first Update.
/// Chosen: the filters are gameFilterModes in that order (arcade, 2600, 5200, recently played; 0 stands
/// for the recently played list), gameData.gameFilterMode indexes them; the recently played list keeps
/// the last 5 games played, the first five games by default.
/// Keys: Left/Right (Up/Down in list mode) move between games or buttons, Up (Left) goes to the filter
/// buttons and Down (Right) to the menu buttons and back, Choose plays the game or presses the button,
/// Tab toggles list mode, a letter or digit jumps to the next game starting with it.
/// </summary>
public class CabinetSelect : MonoBehaviour
{
    /// <summary>
    /// Kept equal to GameControl.selectedGameId; OnSelect and OnGameClick always set both together.
    /// </summary>
    public static int selectedGameId;
    public static MenuHeading menuHeading;
    public static GameObject cabinetContainerObject;
    public static bool isListMode;
    /// <summary>
    /// Applied to the shelf's CanvasGroup every frame outside list mode; Initialize resets it to 1.
    /// </summary>
    public static float cabinetAlphaOverride = 1f;
    public static UIAction heldAction;
    public static UIAction lastHold;
    public static float holdTime;
    public static float repeatTime;

    /// <summary>
    /// Indexed by gameData.gameFilterMode, which Initialize clamps to 0..3; BuildShelf's category
    /// != 0 test is what sends the trailing 0 to the recently played entries instead of a category
    /// query.
    /// </summary>
    public static readonly int[] gameFilterModes = { GameInfo.CAT_Arcade, GameInfo.CAT_VCS, GameInfo.CAT_5200, 0 };
    /// <summary>
    /// OnGameClick cuts the recently played list to this many entries after moving the launched
    /// game to the front.
    /// </summary>
    const int recentlyPlayedLength = 5;
    /// <summary>
    /// Used only when InitializeRecentlyPlayedList gets null; unknown or unowned ids among these
    /// are dropped too, so the default list can hold fewer than five games.
    /// </summary>
    static readonly int[] defaultRecentlyPlayed = { 0, 1, 2, 3, 4 };

    public GameObject cabinetPrefab;

    /// <summary>
    /// Decides which panel CheckDigitalInput steers; Games means the shelf, or the list while list
    /// mode is on.
    /// </summary>
    enum Focus { Games, Filters, Buttons }

    /// <summary>
    /// SetListMode and OnBack swap the hint bar between these and listHintItems, whose directions
    /// are turned by a quarter.
    /// </summary>
    string[] hintItems = {
        "Press ~H to choose a game and press ~E to play",
        "Press ~V to choose a game filter or a menu",
        "Press ~T to list the games"
    };
    string[] listHintItems = {
        "Press ~V to choose a game and press ~E to play",
        "Press ~H to choose a game filter or a menu",
        "Press ~T to go back to the cabinets"
    };

    GameControl gc;
    GameControl.GameData gd;
    ButtonPanel shelfPanel;
    ButtonPanel filterPanel;
    ButtonPanel buttonPanel;
    ButtonPanel listPanel;
    CabinetButtons cabinetButtons;
    GameFilterButtons filterButtons;
    CanvasGroup shelfGroup;
    GameObject listMenuObject;
    Focus focus;
    /// <summary>
    /// Set after the first Update has run Initialize; that Update does nothing else.
    /// </summary>
    bool isReady;
    /// <summary>
    /// Cleared while a submenu is open and once a game launches; Update's input handling, OnGUI,
    /// OnGameClick and OnButtonClick all do nothing while it is false.
    /// </summary>
    bool isActive;
    /// <summary>
    /// Set by OnBack so that the next Update reads no input.
    /// </summary>
    bool skipFrame;

    /// <summary>
    /// BuildShelf names each cabinet after entry.id with its colons removed, and FindEntry maps a
    /// button name back to its entry the same way.
    /// </summary>
    static ListMenu.ListMenuEntry NewEntry(GameInfo.Game game)
    {
        string name = GameInfo.GetQualifiedGameName(game);
        return new ListMenu.ListMenuEntry(game.gameId, name, name, game.category);
    }

    /// <summary>
    /// Ids of unknown or not owned games are left out.
    /// </summary>
    public static void InitializeRecentlyPlayedList(int[] ids)
    {
        // The ids keep their order, and BuildShelf does not sort the recently played filter, so
        // the first id becomes the first cabinet; an empty array gives an empty shelf.
        List<ListMenu.ListMenuEntry> entries = new List<ListMenu.ListMenuEntry>();
        foreach (int id in ids ?? defaultRecentlyPlayed)
        {
            if (GameInfo.GetGameByID(id) != null && DLC.HasPurchasedDLC(id))
                entries.Add(NewEntry(GameInfo.GetGameByID(id)));
        }
        GameControl.control.gameData.recentlyPlayedEntries = entries.ToArray();
    }

    /// <summary>
    /// Runs from the first Update. It needs objects named MenuHeading, Cabinets, CabinetButtons and
    /// GameFilterButtons, since it calls GetComponent on each lookup without a check.
    /// </summary>
    void Initialize()
    {
        gc = GameControl.control;
        gd = gc.gameData;
        menuHeading = GameObject.Find("MenuHeading").GetComponent<MenuHeading>();
        isListMode = false;
        cabinetAlphaOverride = 1f;

        cabinetContainerObject = transform.FindChild("Cabinets").gameObject;
        shelfGroup = cabinetContainerObject.GetComponent<CanvasGroup>();
        shelfPanel = cabinetContainerObject.GetComponent<ButtonPanel>();
        shelfPanel.autoDetectButtons = false;
        shelfPanel.SetCallback(OnGameClick);
        shelfPanel.SetHighlightCallback(OnHighlight);

        cabinetButtons = transform.FindChild("CabinetButtons").GetComponent<CabinetButtons>();
        buttonPanel = cabinetButtons.GetComponent<ButtonPanel>();
        buttonPanel.autoDetectButtons = false;
        // The menu buttons show a highlight only while they hold focus; SetFocus turns it on and
        // off.
        buttonPanel.SetPersistentHighlight(false);
        buttonPanel.SetCallback(OnButtonClick);
        buttonPanel.ResetButtons();
        cabinetButtons.Show();

        // The filter buttons are radio buttons in the order of gameFilterModes.
        filterButtons = transform.FindChild("GameFilterButtons").GetComponent<GameFilterButtons>();
        filterPanel = filterButtons.GetComponent<ButtonPanel>();
        filterPanel.autoDetectButtons = false;
        filterPanel.SetAsRadioButtons(true);
        filterPanel.SetCallback(OnFilterClick);
        // Guards a saved index outside the array: 7 becomes 3 (recently played) and -1 becomes 0
        // (arcade).
        gd.gameFilterMode = Mathf.Clamp(gd.gameFilterMode, 0, gameFilterModes.Length - 1);
        filterPanel.DefineNavigation(null, gd.gameFilterMode);
        filterPanel.ResetButtons();
        filterPanel.Show();

        // Comes after buttonPanel is set up, because BuildShelf ends in OnSelect, which enables
        // Gallery and Leaderboards for the chosen game.
        BuildShelf();
        gd.menuHintBar.SetHintBar(hintItems, false);
        isActive = true;
    }

    void Update()
    {
        if (!isReady)
        {
            // The Update that initializes returns at once, so input is read from the next frame
            // on.
            Initialize();
            isReady = true;
            return;
        }

        // In list mode the shelf stays live but invisible; OnSelect keeps its selection in step
        // with the list.
        shelfGroup.alpha = isListMode ? 0f : cabinetAlphaOverride;

        // The Back that closed a submenu is still this frame's action.
        if (skipFrame)
        {
            skipFrame = false;
            return;
        }
        // A popup answered this frame has already cleared isPopupActive; it is gone once hidden.
        if (isActive && ButtonPanel.popupDialog == null)
            CheckDigitalInput();
    }

    void OnGUI()
    {
        Event e = Event.current;
        if (!isActive || focus != Focus.Games || ButtonPanel.popupDialog != null || e.type != EventType.KeyDown || gd.currentListMenuEntries.Length == 0)
            return;
        // Unity gives KeyCode.A..Z the lowercase ASCII codes 97..122 and Alpha0..9 the codes
        // 48..57, so the cast below yields the typed character, e.g. KeyCode.M gives 'm'.
        if ((e.keyCode >= KeyCode.A && e.keyCode <= KeyCode.Z) || (e.keyCode >= KeyCode.Alpha0 && e.keyCode <= KeyCode.Alpha9))
        {
            ButtonPanel games = isListMode ? listPanel : shelfPanel;
            games.SelectNextButtonStartingWith((char)e.keyCode);
            OnSelect(games.GetSelectedButtonName());
        }
    }

    /// <summary>
    /// Maps both layouts onto the same four roles: on the horizontal shelf Left/Right step through
    /// games and Up/Down leave for the filters or buttons, and in the vertical list the axes swap,
    /// e.g. Right in list mode moves focus to the menu buttons.
    /// </summary>
    void CheckDigitalInput()
    {
        UIAction action = UIControl.GetAction();
        UIAction prev = isListMode ? UIAction.Up : UIAction.Left;
        UIAction next = isListMode ? UIAction.Down : UIAction.Right;
        UIAction toFilters = isListMode ? UIAction.Left : UIAction.Up;
        UIAction toButtons = isListMode ? UIAction.Right : UIAction.Down;

        if (focus == Focus.Games)
        {
            ButtonPanel games = isListMode ? listPanel : shelfPanel;
            // Stepping on an empty shelf is ignored, and the cursor sound plays before the move.
            if ((action == prev || action == next) && gd.currentListMenuEntries.Length > 0)
            {
                gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
                if (action == prev)
                    games.PrevButton();
                else
                    games.NextButton();
                OnSelect(games.GetSelectedButtonName());
            }
            else if (action == toFilters)
                SetFocus(Focus.Filters);
            else if (action == toButtons)
                SetFocus(Focus.Buttons);
            else if (action == UIAction.Choose)
                OnGameClick(games.GetSelectedButtonName(), 0);
            else if (action == UIAction.Tab || (action == UIAction.Back && isListMode))
                SetListMode(!isListMode);
        }
        else
        {
            ButtonPanel panel = (focus == Focus.Buttons) ? buttonPanel : filterPanel;
            // The games row lies between the filters and the buttons, so the direction that points
            // past the games from either row returns focus to the games; Back always returns.
            if (action == UIAction.Back || action == ((focus == Focus.Buttons) ? toFilters : toButtons))
                SetFocus(Focus.Games);
            else if (action == prev || action == next)
            {
                gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
                // Moving a radio button presses it, which switches the filter.
                if (action == prev)
                    panel.PrevButton(false);
                else
                    panel.NextButton(false);
            }
            else if (action == UIAction.Choose)
            {
                if (focus == Focus.Buttons)
                    OnButtonClick(buttonPanel.GetSelectedButtonName(), 0);
                else
                    SetFocus(Focus.Games);
            }
        }
    }

    void SetFocus(Focus focus)
    {
        // Only buttonPanel's highlight changes here; the filter panel keeps its radio selection.
        this.focus = focus;
        buttonPanel.SetPersistentHighlight(focus == Focus.Buttons);
        buttonPanel.SelectButton(focus == Focus.Buttons ? string.Empty : null);
    }

    void SetListMode(bool enable)
    {
        // The old list is destroyed first, so OnFilterClick's SetListMode(true) rebuilds the list
        // from the new entries.
        if (listMenuObject != null)
            Destroy(listMenuObject);
        isListMode = enable;
        if (enable)
        {
            // The list gets the same currentListMenuEntries as the shelf and the same OnGameClick
            // callback.
            listMenuObject = gd.listMenu.Create(gd.currentListMenuEntries, OnGameClick);
            listMenuObject.transform.SetParent(gd.overlayCanvas.transform, false);
            // This lookup follows the list prefab's hierarchy; renaming any object on the path
            // breaks list mode.
            listPanel = listMenuObject.transform.FindChild("Frame/Menu Frame_ignore/Window/ScrollPane").GetComponent<ButtonPanel>();
            listPanel.autoDetectButtons = false;
            listPanel.SetHighlightCallback(OnHighlight);
            // Opens the list on the shelf's selected game by passing the shelf's button name.
            listPanel.SelectButton(shelfPanel.GetSelectedButtonName());
        }
        gd.menuHintBar.SetHintBar(enable ? listHintItems : hintItems, false);
    }

    /// <summary>
    /// Fills the shelf (and gameData.currentListMenuEntries) with the owned games of the current filter,
    /// sorted by name, and selects the game last chosen on it.
    /// </summary>
    void BuildShelf()
    {
        // Category 0 keeps the recently played entries in play order and has no remembered game
        // (-1). Other categories list the owned games sorted by display text and remember the
        // arcade or 2600 game, or else the 5200 game.
        int category = gameFilterModes[gd.gameFilterMode];
        ListMenu.ListMenuEntry[] entries = gd.recentlyPlayedEntries;
        int lastSelected = -1;
        if (category != 0)
        {
            List<ListMenu.ListMenuEntry> list = new List<ListMenu.ListMenuEntry>();
            foreach (GameInfo.Game game in DLC.ConstructPurchasedGamesList(GameInfo.GetGamesByCategory(category), category))
                list.Add(NewEntry(game));
            entries = list.OrderBy(x => x.text).ToArray();
            lastSelected = (category == GameInfo.CAT_Arcade) ? gd.selectedArcadeGame : (category == GameInfo.CAT_VCS) ? gd.selectedConsoleGame : gd.selectedLanlevex5200Game;
        }
        gd.currentListMenuEntries = entries;

        // Detached first, because destroyed objects stay children until the end of the frame.
        List<Transform> oldCabinets = new List<Transform>();
        foreach (Transform child in cabinetContainerObject.transform)
            oldCabinets.Add(child);
        foreach (Transform child in oldCabinets)
        {
            child.SetParent(null);
            Destroy(child.gameObject);
        }

        string selected = null;
        for (int i = 0; i < entries.Length; i++)
        {
            GameObject cabinet = Instantiate(cabinetPrefab);
            // Colons are stripped here exactly as FindEntry strips them, so the names match.
            cabinet.name = entries[i].id.Replace(":", string.Empty);
            cabinet.transform.SetParent(cabinetContainerObject.transform, false);
            // ButtonPanel orders its buttons by descending y.
            cabinet.transform.localPosition = new Vector3(i, -i, 0);
            cabinet.transform.FindChild("Text_ignore").GetComponent<Text>().text = entries[i].text;
            // The first cabinet wins unless a later entry is the remembered game. With
            // lastSelected -1 the first, most recent, game is chosen; with no entries selected
            // stays null and OnSelect clears the heading.
            if (selected == null || entries[i].gameId == lastSelected)
                selected = cabinet.name;
        }
        shelfPanel.ResetButtons();
        shelfPanel.SelectButton(selected);
        OnSelect(selected);
    }

    ListMenu.ListMenuEntry FindEntry(string buttonName)
    {
        foreach (ListMenu.ListMenuEntry entry in gd.currentListMenuEntries)
        {
            if (entry.id.Replace(":", string.Empty) == buttonName)
                return entry;
        }
        return null;
    }

    /// <summary>
    /// Makes the game of a shelf or list button the selected one and remembers it for its shelf.
    /// </summary>
    void OnSelect(string buttonName)
    {
        // Every selection sets GameControl's save countdown back to 5.
        GameControl.saveCountdown = 5f;
        // In list mode the shelf follows the list, so leaving the list or returning from a submenu
        // keeps the game.
        if (isListMode)
            shelfPanel.SelectButton(buttonName);
        ListMenu.ListMenuEntry entry = FindEntry(buttonName);
        if (entry == null)
        {
            menuHeading.SetText(string.Empty);
            return;
        }
        int id = entry.gameId;
        selectedGameId = GameControl.selectedGameId = id;
        menuHeading.SetText(GameInfo.GetQualifiedGameName(id));
        buttonPanel.SetEnable("Gallery", GalleryMenu.GameHasGalleryAssets(id));
        buttonPanel.SetEnable("Leaderboards", gc.HasLeaderboard(id));
        // The category picks which remembered game and which saved option is updated; a game that
        // is neither 5200 nor arcade counts as a 2600 game.
        if (GameInfo.IsGameCategory(id, GameInfo.CAT_5200))
        {
            gd.selectedLanlevex5200Game = id;
            gc.SetGameOption(GameControl.OptionId.LastSelected5200ConsoleGame, id);
        }
        else if (GameInfo.IsGameCategory(id, GameInfo.CAT_Arcade))
        {
            gd.selectedArcadeGame = id;
            gc.SetGameOption(GameControl.OptionId.LastSelectedArcadeGame, id);
        }
        else
        {
            gd.selectedConsoleGame = id;
            gc.SetGameOption(GameControl.OptionId.LastSelectedConsoleGame, id);
        }
    }

    void OnHighlight(ButtonPanel panel, string buttonName)
    {
        OnSelect(buttonName);
    }

    void OnFilterClick(string buttonName, int index)
    {
        // The radio button's index is the filter index, because the buttons follow the order of
        // gameFilterModes.
        gd.gameFilterMode = index;
        gc.SetGameOption(GameControl.OptionId.LastMenuFilterMode, index);
        BuildShelf();
        if (isListMode)
            SetListMode(true);
    }

    /// <summary>
    /// Launches the game as GameControl.EnterNetworkGame does for network play.
    /// </summary>
    void OnGameClick(string buttonName, int id)
    {
        // Also the list's click callback; the id argument is ignored and the game is found by the
        // button name.
        ListMenu.ListMenuEntry entry = FindEntry(buttonName);
        if (!isActive || entry == null)
            return;
        // Cleared before anything else, so a second Choose or click before the scene changes
        // cannot launch again.
        isActive = false;
        GameInfo.Game game = GameInfo.GetGameByID(entry.gameId);
        selectedGameId = GameControl.selectedGameId = game.gameId;
        GameControl.selectedGameName = game.itemName;
        ButtonMappingManager.SetGameID(game.gameId);
        GameControl.networkPlay = false;

        // The launched game moves to the front. E.g. [3,1,4,0,2] after playing 4 becomes
        // [4,3,1,0,2]; playing a new game 9 gives [9,3,1,4,0].
        List<ListMenu.ListMenuEntry> recent = new List<ListMenu.ListMenuEntry>(gd.recentlyPlayedEntries);
        recent.RemoveAll(x => x.gameId == game.gameId);
        recent.Insert(0, NewEntry(game));
        gd.recentlyPlayedEntries = recent.Take(recentlyPlayedLength).ToArray();
        gc.SaveRecentlyPlayedList();
        gc.SaveSettings();

        gc.audioManager.PlayUISound(AudioManager.SOUND_Accept);
        gc.audioManager.FadeUIMusic();
        gc.ChangeScene(GameControl.SCENE_Game);
    }

    GameObject OpenMenu(string path)
    {
        // Parented to the overlay canvas with worldPositionStays false, so the prefab keeps its
        // own layout.
        GameObject menu = Instantiate(Resources.Load(path)) as GameObject;
        menu.transform.SetParent(gd.overlayCanvas.transform, false);
        return menu;
    }

    /// <summary>
    /// Opens a submenu; each one calls OnBack with its name when it closes.
    /// </summary>
    void OnButtonClick(string buttonName, int id)
    {
        if (!isActive)
            return;
        switch (buttonName)
        {
            case "Options":
                gd.mainOptions = OpenMenu("Prefabs/Menus/MainOptionsMenu").GetComponent<MainOptionsMenu>();
                menuHeading.SetText(FOCAL_Lanlevex.Loc("OPTIONS:", GameInfo.GetGameByID(selectedGameId).itemName));
                break;
            case "Credits":
                OpenMenu("Prefabs/Menus/CreditsMenu");
                break;
            case "Gallery":
                OpenMenu("Prefabs/Menus/GalleryMenu");
                break;
            case "Leaderboards":
                OpenMenu("Prefabs/Menus/LeaderboardsMenu");
                break;
            case "Multiplayer":
                // While hosting, the host menu opens directly, offering to cancel.
                if (gc.IsHosting())
                {
                    OpenMenu("Prefabs/Menus/HostMenu");
                    menuHeading.SetText(FOCAL_Lanlevex.Loc("HOSTING OPTIONS"));
                }
                else
                {
                    OpenMenu("Prefabs/Menus/JoinMenu");
                    menuHeading.SetText(FOCAL_Lanlevex.Loc("join_game"));
                }
                break;
            default:
                // Unknown names return before the sound and the disabling below, so the screen
                // stays active.
                return;
        }
        gc.audioManager.PlayUISound(AudioManager.SOUND_Accept);
        // Input stays off until the submenu calls OnBack.
        isActive = false;
        cabinetButtons.SetEnable(false);
        cabinetButtons.Hide();
        filterButtons.SetEnable(false);
        filterPanel.Hide();
    }

    public void OnBack(string from)
    {
        // Turns back on what OnButtonClick turned off, and selects the shelf game again to restore
        // the heading the submenu replaced and the Gallery and Leaderboards states.
        isActive = true;
        skipFrame = true;
        cabinetButtons.SetEnable(true);
        cabinetButtons.Show();
        filterButtons.SetEnable(true);
        filterPanel.Show();
        gd.menuHintBar.SetHintBar(isListMode ? listHintItems : hintItems, false);
        OnSelect(shelfPanel.GetSelectedButtonName());
    }
}
