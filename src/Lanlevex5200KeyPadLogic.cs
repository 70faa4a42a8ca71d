/// <summary>
/// Per-game description of how mouse and d-pad input map between joystick and keypad on the Lanlevex
/// 5200.
/// </summary>
public class Lanlevex5200KeyPadLogic 
{
    // Each Lanlevex 5200 Game has differnet behaviors for the keypad.
    public enum MouseFunctionality
    {
        Joystick,       // Moving mouse always Joystick controls.
        JoystickStar,   // Right Mouse Button = Keypad '*' Button Press, Default Joystick Control ( JosyPro3D ).
        Keypad          // Moving the mouse always triggers Keypad press.
    }

    public enum DpadFunctionality
    {
        AlwaysJoystick, // Dpad Always Joystick Controls.
        /// <summary>
        /// Under UserSetting the keypad hide delay follows the player's keypad_hide option.
        /// </summary>
        UserSetting,    // Keypad with options Never, 2, 5, 10, 30 seconds or always on.
        AlwaysKeypad    // Keypad Always Shows With No Fadeout.
    }

    public int gameID;
    public bool p1_InGameSummon;            // Can a game "call" for P1 Keypad in game.
    public bool p2_InGameSummon;            // Can a game "call" for P2 Keypad in game.
    public MouseFunctionality mouseInGame;  // Mouse Behavior.
    public DpadFunctionality dpadInGame;    // Dpad Behavior.
    /// <summary>
    /// When set, the log text is also drawn at the bottom of the cabinet.
    /// </summary>
    public bool hasSecondaryText;           // Some games require the Log to appear at the bottom of the cabinet,
                                            //  so I'm adding this so log also appears at the bottom.

    public Lanlevex5200KeyPadLogic(int game_id, bool p1_in_game_summons, bool p2_in_game_summons,
        MouseFunctionality mouse_in_game, DpadFunctionality dpad_in_game, bool has_secondary_text)
    {
        // Plain value holder; the constructor only copies its arguments and checks none of them.
        this.gameID = game_id;
        this.p1_InGameSummon = p1_in_game_summons;
        this.p2_InGameSummon = p2_in_game_summons;
        this.mouseInGame = mouse_in_game;
        this.dpadInGame = dpad_in_game;
        this.hasSecondaryText = has_secondary_text;
    }
}
