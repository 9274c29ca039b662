/*
 * Declares a script with no members; the game scene's OSD object carries it.
 */
using UnityEngine;

public class osd : MonoBehaviour {
}
