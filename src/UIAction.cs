/*
 * Menu actions; UIControl uses each value as a keyboard bit position.
 */
using UnityEngine;

public enum UIAction
{
    None,
    Up,
    Down,
    Left,
    Right,
    Choose,
    Back,
    Tab,
    Defaults,
    ZoomIn,
    ZoomOut,
}
