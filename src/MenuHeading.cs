using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The heading line of the menus; shows what it is given in the Text on its object.
/// </summary>
public class MenuHeading : MonoBehaviour
{
    public void SetText(string text)
    {
        GetComponent<Text>().text = text;
    }
}
