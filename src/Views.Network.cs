using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The network play views: the host icon.
/// </summary>
public static partial class Views
{
    public static GameObject HostIconView()
    {
        GameObject icon = ViewParts.Node("HostIcon", null);
        icon.AddComponent<ButtonPanel>();
        icon.AddComponent<HostIcon>();
        ViewParts.Button("HostButton", icon, "Hosting", 0);
        return icon;
    }
}
