using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The views of the screens the cabinet-select menu buttons open: leaderboards, gallery, credits.
/// </summary>
public static partial class Views
{
    /// <summary>
    /// The leaderboards menu: Back, the status and empty texts, the World/Friends radio panel with
    /// the column headings and the Up/Down paging panel around the nine rows of the scroll pane.
    /// </summary>
    public static GameObject LeaderboardsMenuView()
    {
        GameObject menu = ViewParts.Node("LeaderboardsMenu", null);
        menu.AddComponent<Animator>();
        menu.AddComponent<ButtonPanel>();
        menu.AddComponent<LeaderboardsMenu>();
        ViewParts.Button("Back", menu, "", -500);
        ViewParts.Label("Status_ignore", menu, "");
        ViewParts.Label("Empty_ignore", menu, "");

        GameObject panel = ViewParts.Node("Panel_ignore", menu);
        panel.AddComponent<ButtonPanel>();
        ViewParts.Button("World", panel, "", 400);
        ViewParts.Button("Friends", panel, "", 360);
        GameObject heading = ViewParts.Node("Heading_ignore", panel);
        GameObject frame = ViewParts.Node("Frame_ignore", panel);
        frame.AddComponent<ButtonPanel>();
        ViewParts.Button("Up", frame, null, 300);
        ViewParts.Button("Down", frame, null, -300);
        GameObject pane = ViewParts.Node("ScrollPane", ViewParts.Node("Menu Frame_ignore", frame));
        LeaderboardColumns(heading);
        for (int i = 0; i < 9; i++)
            LeaderboardColumns(ViewParts.Node("Entry", pane));
        return menu;
    }

    static void LeaderboardColumns(GameObject row)
    {
        ViewParts.Label("Rank", row, "");
        ViewParts.Label("User", row, "");
        ViewParts.Label("Score", row, "");
    }

    /// <summary>
    /// The gallery menu: the art panel with its fit region, the loading text and the buttons.
    /// </summary>
    public static GameObject GalleryMenuView()
    {
        GameObject menu = ViewParts.Node("GalleryMenu", null);
        menu.AddComponent<Animator>();
        menu.AddComponent<ButtonPanel>();
        menu.AddComponent<GalleryMenu>();
        GameObject frame = ViewParts.Node("Frame_ignore", menu);
        ViewParts.Node("FitRegion", ViewParts.Node("ArtPanel", frame, 1200, 800), 1200, 800);
        ViewParts.Label("LoadingText", frame, "");
        ViewParts.Button("ZoomIn", menu, null, 40);
        ViewParts.Button("ZoomOut", menu, null, 0);
        ViewParts.Button("Left", menu, null, -40);
        ViewParts.Button("Right", menu, null, -80);
        ViewParts.Button("Back", menu, "", -120);
        return menu;
    }

    /// <summary>
    /// The credits menu: Back and the scroll pane inside the frame that clips it (RectMask2D), with
    /// the five row prefabs. Rows and pane are placed from their lower left corner, so a row's
    /// localPosition is its offset in the pane.
    /// </summary>
    public static GameObject CreditsMenuView()
    {
        GameObject menu = ViewParts.Node("CreditsMenu", null);
        menu.AddComponent<CanvasGroup>();
        menu.AddComponent<Animator>();
        menu.AddComponent<ButtonPanel>();
        CreditsMenu credits = menu.AddComponent<CreditsMenu>();
        ViewParts.Button("Back", menu, "", -400);
        GameObject frame = ViewParts.Node("Menu Frame", ViewParts.Node("Frame_ignore", menu), 1200, 300);
        frame.AddComponent<RectMask2D>();
        ViewParts.Node("ScrollPane", frame).GetComponent<RectTransform>().pivot = Vector2.zero;
        credits.normalTextPrefab = CreditsText("NormalText");
        credits.titleTextPrefab = CreditsText("TitleText");
        credits.boldTextPrefab = CreditsText("BoldText");
        credits.versionTextPrefab = CreditsText("VersionText");
        credits.headerTextPrefab = CreditsText("HeaderText");
        return menu;
    }

    static GameObject CreditsText(string name)
    {
        Text text = ViewParts.Label(name, null, "");
        text.rectTransform.anchorMin = text.rectTransform.anchorMax = Vector2.zero;
        return text.gameObject;
    }
}
