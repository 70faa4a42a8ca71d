using System;
using UnityEngine;

public class GamePad : MonoBehaviour
{
	/// <summary>
	/// The states array, the loops and ReadAnyController all hard-code 4 as well, so changing this
	/// alone does not change the controller count.
	/// </summary>
	public const int maximumControllers = 4;
	private const float deadzone = 0.25f;

	public class State
	{
		public string deviceName;
		public uint buttons;
		public Axis[] axes;
		public uint disabledButtons;
		public int port;
	}

	public GamePad.State[] states = new GamePad.State[4];

	public class Buttons
	{
		public const uint dPadUp      = (0x00000001);
		public const uint dPadDown    = (0x00000002);
		public const uint dPadLeft    = (0x00000004);
		public const uint dPadRight   = (0x00000008);
		public const uint a           = (0x00000010);
		public const uint back        = (0x00000020);
		public const uint b           = (0x00000040);
		public const uint x           = (0x00000080);
		public const uint y           = (0x00000100);
		public const uint l           = (0x00000200);
		public const uint r           = (0x00000400);
		public const uint lt          = (0x00000800);
		public const uint rt          = (0x00001000);
		public const uint lsUp        = (0x00002000);
		public const uint lsDown      = (0x00004000);
		public const uint lsLeft      = (0x00008000);
		public const uint lsRight     = (0x00010000);
		public const uint rsUp        = (0x00020000);
		public const uint rsDown      = (0x00040000);
		public const uint rsLeft      = (0x00080000);
		public const uint rsRight     = (0x00100000);
		public const uint ls          = (0x00200000);
		public const uint rs          = (0x00400000);
		public const uint start       = (0x00800000);
	}

	public class Axis
	{
		public const int dPadH       = (0);	// left is negative
		public const int dPadV       = (1);
		public const int leftStickH  = (2);	// left is negative
		public const int leftStickV  = (3);	// up is negative
		public const int rightStickH = (4);	// left is negative
		public const int rightStickV = (5);	// up is negative
		public const int leftTrigger = (6);
		public const int rightTrigger= (7);
		public const int totalAxes   = (8);

		public float prevChangedValue;
		public float changedValue;
		public float value;
		public bool isEnabled;
		public bool haveBaseline;
	}

    private bool use_unity_controls;


	public void Initialize()
	{
		for (int i = 0; i < maximumControllers; ++i)
		{
			InitializeGamePad(i);
		}

	    string cmd_line = FOCAL_Lanlevex.FOCAL_GetCommandLine();
	    // This is a case-insensitive substring test, so the flag is found anywhere on the command
	    // line.
	    this.use_unity_controls = cmd_line.ToLower().Contains("-use-unity-controls");
	    print("command line: " + cmd_line);
	    print("use_unity_controls = " + this.use_unity_controls);


	    string[] names = Input.GetJoystickNames();
	    string s = names.Length + " Joystick Names:\n";
	    for (int i = 0; i < names.Length; ++i)
	    {
	        s += "\t" + i + " " + names[i];
	        s += "\n";
	    }
	    print(s);
	}


	private void InitializeGamePad(int player)
	{
		if (player >= 0 && player < maximumControllers)
		{
			states[player] = new State();
			states[player].buttons = 0;
			// All bits are set so that ProcessAnyController starts by masking every button, until
			// each one is first seen released.
			states[player].disabledButtons = UInt32.MaxValue;
			states[player].axes = new Axis[Axis.totalAxes];
			states[player].port = -1;
			for (int ax = 0; ax < Axis.totalAxes; ++ax)
			{
				states[player].axes[ax] = new Axis();
				states[player].axes[ax].prevChangedValue = 0.0f;
				states[player].axes[ax].value = 0.0f;
				states[player].axes[ax].changedValue = 0.0f;
				states[player].axes[ax].isEnabled = false;
				states[player].axes[ax].haveBaseline = false;
			}
		}
	}


	public static int xboxControllerCount = 0;
    public static int genericControllerCount = 0;

	public void ReadControllers()
	{
	    if (!use_unity_controls)
	    {
	        // Old code using asset's plugin
	        for (int i = 0; i < maximumControllers; ++i)
	        {
	            float[] axes = new float[Axis.totalAxes];
	            FOCAL_Lanlevex.FOCAL_CheckController(i);
	            states[i].buttons = FOCAL_Lanlevex.FOCAL_XInputGetControls(i, axes);

	            // 0x80000000 is the only value the plugin path treats as no controller. It resets
	            // that slot to the empty state with port -1.
	            if (states[i].buttons == 0x80000000)
	            {
	                InitializeGamePad(i);
	            }
	            else
	            {
	                // various values are supported.
	                states[i].deviceName = "?";
	                // The device name and port are set on every successful read, so slot i always
	                // maps to plugin controller i.
	                states[i].deviceName = "Xbox-style via XInput";
	                states[i].port = i;	// 4 controllers available

	                for (int j = 0; j < axes.Length; ++j)
	                {
	                    states[i].axes[j].value = axes[j];
	                }

	                ProcessAnyController(states[i]);
	            }
	        }
	        return;
	    }

	    string[] foundNames = Input.GetJoystickNames();

	    for (int player_num = 0; player_num < 4; player_num++)
	    {
	        State state = states[player_num];
	        // Any joystick name still at the same index is nulled in foundNames, so the assignment
	        // loop below skips it. A pad whose index or name changed is dropped and can be
	        // assigned again below as a new device.
	        if (state.port != -1)
	        {
	            if (state.port < foundNames.Length && state.deviceName == foundNames[state.port])
	            {
	                // old device is still present, leave it alone
	                foundNames[state.port] = null;
	            }
	            else
	            {
	                // old device is gone, need to reinitialize
	                InitializeGamePad(player_num);
	            }
	        }
	    }

	    // now to match up any new devices found
	    for (int found_num = 0; found_num < foundNames.Length; found_num++)
	    {
	        // Empty names are skipped, so empty entries in the engine list never take a slot. Each
	        // new name goes to the lowest free slot. Devices beyond the four slots are ignored.
	        if (foundNames[found_num] != null && foundNames[found_num] != "")
	        {
	            for (int player_num = 0; player_num < 4; player_num++)
	            {
	                State st = states[player_num];
	                if (st.port == -1)
	                {
	                    st.port = found_num;
	                    st.deviceName = foundNames[found_num];
	                    break;
	                }
	            }
	        }
	    }

	    // now to read out the input from assigned devices
	    xboxControllerCount = 0;
	    genericControllerCount = 0;
	    for (int player_num = 0; player_num < 4; player_num++)
	    {
	        if (states[player_num].port != -1)
	        {
	            string name = states[player_num].deviceName;

	            // Xbox 360 controller seen as variously:
	            // Linux:
	            // Xbox 360 Wireless Receiver (XBOX)
	            // 
	            // Windows:
	            // Controller (Xbox 360 For Windows)
	            // XBOX 360 For Windows (Controller)
	            // 
	            // Mac
	            // Microsoft Xbox 360 Wireless Receiver for Windows

	            bool found_xbox = false;

	            // probably could do this with a regex expression,
	            // but having 3 different types may encounter some
	            // extra cases where breaking it up seems better.

	            if (name.ToLower().Contains("xbox") ||
	                name.ToLower().Contains("x-box") ||
	                found_xbox)
	            {
	                xboxControllerCount++;
	                ReadXbox360Windows(player_num);
	            }
	            else
	            {
	                genericControllerCount++;
	                ReadGenericWindows(player_num);
	            }

	            ProcessAnyController(states[player_num]);
	        }
	    }
	}

    public static Vector2 DeadZone(Vector2 value)
	{
		return new Vector2(DeadZone(value.x), DeadZone(value.y));
	}


	public static float DeadZone(float value)
	{	// Produces the effect of 0 in the center. 
		// Values inside ±0.25 become 0. Values outside are rescaled so the output still reaches
		// ±1, for example 0.625 gives (0.625-0.25)/0.75 = 0.5 and -1 gives -1.
		if (-deadzone < value && value < deadzone)		
			value = 0.0f;
		else if (value > 0.0f)
			value = (value - deadzone)/(1.0f-deadzone);
		else 
			value = (value - (-deadzone))/(1.0f-deadzone);
				
		return value;
	}


	private void ReadXbox360Windows(int device)
	{	// axes on/off (enable), value, e.g. down is -1.0
		// Pairs of engine axis number and Axis index. The lookup name is "Axis<n>_<port>", so an
		// input axis with each such name must exist for every port in use.
		uint[] axis_map = 
		{
			1, Axis.leftStickH,
			2, Axis.leftStickV,
			4, Axis.rightStickH,
			5, Axis.rightStickV,
			6, Axis.dPadH,
			7, Axis.dPadV,
			9, Axis.leftTrigger,
			10, Axis.rightTrigger
		};

		// seen on/off
		uint[] button_map = 
		{
			// map directly onto button bits. No other mapping
			0, GamePad.Buttons.a,
			1, GamePad.Buttons.b,
			2, GamePad.Buttons.x,
			3, GamePad.Buttons.y,
			4, GamePad.Buttons.l,
			5, GamePad.Buttons.r,
			6, GamePad.Buttons.back/*select*/,
			7, GamePad.Buttons.start,
			8, GamePad.Buttons.ls,
			9, GamePad.Buttons.rs,
		};

		    ReadAnyController(device, axis_map, button_map);
	}

	private void ReadXbox360Linux(int device)
	{	// axes on/off (enable), value, e.g. down is -1.0
		uint[] axis_map = 
		{
			1, Axis.leftStickH,
			2, Axis.leftStickV,
			4, Axis.rightStickH,
			5, Axis.rightStickV,
			7, Axis.dPadH,
			8, Axis.dPadV,
			3, Axis.leftTrigger,
			6, Axis.rightTrigger
		};

		// seen on/off
		uint[] button_map = 
		{
			// map directly onto button bits. No other mapping
			0, GamePad.Buttons.a,
			1, GamePad.Buttons.b,
			2, GamePad.Buttons.x,
			3, GamePad.Buttons.y,
			4, GamePad.Buttons.l,
			5, GamePad.Buttons.r,
			6, GamePad.Buttons.back/*select*/,
			7, GamePad.Buttons.start,
			9, GamePad.Buttons.ls,
			10, GamePad.Buttons.rs,
			13, GamePad.Buttons.dPadUp,
			14, GamePad.Buttons.dPadDown,
			11, GamePad.Buttons.dPadLeft,
			12, GamePad.Buttons.dPadRight,
		};

		ReadAnyController(device, axis_map, button_map);

	    // up to wacky on linux
	    states[device].axes[Axis.dPadV].value = -states[device].axes[Axis.dPadV].value;
	}

	private void ReadXbox360Mac(int device)
	{	// axes on/off (enable), value, e.g. down is -1.0
		uint[] axis_map = 
		{
			1, GamePad.Axis.leftStickH,
			2, GamePad.Axis.leftStickV,
			3, GamePad.Axis.rightStickH,
			4, GamePad.Axis.rightStickV,
			5, GamePad.Axis.leftTrigger,
			6, GamePad.Axis.rightTrigger,
		};

		// seen on/off
		uint[] button_map = 
		{
			// map directly onto button bits. No other mapping
			16, GamePad.Buttons.a,
			17, GamePad.Buttons.b,
			18, GamePad.Buttons.x,
			19, GamePad.Buttons.y,
			13, GamePad.Buttons.l,
			14, GamePad.Buttons.r,
			10, GamePad.Buttons.back/*select*/,
			9, GamePad.Buttons.start,
			11, GamePad.Buttons.ls,
			12, GamePad.Buttons.rs,
			5, GamePad.Buttons.dPadUp,
			6, GamePad.Buttons.dPadDown,
			7, GamePad.Buttons.dPadLeft,
			8, GamePad.Buttons.dPadRight
		};

		ReadAnyController(device, axis_map, button_map);
	}

	private void ReadGenericWindows(int device)
	{	// axes on/off (enable), value, e.g. down is -1.0
		uint[] axis_map = 
		{
			1, Axis.leftStickH,
			2, Axis.leftStickV,
			4, Axis.rightStickH,
			5, Axis.rightStickV,
			6, Axis.dPadH,
			7, Axis.dPadV,
			9, Axis.leftTrigger,
			10, Axis.rightTrigger
		};

		// seen on/off
		uint[] button_map = 
		{
			// map directly onto button bits. No other mapping
			0, GamePad.Buttons.a,
			1, GamePad.Buttons.b,
			2, GamePad.Buttons.x,
			3, GamePad.Buttons.y,
			4, GamePad.Buttons.l,
			5, GamePad.Buttons.r,
			6, GamePad.Buttons.back/*select*/,
			7, GamePad.Buttons.start,
			8, GamePad.Buttons.ls,
			9, GamePad.Buttons.rs,
		};

		ReadAnyController(device, axis_map, button_map);
	}

	private void ReadAnyController(int device, uint[] axis_map, uint[] button_map)
    {
	    // Only slots 0 to 3 are read. Any other slot returns with its state unchanged.
	    if (device < 0 || device >= 4)
	    {
	        return;
	    }

		State st = states[device];

		// default is all buttons off
		st.buttons = 0;
		
		int inputNumber = st.port;

		for (int i = 0; i+1 < axis_map.Length; i+=2)
		{
			float f = Input.GetAxis("Axis" + axis_map[i] + "_" + inputNumber);

			st.axes[axis_map[i+1]].value = f;
		}

		for (int i = 0; i+1 < button_map.Length; i+=2)
		{
		    // Engine joystick numbers count from 1, so port 0 is "joystick 1".
		    if (Input.GetKey("joystick " + (inputNumber + 1) + " button " + button_map[i]))
		    {
		        st.buttons |= button_map[i + 1];
		    }
		}
	}


	private void ProcessAnyController(State s)
	{
		for (int i = 0; i < Axis.totalAxes; ++i)
		{
			Axis ax = s.axes[i];
			// Each axis takes its first reading as a baseline, so a stick or trigger that rests
			// off centre at connect time does not count as a change until it moves from that
			// resting value.
			if (!ax.haveBaseline)
			{
				ax.haveBaseline = true;
				ax.prevChangedValue = ax.value;
			}
		}

		// disabledButtons starts all ones and keeps only the bits pressed on every read since
		// reset. A bit stays set while it reads held from the start, so a button that reports held
		// on connect stays masked until it is first seen released. Once cleared, a bit never comes
		// back until the pad is reinitialized.
		s.disabledButtons &= s.buttons;
		s.buttons &= ~s.disabledButtons;	// disable buttons with 0 history

		bool axisDidChange = false;
		for (int i = 0; i < s.axes.Length; ++i)
		{
			// A move of 0.01 or more from the last accepted value enables the axis for good. An
			// axis that never moves stays disabled, and the loop below forces its value to 0.
			if (Mathf.Abs(s.axes[i].value - s.axes[i].prevChangedValue) >= 0.01f)
			{
				axisDidChange = true;
				s.axes[i].isEnabled = true;
			}
		}


		if (axisDidChange)
		{	// update only a change in the axes
			for (int i = 0; i < s.axes.Length; ++i)
			{
				s.axes[i].prevChangedValue = s.axes[i].changedValue = s.axes[i].value;
			}

			// After any axis change, a trigger whose value is exactly 0 gets a changed value of
			// 0.001. A caller that tests changedValue != 0 then sees both triggers as changed on
			// the same frame as the axis that moved.
			if (s.axes[GamePad.Axis.leftTrigger].changedValue == 0.0f)
			{	// [bug-ending whack] Fixed bug on controllers where they don't register trigger first
				s.axes[GamePad.Axis.leftTrigger].changedValue = 0.001f;
			}
			if (s.axes[GamePad.Axis.rightTrigger].changedValue == 0.0f)
			{
				s.axes[GamePad.Axis.rightTrigger].changedValue = 0.001f;
			}
		}
		else
		{	// [bug-ending whack] clear the changed values
			// With no axis movement this frame, every changedValue reads 0, so changedValue holds
			// a value only on frames where some axis moved.
			for (int i = 0; i < s.axes.Length; ++i)
			{
				s.axes[i].changedValue = 0.0f;
			}
		}

		// NOTE: axis directions are different on certain platforms
		// even in different utilities around the same machine, for
		// example Input Window and identify_joystick
		//
		// given: up, right, down, left, 
		//	we want: 
		//		up, right, down, left, (windows)
		//		up, left, down, right, (linux command)
		// current: 
		//	windows mess, but works as-if up,left,down,right

		uint[] axisButton = {	
			GamePad.Axis.leftTrigger, 0, GamePad.Buttons.lt, 
			GamePad.Axis.rightTrigger, 0, GamePad.Buttons.rt, 
			GamePad.Axis.dPadH, GamePad.Buttons.dPadLeft, GamePad.Buttons.dPadRight, 
			GamePad.Axis.dPadV, GamePad.Buttons.dPadDown, GamePad.Buttons.dPadUp, 
			GamePad.Axis.leftStickH, GamePad.Buttons.lsLeft, GamePad.Buttons.lsRight, 
			GamePad.Axis.leftStickV, GamePad.Buttons.lsUp, GamePad.Buttons.lsDown, 
			GamePad.Axis.rightStickH, GamePad.Buttons.rsLeft, GamePad.Buttons.rsRight, 
			GamePad.Axis.rightStickV, GamePad.Buttons.rsUp, GamePad.Buttons.rsDown
		};

		// The table holds triples of axis, button for negative and button for positive. The
		// triggers have 0 in the negative slot, so a trigger below -0.5 sets no button. The 0.5
		// threshold lies outside the ±0.01 change test, so small jitter neither enables an axis
		// nor presses a button.
		for (int i = 0; i < axisButton.Length; i += 3)
		{
			Axis ax = s.axes[axisButton[i]];
			
			if (ax.isEnabled)
			{
				// axis uses the spring and gradually rises/falls where the button was a threshold
				// and we need a digital value instead
				if (ax.value > 0.5f)
				{
					s.buttons |= axisButton[i+2];
				}
				else if (ax.value < -0.5f)
				{
					s.buttons |= axisButton[i+1];
				}
			}
			else
			{
				// Disabled axes are zeroed after their raw value was stored, so callers read 0
				// until the axis first moves.
				ax.value = 0.0f;
			}
		}
	}
}
