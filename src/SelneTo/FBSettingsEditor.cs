/*
 * An empty MonoBehaviour in the SelneTo namespace, with no members.
 */
using UnityEngine;

namespace SelneTo {
    public class FBSettingsEditor : MonoBehaviour {
    }
}
