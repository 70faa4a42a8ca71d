/*
 * Polls each player's gamepad and the mouse, and serves the results to gameplay and menus as
 * static bitmask and vector queries. FixedUpdate initializes on its first call only, by fetching
 * the GamePad component and creating one PadState per player slot. On later calls it stores the
 * mouse scroll delta and buttons and asks GamePad to read the controllers. Update then copies each
 * GamePad state into the matching PadState, keeping the previous buttons for edge detection and
 * folding the left stick into menu direction bits. The static getters read those shared PadState
 * entries, so they rely on the first FixedUpdate having already run.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// ehh Controls should be controller to be consistent with it's file but i don't like renameing files outside of the unity editor
public class Controls : MonoBehaviour
{
    /// <summary>
    /// Sets the length of playerPadStates and bounds every loop over players, so valid player ids
    /// run from 0 to 3.
    /// </summary>
    public const int maximumPlayers = 4; // also in Update loop
    /// <summary>
    /// Static, so every caller sees the GamePad fetched by whichever instance initialized last; it
    /// stays null until the first FixedUpdate.
    /// </summary>
    public static GamePad gamePad = null;
    /// <summary>
    /// Slots stay null until Initialize fills them; once filled, a later Initialize keeps them
    /// rather than replacing them.
    /// </summary>
    private static PadState[] playerPadStates = new PadState[maximumPlayers];

    public enum ControlConfig
    {
        unknowConfig,
        gamePadConfig,
        keyboardConfig,
        mouseConfig
    }

    /// <summary>
    /// Bit values for mouseState.buttons; left, right and middle are the same bits as button0,
    /// button1 and button2.
    /// </summary>
    public class MouseButtons
    {
        public const uint left = 0x00000001;
        public const uint right = 0x00000002;
        public const uint middle = 0x00000004;

        public const uint button0 = 0x00000001;
        public const uint button1 = 0x00000002;
        public const uint button2 = 0x00000004;
        public const uint button3 = 0x00000008;
        public const uint button4 = 0x00000010;
        public const uint button5 = 0x00000020;
        public const uint button6 = 0x00000040;
    }

    /// <summary>
    /// Action bitmasks in which several names share one bit (fire0, A and mouse are all 0x10), so
    /// masks can be ORed together and tested with &amp;.
    /// </summary>
    public class Action
    {
        public const uint up = 0x00000001;
        public const uint down = 0x00000002;
        public const uint left = 0x00000004;
        public const uint right = 0x00000008;
        public const uint fire0 = 0x00000010; public const uint A = 0x00000010; public const uint mouse = 0x00000010;
        public const uint fire1 = 0x00000020; public const uint B = 0x00000020;
        public const uint fire2 = 0x00000040; public const uint X = 0x00000040;
        public const uint fire3 = 0x00000080; public const uint Y = 0x00000080;
        public const uint fire4 = 0x00000100; public const uint LB = 0x00000100;
        public const uint fire5 = 0x00000200; public const uint RB = 0x00000200;
        public const uint fire6 = 0x00000400; public const uint LT = 0x00000400;
        public const uint fire7 = 0x00000800; public const uint RT = 0x00000800;
        public const uint fire8 = 0x00001000;
        public const uint fire9 = 0x00002000;
        public const uint fire10 = 0x00004000;
        public const uint fire11 = 0x00008000;
        public const uint fire12 = 0x00010000;
        public const uint fire13 = 0x00020000;
        public const uint fire14 = 0x00040000;
        public const uint fire15 = 0x00080000;
        public const uint left_thumb_up = 0x00100000;
        public const uint left_thumb_down = 0x00200000;
        public const uint left_thumb_left = 0x00400000;
        public const uint left_thumb_right = 0x00800000;
        public const uint right_thumb_up = 0x01000000;
        public const uint right_thumb_down = 0x02000000;
        public const uint right_thumb_left = 0x04000000;
        public const uint right_thumb_right = 0x08000000;
        public const uint fire24 = 0x10000000;
        public const uint fire25 = 0x20000000;
        public const uint start = 0x40000000;
        public const uint button_not_assigned = 0x80000000;

        //gamepadAnalogAxes from Lanlevex800.cs
        public const int left_stick_axis = 0;
        public const int right_stick_axis = 1;

        //gamepadSingleAxes from Lanlevex800.cs
        public const int left_trigger = 0;
        /// <summary>
        /// These axis and trigger numbers are indices, not bits, and the keypad values below reuse
        /// the action bits from 0x1 upward, so neither set may be ORed into an action mask.
        /// </summary>
        public const int right_trigger = 1;

        //keyboardButtons from Lanlevex800.cs
        public const uint keypad_1 = 0x00000001;
        public const uint keypad_2 = 0x00000002;
        public const uint keypad_3 = 0x00000004;
        public const uint keypad_4 = 0x00000008;
        public const uint keypad_5 = 0x00000010;
        public const uint keypad_6 = 0x00000020;
        public const uint keypad_7 = 0x00000040;
        public const uint keypad_8 = 0x00000080;
        public const uint keypad_9 = 0x00000100;
        public const uint keypad_star = 0x00000200;
        public const uint keypad_0 = 0x00000400;
        public const uint keypad_pound = 0x00000800;

    }

    /// <summary>
    /// Rewritten every fixed step after initialization: axes holds Input.mouseScrollDelta and
    /// buttons a MouseButtons mask.
    /// </summary>
    public class MouseState
    {
        public Vector2 axes = new Vector2(0, 0);
        public uint buttons = 0;
    }

    /// <summary>
    /// A single instance shared by all callers, since the field is static.
    /// </summary>
    public static MouseState mouseState = new MouseState();

    /// <summary>
    /// Per-player snapshot filled in Update from GamePad; the prev fields hold the previous
    /// Update's values so that presses can be found by comparing the two.
    /// </summary>
    public class PadState
    {
        public uint pressedButtons = 0;
        public uint prevButtons = 0;
        /// <summary>
        /// Raw buttons plus left-stick directions; the menu queries read this instead of
        /// pressedButtons.
        /// </summary>
        public uint pressedMenuButtons = 0;
        public uint prevMenuButtons = 0;
        public float leftTrigger = 0f;
        public float rightTrigger = 0f;
        /// <summary>
        /// Copied from the changedValue that GamePad reports for axes 6 and 7, not computed here.
        /// </summary>
        public float leftTriggerChanged = 0f;
        public float rightTriggerChanged = 0f;
        public Stick leftStick = new Stick();
        public Stick rightStick = new Stick();
        /// <summary>
        /// Filled from GamePad axes 0 and 1; the sticks use axes 2 to 5 and the triggers axes 6 and
        /// 7.
        /// </summary>
        public Stick dpadAsAnalog = new Stick();

        public class Stick
        {
            public Vector2 pos = new Vector2(0, 0);
            public Vector2 changedPos = new Vector2(0, 0);
        }
    }
    
    public enum GamepadAnalogMultiAxisInput
    {
        LeftThumbStick,
        RightThumbStick,
        Dpad,
        LeftTrigger,
        RightTrigger,

        InvalidDevice
    }

    /// <summary>
    /// False until the first FixedUpdate has run Initialize.
    /// </summary>
    private bool isReady = false;

    /// <summary>
    /// Needs a GamePad component on the same GameObject, because the result of GetComponent is used
    /// without a null check. Existing slots are kept, so pad state carries over if another instance
    /// initializes again.
    /// </summary>
    void Initialize()
    {
        gamePad = this.GetComponent<GamePad>();
        gamePad.Initialize();

        for (int n = 0; n < maximumPlayers; ++n)
        {
            if (playerPadStates[n] == null)
            {
                playerPadStates[n] = new PadState();
            }
        }
    }

    void Update()
    {
        UpdateButtonStates();
    }

    /// <summary>
    /// Runs every frame, while GamePad is refreshed only in FixedUpdate, so when two frames pass
    /// without a fixed step the second one sets prev equal to pressed and a new press is visible
    /// for a single frame.
    /// </summary>
    void UpdateButtonStates()
    {
        for (int n = 0; n < maximumPlayers; ++n)
        {
            // Slots are null before Initialize; this check also keeps gamePad, which is still null
            // at that point, from being read.
            if (playerPadStates[n] != null)
            {
                // prev must be saved before pressed is overwritten, or every edge comparison would
                // see two equal values.
                playerPadStates[n].prevButtons = playerPadStates[n].pressedButtons;
                playerPadStates[n].pressedButtons = gamePad.states[n].buttons;
                playerPadStates[n].leftStick.pos.x = gamePad.states[n].axes[2].value;
                playerPadStates[n].leftStick.pos.y = gamePad.states[n].axes[3].value;
                playerPadStates[n].leftStick.changedPos.x = gamePad.states[n].axes[2].changedValue;
                playerPadStates[n].leftStick.changedPos.y = gamePad.states[n].axes[3].changedValue;
                playerPadStates[n].rightStick.pos.x = gamePad.states[n].axes[4].value;
                playerPadStates[n].rightStick.pos.y = gamePad.states[n].axes[5].value;
                playerPadStates[n].rightStick.changedPos.x = gamePad.states[n].axes[4].changedValue;
                playerPadStates[n].rightStick.changedPos.y = gamePad.states[n].axes[5].changedValue;
                playerPadStates[n].dpadAsAnalog.pos.x = gamePad.states[n].axes[0].value;
                playerPadStates[n].dpadAsAnalog.pos.y = gamePad.states[n].axes[1].value;
                playerPadStates[n].dpadAsAnalog.changedPos.x = gamePad.states[n].axes[0].changedValue;
                playerPadStates[n].dpadAsAnalog.changedPos.y = gamePad.states[n].axes[1].changedValue;
                playerPadStates[n].leftTrigger = gamePad.states[n].axes[6].value;
                playerPadStates[n].rightTrigger = gamePad.states[n].axes[7].value;
                playerPadStates[n].leftTriggerChanged = gamePad.states[n].axes[6].changedValue;
                playerPadStates[n].rightTriggerChanged = gamePad.states[n].axes[7].changedValue;
                playerPadStates[n].prevMenuButtons = playerPadStates[n].pressedMenuButtons;
                // Starts from the raw buttons, then ORs in a direction bit for each left-stick
                // axis pushed past half deflection.
                playerPadStates[n].pressedMenuButtons = gamePad.states[n].buttons;
                // The bits match Action values: x below -0.5 sets left (0x4), x above 0.5 sets
                // right (0x8), y below -0.5 sets up (0x1), y above 0.5 sets down (0x2). A stick at
                // (-0.7, 0.2) adds only 0x4.
                if (playerPadStates[n].leftStick.pos.x < -0.5)
                {
                    playerPadStates[n].pressedMenuButtons |= 0x00000004;
                }
                if (playerPadStates[n].leftStick.pos.x > 0.5)
                {
                    playerPadStates[n].pressedMenuButtons |= 0x00000008;
                }
                if (playerPadStates[n].leftStick.pos.y < -0.5)
                {
                    playerPadStates[n].pressedMenuButtons |= 0x00000001;
                }
                if (playerPadStates[n].leftStick.pos.y > 0.5)
                {
                    playerPadStates[n].pressedMenuButtons |= 0x00000002;
                }
            }
        }
    }

    void FixedUpdate()
    {
        // The first call only initializes and returns, so no mouse or pad reading happens in that
        // fixed step.
        if (!isReady)
        {
            Initialize();
            isReady = true;
            return;
        }

        //Update MouseState
        mouseState.axes = Input.mouseScrollDelta;
        // The first line replaces the bits from the last step, the rest OR in each held button.
        mouseState.buttons = Input.GetKey(KeyCode.Mouse0) ? MouseButtons.button0 : 0;
        mouseState.buttons |= Input.GetKey(KeyCode.Mouse1) ? MouseButtons.button1 : 0;
        mouseState.buttons |= Input.GetKey(KeyCode.Mouse2) ? MouseButtons.button2 : 0;
        mouseState.buttons |= Input.GetKey(KeyCode.Mouse3) ? MouseButtons.button3 : 0;
        mouseState.buttons |= Input.GetKey(KeyCode.Mouse4) ? MouseButtons.button4 : 0;
        mouseState.buttons |= Input.GetKey(KeyCode.Mouse5) ? MouseButtons.button5 : 0;
        mouseState.buttons |= Input.GetKey(KeyCode.Mouse6) ? MouseButtons.button6 : 0;

        // Update GamePadState
        gamePad.ReadControllers();
    }

    public static GamePad GetGamePad()
    {
        return gamePad;
    }

    /// <summary>
    /// A bit counts as clicked for a player when it is set now and was clear in the previous
    /// Update, and clicks from all players are combined. Example: prev 0x10 and pressed 0x11 give
    /// ~0x10 &amp; 0x11 = 0x01, so a mask of Action.up returns true. Every slot must be filled, as
    /// it is after Initialize.
    /// </summary>
    public static bool GetMenuButtonsClick(uint mask)
    {
        uint buttonsClicked = 0;
        foreach (PadState padState in playerPadStates)
        {
            buttonsClicked |= ~padState.prevMenuButtons & padState.pressedMenuButtons;
        }
        return (buttonsClicked & mask) != 0;
    }

    /// <summary>
    /// Returns a new array holding one menu mask per player slot, indexed by player id.
    /// </summary>
    public static uint[] GetRawMenuButtons() {
        uint[] buttonsPressed = new uint[playerPadStates.Length];
        for(int button = 0; button < buttonsPressed.Length; ++button)
        {
            buttonsPressed[button] = playerPadStates[button].pressedMenuButtons;
        }
        return buttonsPressed;

    }

    /// <summary>
    /// True while any player holds any bit of mask; unlike GetMenuButtonsClick, there is no edge
    /// detection.
    /// </summary>
    public static bool GetMenuButtons(uint mask)
    {
        uint buttonsDown = 0;
        foreach (PadState padState in playerPadStates)
        {
            buttonsDown |= padState.pressedMenuButtons;
        }
        return (buttonsDown & mask) != 0;
    }

    /// <summary>
    /// Adds up the dead-zoned right sticks of all players instead of averaging them, so with
    /// several pads the result can exceed what a single stick gives.
    /// </summary>
    public static Vector2 GetMenuStick()
    {
        Vector2 radialPos = new Vector2(0, 0);
        foreach (PadState padState in playerPadStates)
        {
            radialPos += GamePad.DeadZone(padState.rightStick.pos);
        }
        return radialPos;
    }

    // for menu navigation, track motions of the combined menu stick
    public static Vector2 GetMenuMouse()
    {
        // Example: a combined stick of (0.5, -0.2) becomes (25, -10).
        return GetMenuStick() * 50f;
    }

    /// <summary>
    /// playerID must be 0 to maximumPlayers - 1, or the array access throws
    /// IndexOutOfRangeException.
    /// </summary>
    public static uint GetButtons(int playerID)
    {
        return playerPadStates[playerID].pressedButtons;
    }

    /// <summary>
    /// Returns the live shared object, so its fields change after every Update.
    /// </summary>
    public static PadState GetPadState(int player_id)
    {
        return playerPadStates[player_id];
    }
    /// <summary>
    /// Tests raw bits in a fixed priority order and returns only the first match, as an Action
    /// value. Raw bits are remapped rather than passed through: 0x40 gives B (0x20), 0x800000 gives
    /// start (0x40000000), and 0x2000 to 0x100000 give the thumb directions. Raw 0x41 returns up
    /// because 0x1 is checked first, and a set holding only unchecked bits such as 0x20 returns 0.
    /// </summary>
    public static uint GetAbstractButtonPressed(int player_id)
    {
        uint buttons = playerPadStates[player_id].pressedButtons;
        if (buttons == 0)
        {
            return 0;
        }
        if ((buttons & 0x00000001) > 0)
        {
            return Action.up;
        }
        if ((buttons & 0x00000002) > 0)
        {
            return Action.down;
        }
        if ((buttons & 0x00000004) > 0)
        {
            return Action.left;
        }
        if ((buttons & 0x00000008) > 0)
        {
            return Action.right;
        }
        if ((buttons & 0x00000010) > 0)
        {
            return Action.A;
        }
        if ((buttons & 0x00000040) > 0)
        {
            return Action.B;
        }
        if ((buttons & 0x00000080) > 0)
        {
            return Action.X;
        }
        if ((buttons & 0x00000100) > 0)
        {
            return Action.Y;
        }
        if ((buttons & 0x00000200) > 0)
        {
            return Action.LB;
        }
        if ((buttons & 0x00000400) > 0)
        {
            return Action.RB;
        }
        if ((buttons & 0x00000800) > 0)
        {
            return Action.LT;
        }
        if ((buttons & 0x00001000) > 0)
        {
            return Action.RT;
        }
        // start is checked before the thumb-direction bits, so it wins when both are held.
        if ((buttons & 0x00800000) > 0)
        {
            return Action.start;
        }
        if ((buttons & 0x00002000) > 0)
        {
            return Action.left_thumb_up;
        }
        if ((buttons & 0x00004000) > 0)
        {
            return Action.left_thumb_down;
        }
        if ((buttons & 0x00008000) > 0)
        {
            return Action.left_thumb_left;
        }
        if ((buttons & 0x00010000) > 0)
        {
            return Action.left_thumb_right;
        }
        if ((buttons & 0x00020000) > 0)
        {
            return Action.right_thumb_up;
        }
        if ((buttons & 0x00040000) > 0)
        {
            return Action.right_thumb_down;
        }
        if ((buttons & 0x00080000) > 0)
        {
            return Action.right_thumb_left;
        }
        if ((buttons & 0x00100000) > 0)
        {
            return Action.right_thumb_right;
        }
      
          return 0;
    }

    /// <summary>
    /// Uses the same raw-to-Action mapping as GetAbstractButtonPressed but ORs every match
    /// together; raw 0x50 gives A | B = 0x30, and raw bits without a check are dropped.
    /// </summary>
    public static uint GetAbstractButtonsPressed(int player_id)
    {
        uint buttons = playerPadStates[player_id].pressedButtons;
        uint result = 0;
        if (buttons == 0)
        {
            return result;
        }
        if ((buttons & 0x00000001) > 0)
        {
            result |= Action.up;
        }
        if ((buttons & 0x00000002) > 0)
        {
            result |= Action.down;
        }
        if ((buttons & 0x00000004) > 0)
        {
            result |= Action.left;
        }
        if ((buttons & 0x00000008) > 0)
        {
            result |= Action.right;
        }
        if ((buttons & 0x00000010) > 0)
        {
            result |= Action.A;
        }
        if ((buttons & 0x00000040) > 0)
        {
            result |= Action.B;
        }
        if ((buttons & 0x00000080) > 0)
        {
            result |= Action.X;
        }
        if ((buttons & 0x00000100) > 0)
        {
            result |= Action.Y;
        }
        if ((buttons & 0x00000200) > 0)
        {
            result |= Action.LB;
        }
        if ((buttons & 0x00000400) > 0)
        {
            result |= Action.RB;
        }
        if ((buttons & 0x00000800) > 0)
        {
            result |= Action.LT;
        }
        if ((buttons & 0x00001000) > 0)
        {
            result |= Action.RT;
        }
        if ((buttons & 0x00800000) > 0)
        {
            result |= Action.start;
        }
        if ((buttons & 0x00002000) > 0)
        {
            result |= Action.left_thumb_up;
        }
        if ((buttons & 0x00004000) > 0)
        {
            result |= Action.left_thumb_down;
        }
        if ((buttons & 0x00008000) > 0)
        {
            result |= Action.left_thumb_left;
        }
        if ((buttons & 0x00010000) > 0)
        {
            result |= Action.left_thumb_right;
        }
        if ((buttons & 0x00020000) > 0)
        {
            result |= Action.right_thumb_up;
        }
        if ((buttons & 0x00040000) > 0)
        {
            result |= Action.right_thumb_down;
        }
        if ((buttons & 0x00080000) > 0)
        {
            result |= Action.right_thumb_left;
        }
        if ((buttons & 0x00100000) > 0)
        {
            result |= Action.right_thumb_right;
        }

        return result;
    }
}
