using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game scene and the prefabs it loads: the option menu, the 2600 console panel, the bezels and
/// the 5200 keypads. Choice: the pause menu's panels hold Resume and Quit, the arcade and board
/// panels also Reset (the plain resume panel is the network one, where a local reset would part the
/// two machines); the start panels hold the starts their game offers and Quit.
/// </summary>
public static partial class Views
{
    public static void GameScene()
    {
        new GameObject("Main Camera").AddComponent<Camera>();
        GameObject quad = new GameObject("GameQuad");
        quad.AddComponent<MeshFilter>().mesh = new Mesh { vertices = new Vector3[4] };
        quad.AddComponent<MeshRenderer>().material = new Material();
        quad.AddComponent<FOCAL_Lanlevex>();
        quad.AddComponent<GameTexture>();
        ViewParts.Node("ConsoleBackground", ViewParts.Node("BackgroundCanvas", null)).AddComponent<CanvasGroup>();

        GameObject canvas = ViewParts.Node("OverlayCanvas", null);
        ViewParts.Node("GameBezel", canvas).AddComponent<GameBezel>();
        GameObject menu = ViewParts.Node("PauseMenu", canvas);
        menu.AddComponent<Animator>().Play("PauseMenuIdle");
        menu.AddComponent<PauseMenu>();
        menu.AddComponent<PauseMenuAnimationEvents>();
        Panel(menu, "Start1P_Panel", "Start1P", "Quit");
        Panel(menu, "Start2P_Panel", "Start1P", "Start2P", "Quit");
        Panel(menu, "Resume_Panel", "Resume", "Quit");
        Panel(menu, "ArcadeResume_Panel", "Resume", "Reset", "Quit");
        Panel(menu, "BoardResume_Panel", "Board", "Resume", "Reset", "Quit");
        Panel(menu, "FireTruck_Panel", "Start1P", "StartRear", "Start2P", "Quit");
        ViewParts.Node("FaderPanel", canvas).AddComponent<CanvasGroup>();
    }

    /// <summary>
    /// A ButtonPanel named name under parent, with a button for each name, top to bottom.
    /// </summary>
    static GameObject Panel(GameObject parent, string name, params string[] buttons)
    {
        GameObject panel = ViewParts.Node(name, parent);
        panel.AddComponent<ButtonPanel>();
        for (int i = 0; i < buttons.Length; i++)
            ViewParts.Button(buttons[i], panel, buttons[i], -40 * i);
        return panel;
    }

    /// <summary>
    /// A button that SetToggleButton drives: its look comes from the toggle state and the highlight.
    /// </summary>
    static void Toggle(GameObject panel, string name, string text, float y)
    {
        GameObject button = ViewParts.Button(name, panel, text, y);
        ViewParts.Node("normal_highlight", button);
        ViewParts.Node("pressed_highlight", button);
    }

    /// <summary>
    /// The 2600/5200 option menu, named "GameSelect" after its states GameSelectOn/Show/Hide/Idle.
    /// </summary>
    public static GameObject GameSelectMenuView()
    {
        GameObject menu = ViewParts.Node("GameSelect", null);
        menu.AddComponent<Animator>();
        HintBar(menu);
        GameSelectMenu select = menu.AddComponent<GameSelectMenu>();
        select.menuHeading = ViewParts.Label("MenuHeading", menu, "").gameObject.AddComponent<MenuHeading>();
        // The arrows of the list, without text.
        select.listViewPanel = ViewParts.Node("ListViewPanel", menu);
        select.listViewPanel.AddComponent<ButtonPanel>();
        ViewParts.Button("Up", select.listViewPanel, null, 40);
        ViewParts.Button("None", select.listViewPanel, null, 0);
        ViewParts.Button("Down", select.listViewPanel, null, -40);
        select.windowObject = ViewParts.Node("Window", menu, 600, 400);
        select.scrollAreaAnchor = ViewParts.Node("ScrollPane", select.windowObject);
        select.scrollAreaAnchor.AddComponent<ButtonPanel>();
        select.scrollAreaAnchor.AddComponent<CanvasGroup>();
        select.navigationPanel = Panel(menu, "Navigation", "Up", "Down", "Start", "Back").GetComponent<ButtonPanel>();

        GameObject row = ViewParts.Node("LanlevexGameSettingEntry", null, 600, 40);
        LanlevexGameSettingEntry entry = row.AddComponent<LanlevexGameSettingEntry>();
        entry.headingText = ViewParts.Label("Heading_ignore", row, "");
        entry.settingText = ViewParts.Label("Setting_normal", row, "");
        entry.settingTextHiglighted = ViewParts.Label("Setting_highlight", row, "");
        entry.settingTextDisabled = ViewParts.Label("Setting_disabled", row, "");
        entry.leftArrow = ViewParts.Node("ArrowLeft_ignore", row);
        entry.rightArrow = ViewParts.Node("ArrowRight_ignore", row);
        select.settingsEntryPrefabGameObject = row;
        return menu;
    }

    /// <summary>
    /// The 2600 console panel: the switches (the four that are switches are toggles), the status
    /// line and the cartridge name.
    /// </summary>
    public static GameObject LanlevexConsole()
    {
        GameObject console = ViewParts.Node("LanlevexConsole", null);
        console.AddComponent<Animator>();
        console.AddComponent<ConsoleMenu>();
        GameObject panel = Panel(console, "Panel");
        Toggle(panel, "Power", "Power", 0);
        Toggle(panel, "TVType", "TV Type", -40);
        Toggle(panel, "LeftDifficulty", "Left Difficulty", -80);
        Toggle(panel, "RightDifficulty", "Right Difficulty", -120);
        ViewParts.Button("GameSelect", panel, "Game Select", -160);
        ViewParts.Button("GameReset", panel, "Game Reset", -200);
        ViewParts.Label("GameNameText", console, "");
        ViewParts.Label("StatusText", console, "");
        ViewParts.Node("TextOverlay", console);
        return console;
    }

    /// <summary>
    /// A bezel: its start buttons, lit by GameBezel from the emulator's start lamps.
    /// </summary>
    public static GameObject Bezel()
    {
        GameObject bezel = ViewParts.Node("Bezel", null);
        bezel.AddComponent<ButtonPanel>();
        Toggle(bezel, "1PStart", "1P Start", 0);
        Toggle(bezel, "2PStart", "2P Start", -40);
        Toggle(bezel, "RearStart", "Rear Start", -80);
        return bezel;
    }

    /// <summary>
    /// A 5200 keypad: START and the twelve keys (slot 0 of mButtonIndex is START, the rest are the
    /// keys), each with its highlight, images and labels; off screen in its Idle state.
    /// </summary>
    public static GameObject Keypad(string name, int player, string intro, string outro)
    {
        GameObject keypad = ViewParts.Node(name, null);
        keypad.AddComponent<Animator>().Play(name + "Idle");
        Lanlevex5200KeyPadUI ui = keypad.AddComponent<Lanlevex5200KeyPadUI>();
        KeypadAnimatorController controller = keypad.AddComponent<KeypadAnimatorController>();
        controller.intro = intro;
        controller.outro = outro;
        ui.playerID = player;
        ui.mPlayerLabel = ViewParts.Label("Player", keypad, "P" + (player + 1));
        ui.mButtonIndex = new GameObject[13];
        ui.mKeypadButton = new Lanlevex5200KeypadButton[12];
        for (int i = 0; i < 13; i++)
        {
            GameObject key = ViewParts.Node(i == 0 ? "Start" : "Key" + i, keypad, 60, 40);
            key.transform.localPosition = new Vector3(0, -40 * i, 0);
            Lanlevex5200KeypadButton button = key.AddComponent<Lanlevex5200KeypadButton>();
            key.AddComponent<KeypadKeyClick>();
            button.mBackgroundHighlight = ViewParts.Node("highlight", key);
            button.mBackgroundTexture = ViewParts.Node("Background", key);
            button.mBackgroundTexture.AddComponent<Image>();
            button.mGamepadAssignedButtonTexture = ViewParts.Node("Glyph", key);
            button.mGamepadAssignedButtonTexture.AddComponent<Image>();
            button.mButtonLabel = ViewParts.Label("Label", key, "");
            button.mPrimaryLabel = ViewParts.Label("Primary", key, "");
            button.mSecondaryLabel = ViewParts.Label("Secondary", key, "");
            button.mKeyIDText = ViewParts.Label("Key", key, "");
            ui.mButtonIndex[i] = key;
            if (i > 0)
                ui.mKeypadButton[i - 1] = button;
        }
        return keypad;
    }
}

/// <summary>
/// Stands in for the end events of the pause menu's PauseMenuShow and PauseMenuHide clips: calls
/// PauseMenu.AnimationCallback once when either has played out.
/// </summary>
public class PauseMenuAnimationEvents : MonoBehaviour
{
    bool ended;

    void LateUpdate()
    {
        AnimatorStateInfo state = GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);
        bool end = (state.IsName("PauseMenuShow") || state.IsName("PauseMenuHide")) && state.normalizedTime >= 1f;
        if (end && !ended)
            GetComponent<PauseMenu>().AnimationCallback();
        ended = end;
    }
}

/// <summary>
/// Stands in for the Button of a keypad key, whose click event calls the key's OnClick: a left
/// button release over the key clicks it.
/// </summary>
public class KeypadKeyClick : MonoBehaviour
{
    void Update()
    {
        if (Input.GetMouseButtonUp(0) && Util.IsPointInObject(gameObject, Input.mousePosition))
            GetComponent<Lanlevex5200KeypadButton>().OnClick();
    }
}

/// <summary>
/// Stands in for a keypad's Animator controller: the "Intro" bool plays the intro clip, the "Outro"
/// bool plays the outro clip backwards (speed -1); a clip's end calls AnimationFinishedCallback once,
/// and a finished outro goes on to the off-screen Idle state.
/// </summary>
public class KeypadAnimatorController : MonoBehaviour
{
    public string intro, outro;
    bool ended;

    void LateUpdate()
    {
        Animator animator = GetComponent<Animator>();
        AnimatorStateInfo state = animator.GetCurrentAnimatorStateInfo(0);
        if (animator.GetBool("Intro") && !state.IsName(intro))
            Play(animator, intro, 1f);
        else if (animator.GetBool("Outro") && !state.IsName(outro))
            Play(animator, outro, -1f);
        else if (!ended && state.normalizedTime >= 1f && (state.IsName(intro) || state.IsName(outro)))
        {
            ended = true;
            GetComponent<Lanlevex5200KeyPadUI>().AnimationFinishedCallback();
            if (state.IsName(outro))
                Play(animator, name.Replace("(Clone)", "") + "Idle", 1f);
        }
    }

    void Play(Animator animator, string state, float speed)
    {
        animator.Play(state);
        animator.speed = speed;
        ended = false;
    }
}
