/*
 * Base for the layouts; each derived class fills inputSources in its constructor.
 */
using UnityEngine;

public class UI_GameControlsLayout
{
	public InputSource[] inputSources;
}
