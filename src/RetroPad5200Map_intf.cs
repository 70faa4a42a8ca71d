/// <summary>
/// Emulator button ids of the 5200 keypad and of the Fire Truck console and controls, as the main
/// layouts of the same games give them (mappings are matched by (id, type)).
/// </summary>
public enum RetroPad5200Map_intf
{
    RETROK_1P_BACK = 1,
    RETROK_1P_START = 4,
    RETROK_1P_FRONT = 4,
    RETROK_2P_START = 8,
    RETROK_5200_TURN_LEFT = 4,
    RETROK_5200_TURN_RIGHT = 8,
    RETROK_5200_TRACK_SELECT = 64,
    RETROK_5200_BELL = 128,
    RETROK_5200_KEYBOARD1 = 128,
    RETROK_5200_KEYBOARD2 = 256,
    RETROK_5200_KEYBOARD3 = 512,
    RETROK_5200_KEYBOARD4 = 2048,
    RETROK_5200_KEYBOARD5 = 4096,
    RETROK_5200_KEYBOARD6 = 8192,
    RETROK_5200_KEYBOARD7 = 32768,
    RETROK_5200_KEYBOARD8 = 65536,
    RETROK_5200_KEYBOARD9 = 131072,
    RETROK_5200_KEYBOARD0 = 524288,
    RETROK_5200_KEYBOARD_PAUSE = 1048576,
    RETROK_5200_KEYBOARD_RESET = 2097152,
}
