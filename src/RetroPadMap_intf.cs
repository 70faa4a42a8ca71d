/// <summary>
/// Emulator button ids of the keyboard keys that the alternate layouts bind; they equal the ids the
/// main layouts of the same games give those buttons, since mappings are matched by (id, type).
/// </summary>
public enum RetroPadMap_intf
{
    RETROK_l = 32,
    RETROK_k = 64,
}
