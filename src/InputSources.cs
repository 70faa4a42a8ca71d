// level 2
public class ButtonSource
{
    /// <summary>
    /// ID handed on for this button. The ordinary buttons and directions here use distinct
    /// single-bit values (1, 2, 4, 8, and 0x20 and up). Several sources instead use negative IDs
    /// (-1, -3, -4, -5), which can never equal any of those bit values.
    /// </summary>
    public int emulatorButtonID;
    /// <summary>
    /// Per-button label. The multi-button sources fill it with direction names, and
    /// KeyboardToAnalogJoystickInputSource can replace those with caller-supplied labels.
    /// </summary>
    public string buttonTextString;
    /// <summary>
    /// Defaults to the control type through the constructor. The 5200 setting and highlight classes
    /// pass their own types instead.
    /// </summary>
    public ButtonInfo.EmulatorButtonType emulatorButtonType;    

    /// <summary>
    /// Copies the three arguments straight into the fields with no checks, so a null label or any
    /// int ID is stored as given.
    /// </summary>
    public ButtonSource(int emulator_button_id, string button_text_string, 
        ButtonInfo.EmulatorButtonType emulator_button_type = ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL)  {
        emulatorButtonID = emulator_button_id;        
        buttonTextString = button_text_string;
        emulatorButtonType = emulator_button_type;      
    }
}

// level 1: virtual buttons, trackball etc...
public class InputSource
{
    /// <summary>
    /// Set by every subclass constructor here; the base constructor leaves it null.
    /// </summary>
    public string spriteName;
    /// <summary>
    /// Label for the whole source, which can differ from the per-button labels. For example, the
    /// four-direction sources use "MOVE" while their buttons are "UP", "DOWN" and so on.
    /// </summary>
    public string inputSourceTextLabel; 
    /// <summary>
    /// Every subclass stores a fresh array of one, two or four entries. The single-entry classes
    /// reuse the source's own label for their one button.
    /// </summary>
    public ButtonSource[] buttonSources;
    /// <summary>
    /// Starts as "NONE". Subclasses that never assign it keep that value.
    /// </summary>
    public string altPrefab;

    /// <summary>
    /// C# runs this parameterless constructor before every subclass constructor body. As a result
    /// altPrefab already reads "NONE" before a subclass decides whether to overwrite it.
    /// </summary>
    public InputSource()
    {
        altPrefab = "NONE";
    }
}

// gamepad for lanlevex 2600 and c64, virtual buttons for all platforms
public class DigitalButtonInputSource : InputSource
{
    /// <summary>
    /// Wraps exactly one button whose label is button_text_string, so the source label and the
    /// button label always match. alt_prefab defaults to "NONE", the same as the base value; the
    /// 5200 layouts pass "5200KeypadButton".
    /// </summary>
    public DigitalButtonInputSource(int emulator_button_id, string button_text_string, string sprite_name,
     ButtonInfo.EmulatorButtonType emulator_button_type = ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, string alt_prefab = "NONE") {
        spriteName = sprite_name;
        inputSourceTextLabel = button_text_string;
        altPrefab = alt_prefab;
        buttonSources = new ButtonSource[] { new ButtonSource(emulator_button_id, button_text_string, emulator_button_type) };        
    }
}

// similar to digital button for gamepad, but not for virtual buttons
public class Lanlevex5200HighlightKeyGamepadSource : InputSource
{
    /// <summary>
    /// Same shape as DigitalButtonInputSource, but it has no prefab parameter, so altPrefab keeps
    /// the base "NONE". Its type defaults to the keypad highlight type instead of control.
    /// </summary>
    public Lanlevex5200HighlightKeyGamepadSource(int emulator_button_id, string button_text_string, 
        string sprite_name, ButtonInfo.EmulatorButtonType emulator_button_type = ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_KEYPAD_HIGHLIGHT_KEY)
    {
        spriteName = sprite_name;
        inputSourceTextLabel = button_text_string;
        buttonSources = new ButtonSource[] { new ButtonSource(emulator_button_id, button_text_string, emulator_button_type) };
    }
}

public class Lanlevex5200DpadSetting : InputSource
{
    /// <summary>
    /// The button ID is fixed at -3 and the prefab at "5200DpadBar" rather than taken from
    /// arguments. Every instance therefore carries the same ID, and only the label, sprite and type
    /// vary.
    /// </summary>
    public Lanlevex5200DpadSetting(string button_text_string, string sprite_name,
        ButtonInfo.EmulatorButtonType emulator_button_type = ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_DPAD_FUNCTIONALITY_SETTING)
    {
        spriteName = sprite_name;
        inputSourceTextLabel = button_text_string;
        buttonSources = new ButtonSource[] { new ButtonSource(-3, button_text_string, emulator_button_type) };
        altPrefab = "5200DpadBar";
    }
}

public class Lanlevex5200SensitivitySetting : InputSource
{
    /// <summary>
    /// Mirrors Lanlevex5200DpadSetting, but with the fixed ID -5 and the "5200SensitivityBar"
    /// prefab.
    /// </summary>
    public Lanlevex5200SensitivitySetting(string button_text_string, string sprite_name, 
        ButtonInfo.EmulatorButtonType emulator_button_type = ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_ANALOG_SENSITIVITY)
    {
        spriteName = sprite_name;
        inputSourceTextLabel = button_text_string;
        buttonSources = new ButtonSource[] { new ButtonSource(-5, button_text_string, emulator_button_type) };
        altPrefab = "5200SensitivityBar";
    }
}

public class Lanlevex5200HighlightKey : InputSource
{
    /// <summary>
    /// Differs from Lanlevex5200HighlightKeyGamepadSource only in setting altPrefab to
    /// "5200KeypadButton". Every 5200 layout here builds it with ID -4.
    /// </summary>
    public Lanlevex5200HighlightKey(int emulator_button_id, string button_text_string, 
        string sprite_name, ButtonInfo.EmulatorButtonType emulator_button_type = ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_KEYPAD_HIGHLIGHT_KEY)
    {
        spriteName = sprite_name;
        inputSourceTextLabel = button_text_string;
        altPrefab = "5200KeypadButton";
        buttonSources = new ButtonSource[] { new ButtonSource(emulator_button_id, button_text_string, emulator_button_type) };
    }
}

public class KeyboardToTrackballInputSource : InputSource
{
    /// <summary>
    /// The four direction IDs are the single bits 1, 2, 4 and 8. Any combination of them stays
    /// decodable; for example, up plus left gives 1 | 4 = 5, and each bit can still be read back.
    /// </summary>
    public KeyboardToTrackballInputSource(string sprite_name = "Trackball")
    {
        spriteName = sprite_name;
        inputSourceTextLabel = "MOVE"; // could be modified
        buttonSources = new ButtonSource[]
        {
            new ButtonSource(1, "UP", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
            new ButtonSource(2, "DOWN", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
            new ButtonSource(4, "LEFT", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
            new ButtonSource(8, "RIGHT", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL)
        };
    }
}

public class GamepadToTrackballInputSource : InputSource
{
    /// <summary>
    /// Uses one entry with ID -1 labelled "MOVE" instead of four direction bits. The same single -1
    /// entry appears in the gamepad analog joystick, 5200 joystick and spinner sources.
    /// </summary>
    public GamepadToTrackballInputSource(string sprite_name = "Trackball")
    {
        spriteName = sprite_name;
        inputSourceTextLabel = "MOVE"; // could be modified
        buttonSources = new ButtonSource[]
        {
            new ButtonSource(-1, "MOVE", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL)
        };
    }
}

public class KeyboardToAnalogJoystickInputSource : InputSource
{
    /// <summary>
    /// If button_labels is null, the default direction names are kept. Any non-null array is read
    /// at indexes 0 to 3 as up, down, left and right, so it must have at least four elements or an
    /// IndexOutOfRangeException is thrown. Elements past index 3 are ignored.
    /// </summary>
    public KeyboardToAnalogJoystickInputSource(string[] button_labels, string sprite_name = "Joystick")
    {
        spriteName = sprite_name;
        inputSourceTextLabel = "MOVE"; // could be modified
        string up_label = "UP";
        string down_label = "DOWN";
        string left_label = "LEFT";
        string right_label = "RIGHT";
        // Only the array itself is checked. An element that is null is stored as a null label.
        if (button_labels != null)
        {
            up_label = button_labels[0];
            down_label = button_labels[1];
            left_label = button_labels[2];
            right_label = button_labels[3];
        }

        // The bits are the same 1, 2, 4 and 8 as the keyboard trackball source; only the labels
        // can differ.
        buttonSources = new ButtonSource[]
        {
            new ButtonSource(1, up_label, ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
            new ButtonSource(2, down_label, ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
            new ButtonSource(4, left_label, ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
            new ButtonSource(8, right_label, ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL)
        };
    }
}

public class KeyboardToLanlevexJoystickInputSource : InputSource
{
    /// <summary>
    /// Builds the same four-entry table as KeyboardToTrackballInputSource; only the default sprite
    /// name differs.
    /// </summary>
    public KeyboardToLanlevexJoystickInputSource(string sprite_name = "Joystick")
    {
        spriteName = sprite_name;
        inputSourceTextLabel = "MOVE"; // could be modified
        buttonSources = new ButtonSource[]
        {
            new ButtonSource(1, "UP", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
            new ButtonSource(2, "DOWN", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
            new ButtonSource(4, "LEFT", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
            new ButtonSource(8, "RIGHT", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL)
        };
    }
}

public class GamepadToLanlevexJoystickInputSource : InputSource
{
    /// <summary>
    /// Uses the same four direction bits, but stores the source label as "Move" in mixed case,
    /// where most sources here use "MOVE".
    /// </summary>
    public GamepadToLanlevexJoystickInputSource(string sprite_name = "Joystick")
    {
        spriteName = sprite_name;
        inputSourceTextLabel = "Move";
        buttonSources = new ButtonSource[]
        {
            new ButtonSource(1, "UP", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
            new ButtonSource(2, "DOWN", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
            new ButtonSource(4, "LEFT", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
            new ButtonSource(8, "RIGHT", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL)
        };
    }
}

public class GamepadToLanlevex5200JoystickInputSource : InputSource
{
    /// <summary>
    /// Has a single -1 entry like the other gamepad analog sources, with its own default sprite.
    /// </summary>
    public GamepadToLanlevex5200JoystickInputSource(string sprite_name = "5200_Joystick")
    {
        spriteName = sprite_name;
        inputSourceTextLabel = "Move";
        buttonSources = new ButtonSource[]
        {
            new ButtonSource(-1, "MOVE", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL)
        };
    }
}

public class GamepadToAnalogJoystickInputSource : InputSource
{
    public GamepadToAnalogJoystickInputSource(string sprite_name = "Joystick")
    {
        spriteName = sprite_name;
        inputSourceTextLabel = "MOVE"; // could be modified
        buttonSources = new ButtonSource[]
        {
            new ButtonSource(-1, "MOVE", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL)
        };
    }
}

public class GamepadToDigitalJoystickInputSource : InputSource
{
    /// <summary>
    /// Although it is fed from a gamepad, this source keeps four separate direction bits (1, 2, 4,
    /// 8) rather than the single -1 entry of GamepadToAnalogJoystickInputSource.
    /// </summary>
    public GamepadToDigitalJoystickInputSource(string sprite_name = "Joystick")
    {
        spriteName = sprite_name;
        inputSourceTextLabel = "MOVE"; // could be modified
        buttonSources = new ButtonSource[]
        {
            new ButtonSource(1, "UP", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
            new ButtonSource(2, "DOWN", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
            new ButtonSource(4, "LEFT", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
            new ButtonSource(8, "RIGHT", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL)
        };
    }
}

public class GamepadToDigitalJoystickFireInputSource : InputSource
{
    /// <summary>
    /// The direction labels map to 0x100 (256), 0x40 (64), 0x80 (128) and 0x20 (32), none of which
    /// overlap the 1, 2, 4, 8 move bits. The values are not in label order: "UP" gets the highest
    /// bit.
    /// </summary>
    public GamepadToDigitalJoystickFireInputSource(string sprite_name = "Joystick")
    {
        spriteName = sprite_name;
        inputSourceTextLabel = "FIRE"; // could be modified
        buttonSources = new ButtonSource[]
        {
            new ButtonSource(0x100, "UP", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
            new ButtonSource(0x40, "DOWN", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
            new ButtonSource(0x80, "LEFT", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
            new ButtonSource(0x20, "RIGHT", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL)
        };
    }

}

public class KeyboardToAnalogJoystickFireInputSource : InputSource
{
    /// <summary>
    /// Builds the same 0x100, 0x40, 0x80, 0x20 table as GamepadToDigitalJoystickFireInputSource,
    /// with "Fire" as the source label.
    /// </summary>
    public KeyboardToAnalogJoystickFireInputSource(string sprite_name = "Joystick")
    {
        spriteName = sprite_name;
        inputSourceTextLabel = "Fire";
        buttonSources = new ButtonSource[]
        {
            new ButtonSource(0x100, "UP", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
            new ButtonSource(0x40, "DOWN", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
            new ButtonSource(0x80, "LEFT", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
            new ButtonSource(0x20, "RIGHT", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL)
        };
    }
}

public class KeyboardToHorizontalSpinnerSource : InputSource
{
    /// <summary>
    /// Lists only the horizontal bits 4 and 8, so the array has two entries and the up and down
    /// values are absent.
    /// </summary>
    public KeyboardToHorizontalSpinnerSource(string sprite_name = "Spinner")
    {
        spriteName = sprite_name;
        inputSourceTextLabel = "MOVE"; // could be modified
        buttonSources = new ButtonSource[]
        {            
            new ButtonSource(4, "LEFT", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL),
            new ButtonSource(8, "RIGHT", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL)
        };
    }
}

public class GamepadToHorizontalSpinnerSource : InputSource
{
    /// <summary>
    /// Has a single -1 "MOVE" entry, like the gamepad analog sources.
    /// </summary>
    public GamepadToHorizontalSpinnerSource(string sprite_name = "Spinner")
    {
        spriteName = sprite_name;
        inputSourceTextLabel = "MOVE"; // could be modified
        buttonSources = new ButtonSource[]
        {
            new ButtonSource(-1, "MOVE", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL)
        };
    }
}
