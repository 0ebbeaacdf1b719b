/*
 * Declares the choice between metric and imperial measurement units, nothing more.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

namespace BrireVio.Utils
{
	public enum UnitSystem { Metric, Imperial};
}
