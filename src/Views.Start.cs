using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start's views: the scenes Logos and MainScene and the prefabs they load (logos, hint bar,
/// cabinet select, list-menu rows, popup, background cube).
/// </summary>
public static partial class Views
{
    public static void Logos()
    {
        GameObject control = new GameObject("GameControl");
        control.AddComponent<GameControl>().cabinetSelectMenuPrefab = (GameObject)Resources.Load("Prefabs/Menus/CabinetSelect");
        AudioManager audio = control.AddComponent<AudioManager>();
        audio.musicSource = control.AddComponent<AudioSource>();
        audio.songs = new AudioClip[1];
        audio.sounds = new AudioClip[7];
        ListMenu listMenu = control.AddComponent<ListMenu>();
        listMenu.listViewPanelPrefab = (GameObject)Resources.Load("Prefabs/ListMenu/ListViewPanel");
        listMenu.listViewButtonPrefab = (GameObject)Resources.Load("Prefabs/ListMenu/ListViewButton");
        listMenu.listViewSettingPrefab = (GameObject)Resources.Load("Prefabs/ListMenu/ListViewSetting");
        listMenu.listViewSpacerPrefab = (GameObject)Resources.Load("Prefabs/ListMenu/ListViewSpacer");
        listMenu.listViewMarginPrefab = (GameObject)Resources.Load("Prefabs/ListMenu/ListViewSpacer");
        listMenu.listViewSliderPrefab = (GameObject)Resources.Load("Prefabs/ListMenu/ListViewSlider");
        control.AddComponent<GamePad>();
        control.AddComponent<Controls>();
        control.AddComponent<ButtonMappingManager>();

        GameObject canvas = ViewParts.Node("Canvas", null);
        GameObject fader = ViewParts.Node("Logos", canvas);
        fader.AddComponent<CanvasGroup>();
        fader.AddComponent<Logos>();
    }

    /// <summary>
    /// A MenuHintBar on the object, with its hint prefabs (the Enter hint is a key hint).
    /// </summary>
    public static void HintBar(GameObject owner)
    {
        MenuHintBar hintBar = owner.AddComponent<MenuHintBar>();
        hintBar.hintContainerPrefab = (GameObject)Resources.Load("Prefabs/HintBar/HintContainer");
        hintBar.hintTextPrefab = (GameObject)Resources.Load("Prefabs/HintBar/HintText");
        hintBar.hintKeyPrefab = (GameObject)Resources.Load("Prefabs/HintBar/HintKey");
        hintBar.hintNavPrefab = (GameObject)Resources.Load("Prefabs/HintBar/HintNav");
        hintBar.hintEnterPrefab = hintBar.hintKeyPrefab;
        hintBar.iconSprites = new Sprite[4];
    }

    public static void MainScene()
    {
        GameObject scene = new GameObject("Scene");
        GameObject light = new GameObject("Directional Light");
        light.transform.SetParent(scene.transform, false);
        GameObject floor = new GameObject("FloorPlane");
        floor.transform.SetParent(scene.transform, false);
        floor.AddComponent<MeshFilter>();
        floor.AddComponent<MeshRenderer>().material = new Material();

        GameObject mainCamera = new GameObject("Main Camera");
        mainCamera.AddComponent<Camera>();
        Grid grid = mainCamera.AddComponent<Grid>();
        grid.cubePrefab = (GameObject)Resources.Load("Prefabs/Background/Cube");
        grid.gridLineMat = new Material();
        grid.gridBlobMat = new Material();
        mainCamera.AddComponent<CubeWall>().wallCubePrefab = grid.cubePrefab;

        GameObject overlayCamera = new GameObject("Overlay Camera");
        overlayCamera.AddComponent<Camera>();
        overlayCamera.AddComponent<PostRenderCamera>();
        overlayCamera.AddComponent<LightWrangler>().lights = new GameObject[] { light };

        ViewParts.Node("BackgroundCanvas", null);
        GameObject canvas = ViewParts.Node("OverlayCanvas", null);
        HintBar(canvas);
        GameObject heading = ViewParts.Label("MenuHeading", canvas, "").gameObject;
        heading.AddComponent<MenuHeading>();
    }

    /// <summary>
    /// A logo: a RawImage; a movie one plays a blank placeholder movie (Movie needs one to play).
    /// </summary>
    public static GameObject Logo(string name, bool isMovie)
    {
        GameObject logo = ViewParts.Node(name, null);
        logo.AddComponent<RawImage>();
        logo.AddComponent<AudioSource>();
        if (isMovie)
            logo.AddComponent<Movie>().movie = new MovieTexture();
        return logo;
    }

    public static GameObject BottomPanel()
    {
        return ViewParts.Node("BottomPanel", null, 1920, 60);
    }

    public static GameObject HintContainer()
    {
        GameObject container = ViewParts.Node("HintContainer", null);
        container.AddComponent<CanvasGroup>();
        return container;
    }

    /// <summary>
    /// A hint key: a key with a label, or for navigation two keys, and the controller button icon.
    /// </summary>
    public static GameObject HintKey(bool isNav)
    {
        GameObject hint = ViewParts.Node("HintKey", null);
        GameObject key = ViewParts.Node("Key", ViewParts.Node("KeyContainer", hint));
        key.AddComponent<Image>();
        GameObject icon = ViewParts.Node("ButtonIcon", ViewParts.Node("ButtonContainer", hint));
        icon.AddComponent<Image>();
        if (isNav)
        {
            ViewParts.Node("Key2", key.transform.parent.gameObject).AddComponent<Image>();
            ViewParts.Node("DPad", icon).AddComponent<Image>();
        }
        else
            ViewParts.Label("Text", key, "");
        return hint;
    }

    /// <summary>
    /// The cabinet-select menu: the shelf "Cabinets", the filter buttons in the order of
    /// CabinetSelect.gameFilterModes and the menu buttons, and the cabinet the shelf is made of.
    /// </summary>
    public static GameObject CabinetSelectMenu()
    {
        GameObject menu = ViewParts.Node("CabinetSelect", null);
        menu.AddComponent<CabinetSelect>().cabinetPrefab = ViewParts.Button("Cabinet", null, "", 0);
        GameObject shelf = ViewParts.Node("Cabinets", menu);
        shelf.AddComponent<CanvasGroup>();
        shelf.AddComponent<ButtonPanel>();

        GameObject filters = ButtonRow("GameFilterButtons", menu, new string[] { "Arcade", "2600", "5200", "Recently Played" });
        filters.AddComponent<GameFilterButtons>();
        GameObject buttons = ButtonRow("CabinetButtons", menu, new string[] { "Options", "Multiplayer", "Leaderboards", "Gallery", "Credits" });
        buttons.AddComponent<CabinetButtons>();
        return menu;
    }

    /// <summary>
    /// A ButtonPanel with Show/Hide states whose buttons also hold the "Button" (with "Clicked") and
    /// "Glow" parts that CabinetButtons and GameFilterButtons drive.
    /// </summary>
    static GameObject ButtonRow(string name, GameObject parent, string[] buttonNames)
    {
        GameObject row = ViewParts.Node(name, parent);
        row.AddComponent<CanvasGroup>();
        row.AddComponent<Animator>();
        row.AddComponent<ButtonPanel>();
        for (int i = 0; i < buttonNames.Length; i++)
        {
            GameObject container = ViewParts.Button(buttonNames[i], row, buttonNames[i], -40 * i);
            GameObject button = ViewParts.Node("Button", container);
            button.AddComponent<Animator>();
            button.AddComponent<Button>();
            ViewParts.Node("Clicked", button).AddComponent<Image>().enabled = false;
            GameObject glow = ViewParts.Node("Glow", container);
            ViewParts.Node("Normal", glow).AddComponent<Image>();
            ViewParts.Node("Clicked", glow).AddComponent<Image>();
        }
        return row;
    }

    public static GameObject ListViewPanel()
    {
        GameObject panel = ViewParts.Node("ListViewPanel", null);
        panel.AddComponent<Animator>();
        ListFrame(panel);
        return panel;
    }

    /// <summary>
    /// A list's "Frame" (ButtonPanel: Up, None, Down) and its "Menu Frame_ignore/Window/ScrollPane".
    /// </summary>
    public static void ListFrame(GameObject panel)
    {
        GameObject frame = ViewParts.Node("Frame", panel);
        frame.AddComponent<ButtonPanel>();
        ViewParts.Button("Up", frame, null, 40);
        ViewParts.Button("None", frame, null, 0);
        ViewParts.Button("Down", frame, null, -40);
        GameObject window = ViewParts.Node("Window", ViewParts.Node("Menu Frame_ignore", frame), 600, 400);
        ViewParts.Node("ScrollPane", window).AddComponent<ButtonPanel>();
    }

    /// <summary>
    /// The setting row: heading and choice texts, and the Left/Right sub-buttons.
    /// </summary>
    public static GameObject ListViewSetting()
    {
        GameObject row = ViewParts.Button("ListViewSetting", null, null, 0);
        ViewParts.Label("Heading_ignore", row, "");
        ViewParts.Label("Setting_ignore", row, "");
        ViewParts.Button("Button_Left", row, null, 0);
        ViewParts.Button("Button_Right", row, null, 0);
        return row;
    }

    /// <summary>
    /// The slider row: heading, the slider's background and its bar for the normal and the
    /// highlighted states.
    /// </summary>
    public static GameObject ListViewSlider()
    {
        GameObject row = ViewParts.Button("ListViewSlider", null, null, 0);
        ViewParts.Label("Heading_ignore", row, "");
        GameObject background = ViewParts.Node("SliderBG_ignore", row, 200, 20);
        SliderBar(ViewParts.Node("Slider_normal_disabled", row, 200, 20), background);
        SliderBar(ViewParts.Node("Slider_highlight_pressed", row, 200, 20), background);
        return row;
    }

    public static GameObject PopUpDialog()
    {
        GameObject popup = ViewParts.Node("PopUpDialog", null);
        popup.AddComponent<CanvasGroup>();
        popup.AddComponent<Animator>();
        popup.AddComponent<PopupDialog>();
        ViewParts.Label("Body", popup, "");
        GameObject buttons = ViewParts.Node("PopupButtons", popup);
        // Right of the menus' column of buttons at x = 0, so that a click reaches only its own.
        buttons.transform.localPosition = new Vector3(600, 0, 0);
        buttons.AddComponent<ButtonPanel>();
        ViewParts.Button("Yes", buttons, "", 0);
        ViewParts.Button("No", buttons, "", -40);
        ViewParts.Button("Ok", buttons, "", -80);
        return popup;
    }

    /// <summary>
    /// A blank cube for the Grid and CubeWall backgrounds.
    /// </summary>
    public static GameObject BackgroundCube()
    {
        GameObject cube = new GameObject("Cube");
        cube.AddComponent<MeshFilter>();
        cube.AddComponent<MeshRenderer>();
        return cube;
    }
}

/// <summary>
/// Small builders the views share.
/// </summary>
public static class ViewParts
{
    public static readonly string[] buttonStates = { "normal", "highlight", "pressed", "disabled" };

    public static GameObject Node(string name, GameObject parent, float width = 100, float height = 100)
    {
        GameObject node = new GameObject(name);
        node.AddComponent<RectTransform>().sizeDelta = new Vector2(width, height);
        if (parent != null)
            node.transform.SetParent(parent.transform, false);
        return node;
    }

    public static Text Label(string name, GameObject parent, string text)
    {
        Text label = Node(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// A ButtonPanel button at height y (ButtonPanel orders buttons by descending y): with text, a Text
    /// that stays shown ("Text_ignore"), and the children that ButtonPanel shows by state.
    /// </summary>
    public static GameObject Button(string name, GameObject panel, string text, float y)
    {
        GameObject button = Node(name, panel, 300, 40);
        button.transform.localPosition = new Vector3(0, y, 0);
        if (text != null)
            Label("Text_ignore", button, text);
        foreach (string state in buttonStates)
            Node(state, button);
        return button;
    }
}
