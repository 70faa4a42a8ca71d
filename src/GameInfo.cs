using ScriptJunkie;
using UnityEngine;
using UnityEngine.UI;

public partial class GameInfo : MonoBehaviour
{
    /// <summary>
    /// Categories are bit flags that can be OR-ed into one int mask.
    /// </summary>
    public const int CAT_All = 1;
    /// <summary>
    /// Unlike the other single-bit values, 3 sets both the 1 and 2 bits, so it includes CAT_All's
    /// bit.
    /// </summary>
    public const int CAT_VCS = 3;
    public const int CAT_Arcade = 4;
    public const int CAT_Action = 8;
    public const int CAT_Adventure = 16;
    public const int CAT_ArcadeAtHome = 32;
    public const int CAT_Gambling = 64;
    public const int CAT_MindGames = 128;
    public const int CAT_Race = 256;
    public const int CAT_Space = 512;
    public const int CAT_Sports = 1024;
    public const int CAT_5200 = 2048;
}
