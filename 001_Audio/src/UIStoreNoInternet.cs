/*
 * A popup with no behaviour beyond its Popup base.
 */
using UnityEngine;

public class UIStoreNoInternet : Popup
{
}
