using UnityEngine;
using UnityEngine.UI;
using BrireVio.Utils;


/// <summary>
/// Shows speed, gear, rpm and odometer in the player's chosen units.
/// </summary>
public class AIM_CarDashboard : MonoBehaviour
{
    private AIM_CarInput _carInput;
    private ActionPhaseLogic _carLoader;
    public Text speedLabel;
    public Text speedUnitLabel;
    public Text gearLabel;
    public Text odometerLabel;
    public Text odometerUnitLabel;
    public Slider rpmSlider;
    private int currentSpeed;
    private ManagerPlayerData managerPlayerData;
    private PlayerInfo playerInfo;
    private BrireVio.Utils.UnitSystem units;
    /// <summary>
    /// The last shown values let the labels be rebuilt only when something changes.
    /// </summary>
    private int lastSpeed;
    private string gear;
    private int currentGear;
    private int lastGear;
    private string distanceString;
    /// <summary>
    /// The distance is a float, so compare against the last value rather than testing for equality
    /// after the unit conversion.
    /// </summary>
    private float lastDistance;
    private float currentDistance;

    public void OnEnable() { }
    public void OnDisable() { }

    private void Start() { }
    private void OnUnitsChanged() { }

    public void CarInputChange(AIM_CarInput carinput) { }

    private void Update() { }

    private void UpdateDashboardValues() { }

    private float Get_CurrentSpeed() { return default; }
    private int  Get_CurrentGear() { return default; }

    private bool CheckGear() { return default; }
    private void Update_CurrentGearString() { }

    /// <summary>
    /// Returns a value for rpmSlider, so keep it within the slider's range.
    /// </summary>
    private float Get_Normalized_RPM() { return default; }
    private bool  CheckDistanceDriven() { return default; }
    private void  UpdateDistanceDriven() { }

    private void UpdateUnits(BrireVio.Utils.UnitSystem unitSystem) { }
}
