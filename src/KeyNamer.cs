/*
 * Turns a Unity KeyCode into a short text label for display. KeyNamer.Translate gives fixed
 * abbreviations or symbols for keypad keys, arrows, modifiers, punctuation, main-row digits and
 * mouse buttons, and falls back to the enum name for any other key. It keeps no state, so calls
 * need no set order.
 */
using UnityEngine;

/// <summary>
/// Has no fields, and its one method is static, so callers use the type name and never need an
/// instance.
/// </summary>
class KeyNamer
{
    /// <summary>
    /// Finds the label through a single switch in which every case returns at once, so cases never
    /// fall through. For example, Keypad7 gives "Num 7" and Alpha7 gives "7", so the two seven keys
    /// stay distinct.
    /// </summary>
    public static string Translate(KeyCode code)
    {
        switch (code)
        {
            case KeyCode.Backspace:
                return "BkSpc";

            case KeyCode.Delete:
                return "Del";

            case KeyCode.Escape:
                return "Esc";

            // Keypad digits and operators get a "Num " prefix so they don't read the same as the
            // main-row keys, e.g. KeypadMinus gives "Num -" while Minus gives "-".
            case KeyCode.Keypad0:
                return "Num 0";

            case KeyCode.Keypad1:
                return "Num 1";

            case KeyCode.Keypad2:
                return "Num 2";

            case KeyCode.Keypad3:
                return "Num 3";

            case KeyCode.Keypad4:
                return "Num 4";

            case KeyCode.Keypad5:
                return "Num 5";

            case KeyCode.Keypad6:
                return "Num 6";

            case KeyCode.Keypad7:
                return "Num 7";

            case KeyCode.Keypad8:
                return "Num 8";

            case KeyCode.Keypad9:
                return "Num 9";

            case KeyCode.KeypadPeriod:
                return "Num .";

            case KeyCode.KeypadDivide:
                return "Num /";

            case KeyCode.KeypadMultiply:
                return "Num *";

            case KeyCode.KeypadMinus:
                return "Num -";

            case KeyCode.KeypadPlus:
                return "Num +";

            // KeypadEnter returns plain "Enter" with no Num prefix; KeyCode.Return has no case, so
            // it reaches the default and comes back as "Return".
            case KeyCode.KeypadEnter:
                return "Enter";

            case KeyCode.KeypadEquals:
                return "Num =";

            // The four arrow keys return key_-prefixed names instead of readable words, unlike
            // every other case.
            case KeyCode.UpArrow:
                return "key_Up";

            case KeyCode.DownArrow:
                return "key_Down";

            case KeyCode.RightArrow:
                return "key_Right";

            case KeyCode.LeftArrow:
                return "key_Left";

            case KeyCode.Insert:
                return "Ins";

            case KeyCode.PageUp:
                return "PgUp";

            case KeyCode.PageDown:
                return "PgDn";

            // Main-row digits return just the digit, where the default would give enum names such
            // as "Alpha3".
            case KeyCode.Alpha0:
                return "0";

            case KeyCode.Alpha1:
                return "1";

            case KeyCode.Alpha2:
                return "2";

            case KeyCode.Alpha3:
                return "3";

            case KeyCode.Alpha4:
                return "4";

            case KeyCode.Alpha5:
                return "5";

            case KeyCode.Alpha6:
                return "6";

            case KeyCode.Alpha7:
                return "7";

            case KeyCode.Alpha8:
                return "8";

            case KeyCode.Alpha9:
                return "9";

            // Punctuation and shifted-symbol keys map to the character itself; the double quote
            // and the backslash need escape sequences in their literals.
            case KeyCode.Exclaim:
                return "!";

            case KeyCode.DoubleQuote:
                return "\"";

            case KeyCode.Hash:
                return "#";

            case KeyCode.Dollar:
                return "$";

            case KeyCode.Ampersand:
                return "&";

            case KeyCode.Quote:
                return "'";

            case KeyCode.LeftParen:
                return "(";

            case KeyCode.RightParen:
                return ")";

            case KeyCode.Asterisk:
                return "*";

            case KeyCode.Plus:
                return "+";

            case KeyCode.Comma:
                return ",";

            case KeyCode.Minus:
                return "-";

            case KeyCode.Period:
                return ".";

            case KeyCode.Slash:
                return "/";

            case KeyCode.Colon:
                return ":";

            case KeyCode.Semicolon:
                return ";";

            case KeyCode.Less:
                return "<";

            case KeyCode.Equals:
                return "=";

            case KeyCode.Greater:
                return ">";

            case KeyCode.Question:
                return "?";

            case KeyCode.At:
                return "@";

            case KeyCode.LeftBracket:
                return "[";

            case KeyCode.Backslash:
                return "\\";

            case KeyCode.RightBracket:
                return "]";

            case KeyCode.Caret:
                return "^";

            case KeyCode.Underscore:
                return "_";

            case KeyCode.BackQuote:
                return "`";

            // Lock keys are shortened to one word.
            case KeyCode.CapsLock:
                return "Caps";

            case KeyCode.ScrollLock:
                return "Scroll";

            // Left and right modifier keys are kept apart, each abbreviated with an L or R prefix.
            case KeyCode.RightShift:
                return "R Shift";

            case KeyCode.LeftShift:
                return "L Shift";

            case KeyCode.RightControl:
                return "R Ctrl";

            case KeyCode.LeftControl:
                return "L Ctrl";

            case KeyCode.RightAlt:
                return "R Alt";

            case KeyCode.LeftAlt:
                return "L Alt";

            case KeyCode.LeftCommand:
                return "L Cmd";

            case KeyCode.LeftWindows:
                return "L Win";

            case KeyCode.RightCommand:
                return "R Cmd";

            case KeyCode.RightWindows:
                return "R Win";

            // Mouse0 to Mouse2 are named by button position, while Mouse3 to Mouse6 are numbered
            // by their enum index.
            case KeyCode.Mouse0:
                return "Left Button";

            case KeyCode.Mouse1:
                return "Right Button";

            case KeyCode.Mouse2:
                return "Middle Button";

            case KeyCode.Mouse3:
                return "Button 3";

            case KeyCode.Mouse4:
                return "Button 4";

            case KeyCode.Mouse5:
                return "Button 5";

            case KeyCode.Mouse6:
                return "Button 6";

            // Any code without a case, such as the letters, F keys, Space, Tab, Return or joystick
            // buttons, returns Enum.ToString, so KeyCode.A gives "A" and KeyCode.F5 gives "F5"; a
            // numeric value that is not a defined member comes back as its number.
            default:
                return code.ToString();
        }
    }
}
