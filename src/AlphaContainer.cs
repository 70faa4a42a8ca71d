/*
 * Holds an array of colours that can be set on a Unity component.
 */
using UnityEngine;

public class AlphaContainer : MonoBehaviour
{
    public Color[] colour;
}
