/// <summary>
/// Fills inputSources with eleven control buttons and no mouse-input entry: nine putt strengths and
/// two rotation keys, all tagged 5200KeypadButton. Every value is a single power of two, but the
/// run is not continuous. Strengths 1 to 3 use 2^7 to 2^9 (128 to 512), strengths 4 to 6 use 2^11
/// to 2^13 (2048 to 8192), and strengths 7 to 9 use 2^15 to 2^17 (32768 to 131072).
/// Counterclockwise is 2^19 (524288) and clockwise is 2^21 (2097152). Powers such as 1024, 16384
/// and 262144 are left out. Only the two start-labelled strengths use the half-key icon.
/// </summary>
public class Lanlevex5200_MiniatureGolf_MouseLayout : UI_GameControlsLayout
{
    public Lanlevex5200_MiniatureGolf_MouseLayout()
    {
        // Each putt strength has the bit of its keypad key, as in the keyboard layout.
        inputSources = new InputSource[]
            {
                new DigitalButtonInputSource(128, "put strength 1/1-player start", "5200_Half_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
                new DigitalButtonInputSource(256, "put strength 2/2-player start", "5200_Half_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
                new DigitalButtonInputSource(512, "put strength 3", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
                new DigitalButtonInputSource(2048, "put strength 4", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
                new DigitalButtonInputSource(4096, "put strength 5", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
                new DigitalButtonInputSource(8192, "put strength 6", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
                new DigitalButtonInputSource(32768, "put strength 7", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
                new DigitalButtonInputSource(65536, "put strength 8", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
                new DigitalButtonInputSource(131072, "put strength 9", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
                new DigitalButtonInputSource(524288, "counterclockwise", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton"),
                new DigitalButtonInputSource(2097152, "clockwise", "5200_Full_Key_L", ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL, "5200KeypadButton")
            };
    }
}
