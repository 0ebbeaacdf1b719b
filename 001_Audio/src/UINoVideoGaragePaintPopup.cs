/*
 * Declares a Popup subclass that adds no members of its own.
 */
using BrireVio.Utils;
using GoogleMobileAds.Common;
using UnityEngine;
using UnityEngine.UI;

public class UINoVideoGaragePaintPopup : Popup
{
}
