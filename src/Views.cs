/*
 * Two tables let the engine build scenes and prefabs from code. The scenes table pairs each scene
 * name with the builder that fills it. The prefabs table pairs each Resources path with a function
 * that builds that object's tree when called. The builders live in the other Views parts and in
 * ViewParts, and these tables only refer to them, so changing a builder changes every path mapped
 * to it, such as the long run of bezel paths that all share Bezel. Both fields are static
 * readonly: the references cannot be replaced, but the array slots and dictionary entries still
 * can.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scenes and prefabs that the scripts load by name, in their plainest working form: each builder
/// creates just the objects, components and inspector fields the scripts look up. The start registers
/// them with the engine; scenes in build order (Logos 0, MainScene 1, GameScene 2).
/// </summary>
public static partial class Views
{
    /// <summary>
    /// An ordered array of pairs, not a dictionary, so each entry's position is its place in the
    /// build order the type comment gives. Inserting or moving an entry shifts the index of every
    /// scene after it.
    /// </summary>
    public static readonly KeyValuePair<string, Action>[] scenes = new KeyValuePair<string, Action>[] {
        new KeyValuePair<string, Action>("Logos", Logos),
        new KeyValuePair<string, Action>("MainScene", MainScene),
        new KeyValuePair<string, Action>("GameScene", GameScene),
    };

    /// <summary>
    /// Keys are the exact strings the scripts pass to Resources.Load, such as
    /// Prefabs/Menus/CabinetSelect in Logos. A path absent here, or differing by one character, has
    /// no builder. Values are functions rather than built objects, and ViewParts.Node always
    /// creates a new GameObject, so each call of these factories builds a separate tree. A key
    /// listed twice makes the initializer's Add throw while the static fields are set up, which
    /// surfaces as a TypeInitializationException on first use of Views. Logos loads this file's
    /// ListViewSpacer entry for both its spacer and its margin prefab.
    /// </summary>
    public static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>() {
        { "Prefabs/Logos/LanlevexLogoStill", () => Logo("LanlevexLogoStill", false) },
        { "Prefabs/Logos/LanlevexLogoMovie", () => Logo("LanlevexLogoMovie", true) },
        { "Prefabs/Logos/CMLogo", () => Logo("CMLogo", false) },
        { "Prefabs/Logos/LanlevexVaultStill", () => Logo("LanlevexVaultStill", false) },
        { "Prefabs/Logos/LanlevexVaultMovie", () => Logo("LanlevexVaultMovie", true) },
        { "Prefabs/BottomPanel", BottomPanel },
        { "Prefabs/HintBar/HintContainer", HintContainer },
        { "Prefabs/HintBar/HintText", () => ViewParts.Label("HintText", null, "").gameObject },
        { "Prefabs/HintBar/HintKey", () => HintKey(false) },
        { "Prefabs/HintBar/HintNav", () => HintKey(true) },
        { "Prefabs/Menus/CabinetSelect", CabinetSelectMenu },
        { "Prefabs/ListMenu/ListViewPanel", ListViewPanel },
        { "Prefabs/ListMenu/ListViewButton", () => ViewParts.Button("ListViewButton", null, "", 0) },
        { "Prefabs/ListMenu/ListViewSetting", ListViewSetting },
        { "Prefabs/ListMenu/ListViewSlider", ListViewSlider },
        { "Prefabs/ListMenu/ListViewSpacer", () => ViewParts.Node("ListViewSpacer", null, 300, 20) },
        { "Prefabs/Menus/PopUpDialog", PopUpDialog },
        { "Prefabs/Background/Cube", BackgroundCube },
        { "Prefabs/HostIcon", HostIconView },
        { "Prefabs/Menus/LeaderboardsMenu", LeaderboardsMenuView },
        { "Prefabs/Menus/GalleryMenu", GalleryMenuView },
        { "Prefabs/Menus/CreditsMenu", CreditsMenuView },
        { "Prefabs/Menus/ControlsMenu", ControlsMenuView },
        { "Prefabs/Menus/ConfigMenuButtons/Controls/5200DpadBar", DpadBar5200 },
        { "Prefabs/Menus/ConfigMenuButtons/Controls/5200SensitivityBar", SensitivityBar5200 },
        { "Prefabs/Menus/ConfigMenuButtons/Controls/5200KeypadButton", () => InputSourceRow("5200KeypadButton", 1) },
        { "Prefabs/Menus/JoinMenu", JoinMenuView },
        { "Prefabs/Menus/HostMenu", HostMenuView },
        { "Prefabs/Menus/MainOptionsMenu", MainOptionsMenuView },
        { "Prefabs/Menus/GameSelectMenu", GameSelectMenuView },
        { "Prefabs/Menus/LanlevexConsole", LanlevexConsole },
        { "Prefabs/Bezels/Lanlevex5200Keypad", () => Keypad("Lanlevex5200Keypad", 0, "P1_Lanlevex5200_Keypad_Intro", "P1_Lanlevex5200_Keypad_OutroRev") },
        { "Prefabs/Bezels/P2_Lanlevex5200Keypad", () => Keypad("P2_Lanlevex5200Keypad", 1, "P2_Lanlevex5200_Keypad_Intro", "P2_Lanlevex5200_Keypad_Outro") },
        { "Prefabs/Bezels/AsteroidsBezel", Bezel }, { "Prefabs/Bezels/AsteroidsDeluxeBezel", Bezel }, { "Prefabs/Bezels/BlackWidowBezel", Bezel },
        { "Prefabs/Bezels/CentipedeBezel", Bezel }, { "Prefabs/Bezels/CrystalCastlesBezel", Bezel }, { "Prefabs/Bezels/GravitarBezel", Bezel },
        { "Prefabs/Bezels/LiberatorBezel", Bezel }, { "Prefabs/Bezels/LunarLanderBezel", Bezel }, { "Prefabs/Bezels/MajorHavocBezel", Bezel },
        { "Prefabs/Bezels/MillipedeBezel", Bezel }, { "Prefabs/Bezels/MissileCommandBezel", Bezel }, { "Prefabs/Bezels/TempestBezel", Bezel },
        { "Prefabs/Bezels/PongBezel", Bezel }, { "Prefabs/Bezels/RedBaronBezel", Bezel }, { "Prefabs/Bezels/SpaceDuelBezel", Bezel },
        { "Prefabs/Bezels/Sprint2Bezel", Bezel }, { "Prefabs/Bezels/SuperBreakoutBezel", Bezel }, { "Prefabs/Bezels/WarlordsBezel", Bezel },
        { "Prefabs/Bezels/AvalancheBezel", Bezel }, { "Prefabs/Bezels/LanlevexBaseballBezel", Bezel }, { "Prefabs/Bezels/LanlevexBasketballBezel", Bezel },
        { "Prefabs/Bezels/CanyonBomberBezel", Bezel }, { "Prefabs/Bezels/DestroyerBezel", Bezel }, { "Prefabs/Bezels/DominosBezel", Bezel },
        { "Prefabs/Bezels/FireTruckBezel", Bezel }, { "Prefabs/Bezels/LanlevexFootballBezel", Bezel }, { "Prefabs/Bezels/MazeInvadersBezel", Bezel },
        { "Prefabs/Bezels/MonteCarloBezel", Bezel }, { "Prefabs/Bezels/PoolSharkBezel", Bezel }, { "Prefabs/Bezels/SkyDiverBezel", Bezel },
        { "Prefabs/Bezels/LanlevexSoccerBezel", Bezel }, { "Prefabs/Bezels/SuperBugBezel", Bezel }, { "Prefabs/Bezels/Lanlevex5200Bezel", Bezel },
    };
}
