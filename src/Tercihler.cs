/*
 * Nation colours, indexed by the int value of a UlusIsimleri name.
 */
using UnityEngine;

public class Tercihler : MonoBehaviour
{
    public static Color[] Ulus_renkleri = { Color.white, Color.green, Color.grey, Color.blue, Color.yellow, Color.clear, Color.cyan, Color.red, Color.magenta};
}
