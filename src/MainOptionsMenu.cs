/*
 * Runs the options menu: a ButtonPanel list whose buttons open the controls, settings, display and
 * audio submenus on the overlay canvas, or return to cabinet select. Update first waits for any
 * hide animation to end and initializes on its first frame. It runs the cabinet fade and reads
 * digital input only once the panel is ready and no animation or fade is running. Opening a
 * submenu hides this menu but keeps it alive, and OnBack, when called, shows it again and fades
 * the cabinet back in. Back instead destroys the menu once its hide animation ends.
 */
using UnityEngine;

public class MainOptionsMenu : MonoBehaviour 
{
    const float fadeTime = 0.2f;

    public GameObject controlsMenuPrefab;
    public GameObject settingsMenuPrefab;
    public GameObject lanlevexMenuPrefab;
    public GameObject audioMenuPrefab;
    public GameObject displayMenuPrefab;

    string[] hintItems = new string[2]
    {
        "Select an item by pressing ~V followed by ~E",
        "Press ~B to go back",
    };

    GameControl gc;
    GameControl.GameData gd;
    ButtonPanel buttonPanel;

    /// <summary>
    /// Starts at fadeTime, so the cabinet alpha override begins at 1.
    /// </summary>
    float fadeTimer = fadeTime;
    float fadeDirection;

    bool isReturningToMainMenu;
    bool isFading;
    bool isReady;
    bool isActive;
    bool isLeaving;

    /// <summary>
    /// Seconds left to wait for the controller configuration overlay to appear; zero means no check
    /// is pending.
    /// </summary>
    float warn_if_no_overlay;

    void Initialize()
    {
        gc = GameControl.control;
        gd = gc.gameData;

        GameObject panel = transform.FindChild("Frame/Menu Frame").gameObject;
        buttonPanel = panel.GetComponent<ButtonPanel>();
        buttonPanel.SetCallback(OnButtonClick);
        buttonPanel.SetHighlightCallback(OnHighlight);

        gd.menuHintBar.SetHintBar(hintItems, false);
        Show();
    }

    void Update()
    {
        // Check if we're done the background animation.
        if (isLeaving)
        {
            // While leaving, nothing else runs. When OptionsMenuHide ends, Back destroys the menu,
            // while a submenu leaves it hidden and inactive until OnBack. Because of this early
            // return, a cabinet fade requested alongside Hide only starts after the hide animation
            // finishes.
            Animator animator = gameObject.GetComponent<Animator>();
            if (animator != null)
            {
                AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);
                if (stateInfo.IsName("OptionsMenuHide") && stateInfo.normalizedTime >= 1.0f)
                {
                    if (isReturningToMainMenu)
                        Destroy(gameObject);
                    else
                    {
                        isLeaving = false;
                        isActive = false;
                    }
                }
            }
            return;
        }

        if (!isReady)
        {
            // Initialization runs on the first Update rather than in Awake, and ends by calling
            // Show.
            Initialize();
            isReady = true;
            return;
        }

        // wait until button panel is ready as well
        if (!buttonPanel.isReady)
            return;

        if (isFading)
        {
            // Drives cabinetAlphaOverride from 1 to 0 when a submenu opens and back up after
            // OnBack, clamped at both ends; with the 0.2 s fade, 0.1 s in gives 0.5.
            fadeTimer += Time.deltaTime * fadeDirection;
            if (fadeTimer <= 0.0f)
            {
                fadeTimer = 0.0f;
                isFading = false;
            }
            if (fadeTimer >= fadeTime)
            {
                fadeTimer = fadeTime;
                isFading = false;
            }
            CabinetSelect.cabinetAlphaOverride = fadeTimer / fadeTime;
        }

        // don't process input until the panel has finished animating
        // also wait for the menu to gray out to activate submenus
        if (gameObject.IsAnimating() || isFading)
            return;

        // After a controller configuration request, counts down one second of active frames; if
        // FOCAL_SteamOverlayActive never reports nonzero, a popup explains the menu's purpose,
        // once.
        if (warn_if_no_overlay > 0.0f)
        {
            if (FOCAL_Lanlevex.FOCAL_SteamOverlayActive() != 0)
            {
                warn_if_no_overlay = 0.0f;
            }
            else
            {
                warn_if_no_overlay -= Time.deltaTime;
                if (warn_if_no_overlay <= 0.0f)
                {
                    string msg = "This menu is intended to configure controllers other than the Steam Controller. Configure your Steam Controller in the Steam Client, under Manage Game.";
                    Util.Popup(null, msg, "OK_caps", null, false);
                }
            }
        }

        if (isActive)
            CheckDigitalInput();
    }

    void OnHighlight(ButtonPanel panel, string buttonName)
    {
        // The cursor sound plays only while active, so highlight changes during hiding stay
        // silent.
        if (isActive)
            gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
    }

    void OnButtonClick(string buttonName, int id)
    {
        // ignore clicks while animating or grayed out
        if (ButtonPanel.isPopupActive || gameObject.IsAnimating() || isLeaving)
            return;

        // Enter from input stands for whichever button is currently selected.
        if (buttonName == "Enter")
            buttonName = buttonPanel.GetSelectedButtonName();

        switch (buttonName)
        {
            // open a submenu
            case "Controls":
        
                gc.audioManager.PlayUISound(AudioManager.SOUND_Accept);

            
                // Hiding first sets isLeaving, which makes further clicks here return early while
                // the submenu takes over.
                Hide();
                fadeDirection = -1;
                isFading = true;
                CabinetSelect.menuHeading.SetText(FOCAL_Lanlevex.Loc("CONTROLS:", GameInfo.GetQualifiedGameName(CabinetSelect.selectedGameId)));
                GameObject controlsMenu = Instantiate(controlsMenuPrefab);
                controlsMenu.transform.SetParent(gd.overlayCanvas.transform, false);
                ControlsMenu.SetGame(GameControl.selectedGameId);
                break;

            // select a game and open a submenu
            case "Settings":

                gc.audioManager.PlayUISound(AudioManager.SOUND_Accept);

                Hide();
                // One category opens the settings menu bound to the selected game; every other
                // category opens the other prefab, with a heading set only for the two categories
                // checked. Unlike the other submenus, no cabinet fade is started here.
                if (GameInfo.IsGameCategory(CabinetSelect.selectedGameId, GameInfo.Category.A8))
                {
                    CabinetSelect.menuHeading.SetText(FOCAL_Lanlevex.Loc("OPTIONS:", GetGameName(CabinetSelect.selectedGameId)));
                    GameObject settingMenu;

                    settingMenu = Instantiate(settingsMenuPrefab);
                    SettingsMenu settingsMenu = settingMenu.GetComponent<SettingsMenu>();
                    settingMenu.transform.SetParent(gd.overlayCanvas.transform, false);
                    settingsMenu.SetGame(CabinetSelect.selectedGameId);
                }
                else
                {
                    if (GameInfo.IsGameCategory(CabinetSelect.selectedGameId, GameInfo.Category.A2600))
                        CabinetSelect.menuHeading.SetText(FOCAL_Lanlevex.Loc("LANLEVEX 2600 OPTIONS:", GetGameName(CabinetSelect.selectedGameId)));
                    else if (GameInfo.IsGameCategory(CabinetSelect.selectedGameId, GameInfo.Category.A5200))
                        CabinetSelect.menuHeading.SetText(FOCAL_Lanlevex.Loc("LANLEVEX 5200 OPTIONS:", GetGameName(CabinetSelect.selectedGameId)));

                    GameObject settingMenu = Instantiate(lanlevexMenuPrefab);
                    settingMenu.transform.SetParent(gd.overlayCanvas.transform, false);
                }
                break;

            case "Display":
                gc.audioManager.PlayUISound(AudioManager.SOUND_Accept);
                Hide();

                CabinetSelect.menuHeading.SetText(FOCAL_Lanlevex.Loc("DISPLAY OPTIONS"));

                fadeDirection = -1;
                isFading = true;
                GameObject displayMenu = Instantiate(displayMenuPrefab);
                displayMenu.transform.SetParent(gd.overlayCanvas.transform, false);
                break;

            case "Audio":
                gc.audioManager.PlayUISound(AudioManager.SOUND_Accept);
                Hide();

                CabinetSelect.menuHeading.SetText(FOCAL_Lanlevex.Loc("AUDIO OPTIONS"));

                fadeDirection = -1;
                isFading = true;
                GameObject audioMenu = Instantiate(audioMenuPrefab);
                audioMenu.transform.SetParent(gd.overlayCanvas.transform, false);
                break;

            case "Back":
                gc.audioManager.PlayUISound(AudioManager.SOUND_Cancel);
                // This flag makes the finished hide animation destroy the menu instead of leaving
                // it hidden.
                isReturningToMainMenu = true;
                Hide();
                gd.cabinetSelect.OnBack("Options");
                break;
        }
    }

    void CheckDigitalInput()
    {
        // this menu should not process input if a popup is showing
        if (ButtonPanel.isPopupActive)
            return;

        UIAction action = UIControl.GetAction();
        switch (action)
        {
            case UIAction.Back:
                OnButtonClick("Back", 0);
                break;
            case UIAction.Up:
                gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
                buttonPanel.PrevButton(false);
                break;
            case UIAction.Down:
                gc.audioManager.PlayUISound(AudioManager.SOUND_Cursor);
                buttonPanel.NextButton(false);
                break;
            case UIAction.Choose:
                // When Choose comes from a controller source (0 or more) while Controls is
                // selected, the controller configuration is requested instead of opening the
                // Controls menu. A positive result starts the one-second overlay wait.
                int steam_controller = FOCAL_Lanlevex.GetMenuButtonSource(0x0020); // Choose (Enter) in UIControl.InputMappings
                string sel = buttonPanel.GetSelectedButtonName();
                if (sel == "Controls" && steam_controller >= 0)
                {
                    
                    FOCAL_Lanlevex.suspendSteamControlsUntilOverlay = true;
                    if (FOCAL_Lanlevex.FOCAL_SteamShowControllerConfig(steam_controller, FOCAL_Lanlevex.GetSteamActionSet(GameControl.selectedGameId)) > 0)
                        warn_if_no_overlay = 1.0f;
                }
                else
                {
                    OnButtonClick("Enter", 0);
                }
                break;
        }
    }

    string GetGameName(int id)
    {
        // Linear search over GameInfo.games; an empty string is returned when no game has the id.
        foreach(GameInfo.Game game in GameInfo.games) 
        {
            if (game.gameId == id)
                return game.itemName;
        }

        return string.Empty;
    }

    // enables a tween animation that will show the menu
    public void Show()
    {
        isActive = true;
        buttonPanel.SetEnable(true);
        GetComponent<Animator>().Play("OptionsMenuShow");
    }

    // enables a tween animation that will hide the menu
    public void Hide()
    {
        // isLeaving makes Update wait for the hide animation and OnButtonClick ignore clicks, and
        // the panel stops taking input.
        isLeaving = true;
        isActive = false;
        buttonPanel.SetEnable(false);
        GetComponent<Animator>().Play("OptionsMenuHide");
    }

    // called when a submenu returns to here
    public void OnBack()
    {
        // Restores this menu's heading and hint bar, clears the return flag so a later hide keeps
        // the object, and fades the cabinet back to full before showing.
        CabinetSelect.menuHeading.SetText(FOCAL_Lanlevex.Loc("OPTIONS:", GetGameName(CabinetSelect.selectedGameId)));
        gd.menuHintBar.SetHintBar(hintItems, false);
        isReturningToMainMenu = false;
        fadeDirection = 1;
        isFading = true;
        Show();
    }
}
