/*
 * Declares a control-type enum and small data classes for a configuration menu: ControlSet ties a
 * named action to its gamepad button ids, keys and a common flag, and PlayerControls holds an
 * array of ControlSets; the MonoBehaviour's own Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class ConfigMenu : MonoBehaviour
{
    public enum ControlType { oneAxisRelative, oneAxisAbsolute, twoAxisRelative, twoAxisAbsolute };

    public class Mapping
    {
        KeyCode[] key;
        uint[] button;
        uint[] axis;
    }
    
    private class DirectionKeys
    {
        KeyCode left;
        KeyCode right;
        KeyCode up;
        KeyCode down;
        uint[] button;

    }
    
    private class Control
    {
        ControlType type;
        string name;
        uint action;
        bool isDigital;
        bool isGlobal;
    }

    private class ControlSet
    {
        /// <summary>
        /// Stores the given arrays by reference, so later changes to the caller's arrays show
        /// through this set.
        /// </summary>
        public ControlSet(string name, uint action, bool isCommon, uint[] buttons, KeyCode [] keys)
        {
	        this.name = name;
            this.action = action;
            this.buttons = buttons;
            this.keys = keys;
            this.isCommon = isCommon;
        }
        
        public string name;
        public uint action;
	    public uint [] buttons;
	    public KeyCode [] keys;
	    public bool isCommon;
    }

    private class PlayerControls
    {
        public PlayerControls(ControlSet[] controls)
        {
            controlConfigs = controls;
        }
        
        public ControlSet[] controlConfigs;
    }

    // Use this for initialization
    void Start ()
    {
    }
    
    // Update is called once per frame
    void Update ()
    {
    }
}
