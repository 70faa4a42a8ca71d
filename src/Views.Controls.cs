/*
 * Builds the controls menu's object tree in code. ControlsMenuView makes the root with its
 * Animator and ControlsMenu, then the player and input selector panels, the ControlsPanel with its
 * three row prefabs, and the misc buttons. The row builders share RowHead for the label and icon,
 * and NumberDisplay and ArrowButton for the sensitivity widget. Each cell's components get their
 * parent links here, so a cell can reach its row and a widget can reach its button. The two 5200
 * bars build a one-cell row of the same shape.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The controls menu views: ControlsMenu with its player, device and misc button panels and the
/// ControlsPanel, the one-, two- and four-input rows and the 5200 setting rows. A focus selector
/// is named "highlight" so the start marks the focused cell's texts.
/// </summary>
public static partial class Views
{
    public static GameObject ControlsMenuView()
    {
        GameObject root = ViewParts.Node("ControlsMenu", null, 1200, 800);
        root.AddComponent<Animator>();
        ControlsMenu menu = root.AddComponent<ControlsMenu>();
        // Player and input buttons are radio buttons, so one choice at a time; the misc panel
        // below passes false.
        menu.playerSelectPanel = ControlsButtons("PlayerSelect", root, new string[] { "P1", "P2", "P3", "P4" }, true);
        menu.inputSelectPanel = ControlsButtons("InputSelect", root, new string[] { "GamepadControls", "KeyboardControls", "MouseControls" }, true);
        Transform players = menu.playerSelectPanel.transform;
        // Find looks the children up by the names passed to ControlsButtons just above. If a name
        // there changes, Find returns null and reading .gameObject throws.
        menu.player1GameObject = players.Find("P1").gameObject;
        menu.player2GameObject = players.Find("P2").gameObject;
        menu.player3GameObject = players.Find("P3").gameObject;
        menu.player4GameObject = players.Find("P4").gameObject;
        menu.mouseInputGameObject = menu.inputSelectPanel.transform.Find("MouseControls").gameObject;

        GameObject panel = ViewParts.Node("ControlsPanel", root, 1000, 600);
        ConfigureControlsPanel controls = panel.AddComponent<ConfigureControlsPanel>();
        controls.inputSourceAnchor = ViewParts.Node("InputSourceAnchor", panel, 1000, 600);
        controls.inputUIWidgets = new List<GameObject>();
        // The row prefabs get a null parent, so they stay outside this menu's tree. They differ
        // only in cell count: 1, 2 or 4.
        controls.oneInputSourcePrefab = InputSourceRow("OneInputSource", 1);
        controls.twoInputSourcePrefab = InputSourceRow("TwoInputSource", 2);
        controls.fourInputSourcePrefab = InputSourceRow("FourInputSource", 4);
        menu.ControlsPanel = controls;

        menu.miscButtonPanel = ControlsButtons("MiscButtons", root, new string[] { "Default", "Back" }, false);
        return root;
    }

    static ButtonPanel ControlsButtons(string name, GameObject parent, string[] buttonNames, bool radio)
    {
        // The row gets no size, unlike the panels made with explicit widths and heights.
        GameObject row = ViewParts.Node(name, parent);
        row.AddComponent<CanvasGroup>();
        ButtonPanel panel = row.AddComponent<ButtonPanel>();
        panel.useRadioButtons = radio;
        for (int i = 0; i < buttonNames.Length; i++)
            ViewParts.Button(buttonNames[i], row, buttonNames[i].Replace("Controls", ""), -40 * i);
        return panel;
    }

    /// <summary>
    /// A row: the input's label and icon and one MappableEmulatorButton cell per button source.
    /// </summary>
    public static GameObject InputSourceRow(string name, int cells)
    {
        // Height grows with the cell count: 60 per cell, so a four-input row is 240 tall.
        GameObject row = ViewParts.Node(name, null, 1000, 60 * cells);
        UI_InputSource source = RowHead(row);
        // The array is sized before the loop, and slot i gets the cell named "Cell" + i.
        source.childButtons = new MappableEmulatorButton[cells];
        for (int i = 0; i < cells; i++)
        {
            GameObject cell = ViewParts.Node("Cell" + i, row, 400, 60);
            MappableEmulatorButton button = cell.AddComponent<MappableEmulatorButton>();
            // The back link lets each cell reach the row that owns it.
            button.parentInputSource = source;
            button.selectorImage = ViewParts.Node("highlight", cell).AddComponent<Image>();
            button.buttonDescriptionText = ViewParts.Label("Name", cell, "");
            button.keyboardInputText = ViewParts.Label("Key", cell, "");
            button.keyboardButtonImage = ViewParts.Node("KeyCap", cell).AddComponent<Image>();
            button.mappedAbstractButtonSprite = ViewParts.Node("PadButton", cell).AddComponent<Image>();
            button.upArrow = ViewParts.Node("UpArrow", cell);
            button.downArrow = ViewParts.Node("DownArrow", cell);
            button.leftArrow = ViewParts.Node("LeftArrow", cell);
            button.rightArrow = ViewParts.Node("RightArrow", cell);
            button.sensitivityScript = NumberDisplay(cell, button);
            // The widget field and the script refer to the same "Sensitivity" object, so showing
            // or hiding the widget affects the number display.
            button.sensitivityWidget = button.sensitivityScript.gameObject;
            GameObject movement = ViewParts.Node("AnalogMovement", cell);
            button.analogMovementScript = movement.AddComponent<AnalogMovementToggle>();
            // The toggle gets its own back link to the button, plus its own highlight and label,
            // separate from the cell's.
            button.analogMovementScript.parentEmulatorButton = button;
            button.analogMovementScript.selectorImage = ViewParts.Node("highlight", movement).AddComponent<Image>();
            button.analogMovementScript.inputTextLabel = ViewParts.Label("Mode", movement, "");
            button.analogMovementWidget = movement;
            source.childButtons[i] = button;
        }
        return row;
    }

    static UI_InputSource RowHead(GameObject row)
    {
        UI_InputSource source = row.AddComponent<UI_InputSource>();
        // The field name inputSoureSprite is used as the component declares it.
        source.inputSourceText = ViewParts.Label("Label", row, "");
        source.inputSoureSprite = ViewParts.Node("Icon", row).AddComponent<Image>();
        return source;
    }

    /// <summary>
    /// A number with left/right arrows, 1 to 10 (the sensitivity the mappings keep as 0.1 to 1).
    /// </summary>
    static UI_NumberDisplay NumberDisplay(GameObject parent, MappableEmulatorButton owner)
    {
        GameObject widget = ViewParts.Node("Sensitivity", parent);
        UI_NumberDisplay number = widget.AddComponent<UI_NumberDisplay>();
        // The owner link lets the number display reach the cell whose sensitivity it shows.
        number.parentMappableButton = owner;
        number.min = 1;
        number.max = 10;
        number.background = widget.AddComponent<Image>();
        number.selectorImage = ViewParts.Node("highlight", widget).AddComponent<Image>();
        number.numberText = ViewParts.Label("Number", widget, "");
        number.leftArrowButton = ArrowButton("Left", widget);
        number.rightArrowButton = ArrowButton("Right", widget);
        return number;
    }

    static Button ArrowButton(string name, GameObject parent)
    {
        GameObject arrow = ViewParts.Node(name, parent);
        Button button = arrow.AddComponent<Button>();
        // Assigning button.image makes the Button's transitions act on the arrow's own Image.
        button.image = arrow.AddComponent<Image>();
        return button;
    }

    /// <summary>
    /// 5200 d-pad row: the string set shows what the d-pad does; index 0 keypad, 1 joystick.
    /// </summary>
    public static GameObject DpadBar5200()
    {
        GameObject row = ViewParts.Node("5200DpadBar", null, 1000, 60);
        UI_InputSource source = RowHead(row);
        GameObject cell = ViewParts.Node("Cell0", row, 400, 60);
        // DpadFunctionalityFor5200 is assigned to a MappableEmulatorButton slot below, so the row
        // works like any other input row.
        DpadFunctionalityFor5200 button = cell.AddComponent<DpadFunctionalityFor5200>();
        button.parentInputSource = source;
        // The string set lives on the cell itself, with its background Image on the same object.
        UI_DisplayStringSet strings = cell.AddComponent<UI_DisplayStringSet>();
        strings.parentMappableButton = button;
        strings.displayStrings = new string[] { "Keypad", "Joystick" };
        strings.background = cell.AddComponent<Image>();
        strings.selectorImage = ViewParts.Node("highlight", cell).AddComponent<Image>();
        strings.displayText = ViewParts.Label("Choice", cell, "");
        strings.leftArrowButton = ArrowButton("Left", cell);
        strings.rightArrowButton = ArrowButton("Right", cell);
        // Button and string set link both ways: the string set points to its button, and the
        // button holds the string set.
        button.stringSetScript = strings;
        // With a one-element array, this bar has the same shape as a one-cell InputSourceRow.
        source.childButtons = new MappableEmulatorButton[] { button };
        return row;
    }

    public static GameObject SensitivityBar5200()
    {
        GameObject row = ViewParts.Node("5200SensitivityBar", null, 1000, 60);
        UI_InputSource source = RowHead(row);
        GameObject cell = ViewParts.Node("Cell0", row, 400, 60);
        // This row reuses NumberDisplay, so the joystick sensitivity has the same 1 to 10 range
        // and arrows as the per-button sensitivity.
        AnalogInputSensitivityFor5200Joystick button = cell.AddComponent<AnalogInputSensitivityFor5200Joystick>();
        button.parentInputSource = source;
        button.sensitivityScript = NumberDisplay(cell, button);
        button.sensitivityWidget = button.sensitivityScript.gameObject;
        // As in the d-pad bar, the row's single button fills a one-element array.
        source.childButtons = new MappableEmulatorButton[] { button };
        return row;
    }
}
