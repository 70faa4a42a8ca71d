/// <summary>
/// Builds the Lanlevex5200 Missile Command controls, sixteen entries in all. There is a joystick
/// source and a trackball sensitivity setting, then fire and start. Digit keys 1 to 9 and three
/// option keys follow, all tagged "5200KeypadButton".
/// </summary>
public class Lanlevex5200_MissileCommand_KeyboardLayout : UI_GameControlsLayout
{
    public Lanlevex5200_MissileCommand_KeyboardLayout()
    {
        // The Lanlevex5200SensitivitySetting entry takes no bit value and carries its own
        // EMULATOR_LANLEVEX_5200_ANALOG_SENSITIVITY type instead of a button type. Digits use 128,
        // 256, 512, 2048, 4096, 8192, 32768, 65536 and 131072, skipping 1024 (start) and 16384;
        // "8/practice" is the only half-key icon. The last three keys take bits 19, 20 and 21
        // (524288, 1048576, 2097152). Adding or removing an entry means changing the 16, since C#
        // requires the size to match the initializer count.
        inputSources = new InputSource[16]
        {
            new KeyboardToLanlevexJoystickInputSource("5200_Joystick"),

            new Lanlevex5200SensitivitySetting("SENSITIVITY", "Trackball", ButtonInfo.EmulatorButtonType.EMULATOR_LANLEVEX_5200_ANALOG_SENSITIVITY), //trackball
            new DigitalButtonInputSource(32, "FIRE", "Paddle_Button", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(1024, "start_caps", "5200_Start_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(128, "1", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(256, "2", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(512, "3", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(2048, "4", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(4096, "5", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(8192, "6", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(32768, "7", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(65536, "8/practice", "5200_Half_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(131072, "9", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(524288, "1-2 players", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(1048576, "bonus", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
            new DigitalButtonInputSource(2097152, "skip waves", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton")
        };
    }
}
