using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The options views: MainOptionsMenu and the submenus in its prefab fields (Settings, Lanlevex
/// 2600/5200 options, Audio, Display), each with its own button panel; the lists come from ListMenu.
/// The root is named "OptionsMenu", the name of its Animator states.
/// </summary>
public static partial class Views
{
    public static GameObject MainOptionsMenuView()
    {
        GameObject root = ViewParts.Node("OptionsMenu", null);
        root.AddComponent<Animator>();
        MainOptionsMenu menu = root.AddComponent<MainOptionsMenu>();
        menu.controlsMenuPrefab = (GameObject)Resources.Load("Prefabs/Menus/ControlsMenu");
        GameObject settings = OptionsSubmenu("SettingsMenu");
        SettingsMenu settingsMenu = settings.AddComponent<SettingsMenu>();
        settingsMenu.SettingButtonPanelPrefab = OptionsButtons("SettingButtonPanel", "Back", "Defaults", "Reset Scores");
        menu.settingsMenuPrefab = settings;
        GameObject lanlevex = OptionsSubmenu("Lanlevex2600Options");
        lanlevex.AddComponent<Lanlevex2600Options>().lanlevexButtonPanelPrefab = OptionsButtons("LanlevexButtonPanel", "Back", "Default");
        menu.lanlevexMenuPrefab = lanlevex;
        GameObject audio = OptionsSubmenu("AudioMenu");
        audio.AddComponent<AudioMenu>().audioButtonPanelPrefab = OptionsButtons("AudioButtonPanel", "Back", "Default");
        menu.audioMenuPrefab = audio;
        GameObject display = OptionsSubmenu("DisplayMenu");
        display.AddComponent<DisplayMenu>().displayButtonPanelPrefab = OptionsButtons("DisplayButtonPanel", "Back", "Default");
        menu.displayMenuPrefab = display;

        Panel(ViewParts.Node("Frame", root), "Menu Frame", "Controls", "Settings", "Display", "Audio", "Back");
        return root;
    }

    /// <summary>
    /// A slider bar (faded by its CanvasGroup) with a Text that draws it on the printed screen.
    /// </summary>
    public static void SliderBar(GameObject bar, GameObject background)
    {
        bar.AddComponent<CanvasGroup>();
        SliderBarText text = ViewParts.Label("Fill", bar, "").gameObject.AddComponent<SliderBarText>();
        text.bar = bar.GetComponent<RectTransform>();
        text.background = background.GetComponent<RectTransform>();
    }

    static GameObject OptionsSubmenu(string name)
    {
        GameObject menu = ViewParts.Node(name, null, 600, 400);
        menu.AddComponent<Animator>();
        return menu;
    }

    /// <summary>
    /// A submenu's button panel, shown and hidden by its Animator states.
    /// </summary>
    static GameObject OptionsButtons(string name, params string[] buttons)
    {
        GameObject panel = Panel(null, name, buttons);
        // Below right of the menus' column of buttons at x = 0, so that a click reaches only its own.
        panel.transform.localPosition = new Vector3(600, -300, 0);
        panel.AddComponent<CanvasGroup>();
        panel.AddComponent<Animator>();
        return panel;
    }
}

/// <summary>
/// Stands in for a slider bar's art: its Text shows in nine cells how far the bar reaches across
/// the slider background.
/// </summary>
public class SliderBarText : MonoBehaviour
{
    public RectTransform bar;
    public RectTransform background;

    void LateUpdate()
    {
        int cells = (int)(9 * bar.rect.width / background.rect.width + 0.5f);
        GetComponent<Text>().text = new string('#', cells) + new string('-', 9 - cells);
    }
}
