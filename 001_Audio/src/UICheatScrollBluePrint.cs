/*
 * Declares fields for blueprint cheat rows and their row template only.
 */
using UnityEngine;

public class UICheatScrollBluePrint : MonoBehaviour {
    private UICheatBluePrintScrollItem[] items;
    private GameObject scrollItemPrefab;
}
