/// <summary>
/// Builds the Lanlevex5200 MicroGammon controls, all tagged "5200KeypadButton". There is a joystick
/// source and a paddle button that rolls or ends a turn, then start and keys 1 to 6. Four keys
/// handle doubling, and one more handles iq select/redo.
/// </summary>
public class Lanlevex5200_MicroGammon_KeyboardLayout : UI_GameControlsLayout
{
    public Lanlevex5200_MicroGammon_KeyboardLayout()
    {
        // Digits 1 to 6 take 128, 256, 512, 2048, 4096 and 8192; after 512 the run skips 1024
        // because start holds it. The doubling keys take 32768, 65536 and 131072, leaving 16384
        // unused here. "iq select/redo" (524288) is the only half-key icon, and "toggle double"
        // takes 2097152. Each value is a distinct power of two, so any OR of pressed keys is
        // unambiguous. The size 14 is one joystick plus thirteen buttons.
        inputSources = new InputSource[14]
        {
            new KeyboardToLanlevexJoystickInputSource("5200_Joystick"),

            new DigitalButtonInputSource(32, "roll end turn", "Paddle_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(1024, "start_caps", "5200_Start_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(128, "1", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(256, "2", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(512, "3", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(2048, "4", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(4096, "5", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(8192, "6", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(32768, "accept double", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(65536, "double_cube", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(131072, "decline double", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(524288, "iq select/redo", "5200_Half_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(2097152, "toggle double", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton")
        };
    }
}
