/*
 * On Awake, localizes the Text on this object or its nearest ancestor, sets horizontal wrapping
 * with vertical overflow, and logs the result as a warning.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizeTextSiblingTextComponent : MonoBehaviour
{

    void Awake()
    {
        Text textComponent = this.transform.GetComponentInParent<Text>();

        string textToLocalize = (string)textComponent.text;

        string localText = FOCAL_Lanlevex.Loc(textToLocalize);
        textComponent.text = localText;

        textComponent.horizontalOverflow = HorizontalWrapMode.Wrap;
        textComponent.verticalOverflow = VerticalWrapMode.Overflow;

        Debug.LogWarning("Setting display string to " + localText);
    }
}
