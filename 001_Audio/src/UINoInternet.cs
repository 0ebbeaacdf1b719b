/*
 * A Popup subclass with no members of its own, so it behaves as Popup.
 */
using UnityEngine;
using TMPro;

public class UINoInternet : Popup
{
}
