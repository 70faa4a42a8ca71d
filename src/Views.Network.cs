using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The network play views: the host icon, the join menu (hosted games, five rows a page) and the
/// host menu (the two-player games to host).
/// </summary>
public static partial class Views
{
    public static GameObject HostIconView()
    {
        GameObject icon = ViewParts.Node("HostIcon", null);
        icon.AddComponent<ButtonPanel>();
        icon.AddComponent<HostIcon>();
        // In the top right corner, clear of the menus' column of buttons at x = 0, which a click would also reach.
        icon.transform.localPosition = new Vector3(800, 450, 0);
        ViewParts.Button("HostButton", icon, "Hosting", 0);
        return icon;
    }

    /// <summary>
    /// Named after its Animator states (MultiplayerJoinMenuShow/Hide).
    /// </summary>
    public static GameObject JoinMenuView()
    {
        GameObject menu = ViewParts.Node("MultiplayerJoinMenu", null);
        menu.AddComponent<Animator>();
        menu.AddComponent<ButtonPanel>();
        menu.AddComponent<JoinMenu>().hostMenuPrefab = (GameObject)Resources.Load("Prefabs/Menus/HostMenu");
        GameObject frame = ViewParts.Node("Frame_ignore", ViewParts.Node("Panel_ignore", menu));
        frame.AddComponent<ButtonPanel>();
        ViewParts.Button("Up", frame, null, 40);
        ViewParts.Button("Down", frame, null, -40);
        ViewParts.Label("Status_ignore", frame, "");
        GameObject pane = ViewParts.Node("ScrollPane", ViewParts.Node("Menu Frame_ignore", frame));
        pane.AddComponent<ButtonPanel>();
        GameObject headings = ViewParts.Node("Headings_ignore", pane);
        ViewParts.Label("UserHeading", headings, "");
        ViewParts.Label("GameHeading", headings, "");
        ViewParts.Label("PageNumber", headings, "");
        for (int i = 0; i < 5; i++)
        {
            GameObject row = ViewParts.Button("Button" + i, pane, null, -40 * i);
            ViewParts.Label("User_ignore", row, "");
            ViewParts.Label("Game_ignore", row, "");
        }
        ViewParts.Button("Refresh", menu, "Refresh", 0);
        ViewParts.Button("Host", menu, "Host", -40);
        ViewParts.Button("Back", menu, "Back", -80);
        return menu;
    }

    /// <summary>
    /// Named after its Animator states (MultiplayerHostMenuShow/Hide).
    /// </summary>
    public static GameObject HostMenuView()
    {
        GameObject menu = ViewParts.Node("MultiplayerHostMenu", null);
        menu.AddComponent<Animator>();
        menu.AddComponent<HostMenu>().hostEntryPrefab = ViewParts.Button("HostEntry", null, "", 0);
        GameObject list = ViewParts.Node("ListViewPanel_ignore", menu);
        list.AddComponent<CanvasGroup>();
        ListFrame(list);
        GameObject toggles = ViewParts.Node("TogglePanel_ignore", menu);
        toggles.AddComponent<ButtonPanel>();
        ViewParts.Button("Public", toggles, "MATCH", 0);
        ViewParts.Button("Invite", toggles, "Invite", -40);
        return menu;
    }
}
