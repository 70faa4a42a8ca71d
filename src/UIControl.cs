/*
 * Merges keyboard, gamepad and FOCAL_Lanlevex menu input into at most one UIAction per GetAction
 * call, with auto-repeat for held directions. Update samples the keyboard into a bitmask and
 * derives newly pressed keys, and GetAction reads those masks as Update last left them. GetAction
 * picks the first held and first clicked mapping in table order. The hold and repeat timers are
 * mirrored into CabinetSelect fields.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIControl
{
    /// <summary>
    /// Binds one action to a FOCAL_Lanlevex button mask, a Controls gamepad mask and any number of
    /// keyboard keys.
    /// </summary>
    struct InputMap
    {
        public UIAction action;
        public int steam;
        public uint gamepad;
        public List<KeyCode> keys;

        public InputMap(UIAction action, int steam, uint gamepad, List<KeyCode> keys)
        {
            this.action = action;
            this.steam = steam;
            this.gamepad = gamepad;
            this.keys = keys;
        }
    }

    /// <summary>
    /// When several inputs are active at once, GetAction takes the earliest entry in this table.
    /// </summary>
    private static readonly InputMap[] InputMappings = {
        new InputMap(UIAction.Left, 0x0004, 0x0004,
            new List<KeyCode>() { KeyCode.LeftArrow }),
        new InputMap(UIAction.Right, 0x0008, 0x0008,
            new List<KeyCode>() { KeyCode.RightArrow }),
        new InputMap(UIAction.Up, 0x0001, 0x0001,
            new List<KeyCode>() { KeyCode.UpArrow }),
        new InputMap(UIAction.Down, 0x0002, 0x0002,
            new List<KeyCode>() { KeyCode.DownArrow }),
        new InputMap(UIAction.Choose, 0x0020, 0x800010,
            new List<KeyCode>() { KeyCode.Return, KeyCode.KeypadEnter, KeyCode.Space }),
        new InputMap(UIAction.Back, 0x0040, 0x000060,
            new List<KeyCode>() { KeyCode.Escape }),
        new InputMap(UIAction.Tab, 0x2000, 0x000080,
            new List<KeyCode>() { KeyCode.Tab }),
        new InputMap(UIAction.Defaults, 0x4000, 0x000100,
            new List<KeyCode>() { KeyCode.X }),
        new InputMap(UIAction.ZoomIn, 0x0000, 0x000000,
            new List<KeyCode>() { KeyCode.Equals, KeyCode.KeypadPlus }),
        new InputMap(UIAction.ZoomOut, 0x0000, 0x000000,
            new List<KeyCode>() { KeyCode.Minus, KeyCode.KeypadMinus })
    };

    private static readonly UIAction[] repeatable =
        {UIAction.Left, UIAction.Right, UIAction.Up, UIAction.Down};

    /// <summary>
    /// Each positive value makes one GetAction call return None and decreases by one.
    /// </summary>
    public static int skip = 0;

    private static UIAction lastHold = UIAction.None;
    private static float holdTime = 0;
    private static float repeatTime = 1;
    private const float firstRepeatTime = 1;
    private const float subsequentRepeatTime = 0.1f;
    /// <summary>
    /// Bit n is set while a key mapped to the action with value n is down; the value is masked to
    /// five bits to stay inside an int.
    /// </summary>
    private static int keyBits = 0;
    private static int keyClicks = 0;

    public static void Update()
    {
        // Hold time grows only while GetAction has recorded a held action; with nothing held, the
        // repeat delay returns to one second.
        if (lastHold != UIAction.None)
        {
            holdTime += Time.deltaTime;
        }
        else
        {
            holdTime = 0;
            repeatTime = firstRepeatTime;
        }

        int oldKeyBits = keyBits;
        keyBits = 0;

        foreach (InputMap im in InputMappings)
        {
            foreach (KeyCode kc in im.keys)
            {
                if (Input.GetKey(kc))
                {
                    keyBits |= (1 << ((int) im.action & 0x1f));
                }
            }
        }

        // Keeps only bits set now but not on the previous Update, so a key counts as clicked only
        // on the Update where it goes down.
        keyClicks = ~oldKeyBits & keyBits;
    }

    public static UIAction GetAction(params UIAction[] held)
    {
        // Cleared on each call and set again only when an auto-repeat fires.
        CabinetSelect.lastHold = UIAction.None;
        if (skip > 0)
        {
            skip--;
            return UIAction.None;
        }
        if (!GameControl.hasFocus)
            return UIAction.None;

        UIAction holdAction = UIAction.None;
        foreach (InputMap im in InputMappings)
        {
            bool pressed = false;
            pressed |= FOCAL_Lanlevex.GetMenuButtons(im.steam);
            pressed |= Controls.GetMenuButtons(im.gamepad);
            pressed |= (keyBits & (1 << ((int) im.action & 0x1f))) != 0;

            if (pressed)
            {
                holdAction = im.action;
                break;
            }
        }

        UIAction clickAction = UIAction.None;
        foreach (InputMap im in InputMappings)
        {
            bool clicked = false;
            clicked |= FOCAL_Lanlevex.GetMenuButtonsClick(im.steam);
            bool hadSteamClick = clicked;
            clicked |= Controls.GetMenuButtonsClick(im.gamepad);
            clicked |= (keyClicks & (1 << ((int) im.action & 0x1f))) != 0;

            // A click that did not come from FOCAL_Lanlevex is reported to it through
            // NotUsingSteamControl.
            if (clicked && !hadSteamClick)
                FOCAL_Lanlevex.NotUsingSteamControl(-1);

            if (clicked)
            {
                clickAction = im.action;
                break;
            }
        }

        // Switching to a different held action, including releasing to None, restarts the hold
        // timer.
        if (holdAction != lastHold)
        {
            lastHold = holdAction;
            holdTime = 0;
        }

        CabinetSelect.heldAction = holdAction;
        CabinetSelect.holdTime = holdTime;
        CabinetSelect.repeatTime = repeatTime;

        // Actions the caller lists in held are returned on every call while down, bypassing the
        // repeat delay.
        if (System.Array.IndexOf(held, holdAction) >= 0)
        {
            return holdAction;
        }

        // Example: holding Right, holdTime reaches 1.02, which is over 1, so Right is returned,
        // holdTime becomes 0.02 and the delay drops to 0.1; the next Right comes once holdTime
        // passes 0.1.
        if (holdTime > repeatTime && System.Array.IndexOf(repeatable, lastHold) >= 0)
        {
            // Note: This leaves any extra hold time as an offset, to ensure there's no bias toward slowing down.
            holdTime -= repeatTime;
            repeatTime = subsequentRepeatTime;

            CabinetSelect.holdTime = holdTime;
            CabinetSelect.repeatTime = repeatTime;
            CabinetSelect.lastHold = lastHold;

            return lastHold;
        }

        return clickAction;
    }

    public static Vector2 GetStick()
    {
        // The two sources are added, so the result is not limited to unit length.
        return FOCAL_Lanlevex.GetMenuStick() + Controls.GetMenuStick();
    }

    public static Vector2 GetMouse()
    {
        return FOCAL_Lanlevex.GetMenuMouse() + Controls.GetMenuMouse();
    }
}
