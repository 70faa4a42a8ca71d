/*
 * Builds a layout with a trackball source first and three arcade buttons valued 32, 64 and 128.
 */
using UnityEngine;

public class LanlevexSoccer_GamepadLayout : UI_GameControlsLayout
{
    public LanlevexSoccer_GamepadLayout()
    {
        // There is no console start entry in this array, unlike most non-5200 layouts here. The
        // trackball source takes only an icon name.
        inputSources = new InputSource[]
        {
            new GamepadToTrackballInputSource("icon_black_trackball"),//TRACKBALL,
            new DigitalButtonInputSource(32,"KICK","icon_arcade_button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),//CONTROL,KICK
            new DigitalButtonInputSource(64,"2_4_TOGGLE","icon_arcade_button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),//CONTROL,2_4_TOGGLE
            new DigitalButtonInputSource(128,"OFFSIDE","icon_arcade_button",ButtonInfo.EmulatorButtonType.EMULATOR_BUTTON_TYPE_CONTROL,"NONE"),//CONTROL,OFFSIDE
        };
    }
}
