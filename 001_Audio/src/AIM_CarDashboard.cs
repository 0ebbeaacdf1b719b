/*
 * Drives a car HUD. Each frame it reads speed, gear, normalized RPM and the player's total
 * distance, converts them to the player's unit system, and writes them to UI Text and Slider
 * elements. The car arrives through ActionPhaseLogic's NewCarInput event, or in Start if the
 * loader already held one. Last-shown values are cached so labels are rewritten only when a shown
 * value changes, and a unit change clears that cache to force a redraw.
 */
using UnityEngine;
using UnityEngine.UI;
using BrireVio.Utils;


public class AIM_CarDashboard : MonoBehaviour
{
    /// <summary>
    /// Null until a car arrives; Update does nothing while it is null.
    /// </summary>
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
    private int lastSpeed;
    private string gear;
    private int currentGear;
    private int lastGear;
    private string distanceString;
    private float lastDistance;
    private float currentDistance;

    /// <summary>
    /// The loader is captured here so OnDisable unsubscribes from the same instance it subscribed
    /// to, even if ActionPhaseLogic.Instance changes later.
    /// </summary>
    public void OnEnable()
    {
        UIUnitSystemHut.UnitsChanged += OnUnitsChanged;
        _carLoader = ActionPhaseLogic.Instance;
        if (_carLoader != null)
        {
            _carLoader.NewCarInput += CarInputChange;
        }
    }

    public void OnDisable()
    {
        UIUnitSystemHut.UnitsChanged -= OnUnitsChanged;
        if (_carLoader != null)
        {
            _carLoader.NewCarInput -= CarInputChange;
        }
    }

    /// <summary>
    /// Runs after OnEnable, so a car input the loader set before this component subscribed is taken
    /// here; without it the dashboard would stay blank until the next car change. Needs
    /// ManagerPlayerData to exist and the unit labels to be assigned, since UpdateUnits writes to
    /// them.
    /// </summary>
    private void Start()
    {
        managerPlayerData = ManagerPlayerData.Instance;
        playerInfo = managerPlayerData.GetDefaultPlayerInfo();
        UpdateUnits(playerInfo.playerPersistentData.units);
        if (_carInput == null && _carLoader != null && _carLoader.currentCarInput != null)
        {
            CarInputChange(_carLoader.currentCarInput);
        }
    }

    /// <summary>
    /// The event carries no value, so the units are read again from the stored player data.
    /// </summary>
    private void OnUnitsChanged()
    {
        UpdateUnits(playerInfo.playerPersistentData.units);
    }

    public void CarInputChange(AIM_CarInput carinput)
    {
        _carInput = carinput;
    }

    private void Update()
    {
        if (_carInput != null)
        {
            UpdateDashboardValues();
        }
    }

    /// <summary>
    /// Speed is rounded to whole units before the comparison, so 47.6 and 48.2 both show 48 and the
    /// label is not rewritten. The RPM slider is set every frame with no change check.
    /// </summary>
    private void UpdateDashboardValues()
    {
        currentSpeed = Mathf.RoundToInt(Get_CurrentSpeed());
        if (currentSpeed != lastSpeed)
        {
            speedLabel.text = currentSpeed.ToString();
            lastSpeed = currentSpeed;
        }
        if (CheckGear())
        {
            Update_CurrentGearString();
        }
        rpmSlider.value = Get_Normalized_RPM();
        if (CheckDistanceDriven())
        {
            UpdateDistanceDriven();
        }
    }

    /// <summary>
    /// The car reports metres per second. Metric converts to km/h, and any other unit system
    /// converts to mph.
    /// </summary>
    private float Get_CurrentSpeed()
    {
        float speed = _carInput.Get_CurrentSpeed();
        return units == BrireVio.Utils.UnitSystem.Metric ? Conversor.FromMSToKmH(speed) : Conversor.FromMSToMPH(speed);
    }

    private int  Get_CurrentGear() { return _carInput.Get_CurrentGear(); }

    private bool CheckGear()
    {
        currentGear = Get_CurrentGear();
        return currentGear != lastGear;
    }

    /// <summary>
    /// R reversing, N at rest, else the gear number.
    /// </summary>
    private void Update_CurrentGearString()
    {
        gear = currentGear < 0 ? "R" : currentGear == 0 ? "N" : currentGear.ToString();
        gearLabel.text = gear;
        lastGear = currentGear;
    }

    /// <summary>
    /// Maps the car's 0..1 RPM onto the slider's own range: with min 0, max 8000 and 0.5 this gives
    /// 4000. Mathf.Lerp clamps the fraction, so values outside 0..1 pin the slider at its ends.
    /// </summary>
    private float Get_Normalized_RPM()
    {
        return Mathf.Lerp(rpmSlider.minValue, rpmSlider.maxValue, _carInput.Get_NormalizedRPM());
    }

    /// <summary>
    /// Distance comes from the persisted player total rather than from the car, so the odometer
    /// shows all driving saved on the profile.
    /// </summary>
    private bool  CheckDistanceDriven()
    {
        currentDistance = playerInfo.playerPersistentData.totalMetersDriven;
        return currentDistance != lastDistance;
    }

    private void  UpdateDistanceDriven()
    {
        // One decimal place, so a converted 12.345 becomes "12.3"; the decimal separator follows
        // the current culture.
        distanceString = Conversor.FromMettersTotUnit(units, currentDistance).ToString("F1");
        odometerLabel.text = distanceString;
        lastDistance = currentDistance;
    }

    /// <summary>
    /// Sets the unit labels; the values are shown again in the new units on the next frame.
    /// </summary>
    private void UpdateUnits(BrireVio.Utils.UnitSystem unitSystem)
    {
        units = unitSystem;
        speedUnitLabel.text = Conversor.GetSpeedUnitBySystem(units);
        odometerUnitLabel.text = Conversor.GetDistanceUnitBySystem(units);
        // The redraw works by resetting these caches. The next frame's comparisons then see a
        // change for any speed or distance other than -1.
        lastSpeed = -1;
        lastDistance = -1f;
    }
}
