/// <summary>
/// Project-wide constants.
/// </summary>
public static class Const
{
    public const int MAX_NUMBER_OF_PLAYERS_SUPPORTED = 4;
}
