/// <summary>
/// Names the widget that a MappableEmulatorButton focuses through SetActiveUIElement.
/// </summary>
public enum ActiveUIWidget {
	UI_EmulatorButton,
	UI_AnalogInput,
	UI_AnalogSensitivity
}
