/// <summary>
/// NotSet is the zero default.
/// </summary>
public enum MouseFunctionality {
	MouseFunctionalityNotSet,
	MousePositionRelative, //Marble madness
	MouseAsTrakBall//Trakball games
}
