/*
 * Declares a MonoBehaviour whose Start, Update and constructor are empty; its only content is an
 * enum naming kinds of user input device.
 */
using UnityEngine;
using UnityEngine.UI;





public class ControllerConfig : MonoBehaviour
{
    public ControllerConfig()
    {
    }

    public enum UserInputDevice
    {
        InputDevice_Keyboard,
        InputDevice_Keyboard_Mouse,
        InputDevice_Mouse_Button,
        InputDevice_Mouse_ScrollWheel,
        InputDevice_Gamepad_Button,
        InputDevice_Gamepad_Axis
    };

    void Start()
    {

    }

    void Update()
    {
    }

}
