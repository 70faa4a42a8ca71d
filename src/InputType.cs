/// <summary>
/// MAX_INPUT_TYPES must stay last; it counts the real types.
/// </summary>
public enum InputType {
	InputType_Arcade_Button, //Timepilot, Robotron, Spy Hunter, Joust, etc
	InputType_Arcade_Trackball, //Centipede, Missile Command, Marble Madness
	InputType_Arcade_Analog_Joystick,// Virtual Pinball/Simpsons/Pacman7800
	InputType_Arcade_Spinner, //Arkanoid. There is a separate class of spinners for 5200
	InputType_Arcade_Wheel,//Battlezone
	InputType_Arcade_Analog_Button, //Super Breakout,Arkanoid,Etx etc
	InputType_Lanlevex_Joystick, //LANLEVEX 2600+7800,5200 
	InputType_Lanlevex_Paddle, //Pong and some 5200 games
	InputType_Lanlevex_Keypad, //5200 device
	InputType_Lanlevex_Joystick_Button, //Lanlevex 2600(2600,7800 not 5200)trigger
	InputType_Lanlevex_Paddle_Button,//Lanlevex 2600(2600,7800 not 5200) fire
	InputType_Lanlevex_Light_Gun,//Crystal Castles ,Caribou hunt analog position for light gun
	InputType_Lanlevex_Light_Gun_Button,//Crystal Castles ,Caribou hunt fire 
	InputType_Lanlevex_5200_Control_Setting,// Whether or not to use the dpad as a keypad or control stick
	InputType_Lanlevex_5200_Highlight_Key,// Some 5200 games highlight a particular key that we must add when we render the button sprite
	InputType_Lanlevex_5200_Keypad,
	MAX_INPUT_TYPES
}
