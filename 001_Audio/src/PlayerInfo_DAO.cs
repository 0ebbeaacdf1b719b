/*
 * Holds the player's profile settings and progress as a serializable record whose properties read
 * and write static fields of PlayerInfo_Persistent rather than its own fields. The record's
 * private fields matter only around serialization: before writing, CarryValues copies the statics
 * into them, and after reading, copies them back into the statics. Setters for distance, currency,
 * volume and units raise their change callbacks only when the value differs. The car and
 * starter-pack setters notify the products system instead. Each new instance creates its own
 * PlayerInfo_Persistent bound to it.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using BrireVio.Utils;
using UnityEngine;

/// <summary>
/// Serializable profile record; getters and setters work on the PlayerInfo_Persistent statics, and
/// the record's fields carry them when it is written and read back.
/// </summary>
[Serializable]
public class PlayerInfo_DAO : DAO
{
	/// <summary>
	/// Callbacks are marked NonSerialized and XmlIgnore so neither binary nor XML serialization
	/// writes their subscribers; only the setters below raise them.
	/// </summary>
	[NonSerialized, XmlIgnore]
	public Action<int> TotalCurrencyChanged;

	[NonSerialized, XmlIgnore]
	public Action<float> TotalDistanceChanged;

	[NonSerialized, XmlIgnore]
	public Action<float> DistanceChanged;

	[NonSerialized, XmlIgnore]
	public Action<UnitSystem> UnitSystemChanged;

	[NonSerialized, XmlIgnore]
	public Action<float> MusicVolumeChange;

	/// <summary>
	/// The persistent record whose values this DAO reads and writes.
	/// </summary>
	[NonSerialized, XmlIgnore]
	public PlayerInfo_Persistent data;

	/// <summary>
	/// Each construction creates a new PlayerInfo_Persistent bound to this record; the values the
	/// properties use still live in that class's static fields, so all instances see the same ones.
	/// </summary>
	public PlayerInfo_DAO()
	{
		data = new PlayerInfo_Persistent(this);
	}

	/// <summary>
	/// Serialized copy of the total distance, filled and read back only by CarryValues.
	/// </summary>
	[SerializeField]
	private float _totalMetersDriven_low;

	[SerializeField]
	private float _totalMetersDriven_high;

	/// <summary>
	/// The totalMetersDriven setter overwrites this with the old total before it computes the
	/// delta.
	/// </summary>
	[NonSerialized]
	private float _previousTotalDistance = ((!PlayerInfo_Persistent.firstSession) ? (-1) : 0);

	[NonSerialized]
	private bool _metersDrivenInited;

	[SerializeField]
	private int _totalCurrency_low;

	[SerializeField]
	private int _totalCurrency_high;

	[SerializeField]
	private CarID _selectedCar;

	[SerializeField]
	private LocalizationManager.Language _currentLanguage;

	[SerializeField]
	private float _musicVolume = 1f;

	[SerializeField]
	private UnitSystem _units;

	[SerializeField]
	private ControlType _controlType;

	[SerializeField]
	private AIM_CarInput.DrivingAssistsMode _absMode;

	[SerializeField]
	private AIM_CarInput.DrivingAssistsMode _tcMode;

	[SerializeField]
	private AIM_CarInput.DrivingAssistsMode _espMode;

	[SerializeField]
	private ManagerAnalytics.PhotoMode_Use _photoModeUse;

	[SerializeField]
	private ManagerAnalytics.Camera_Use _cameraUse;

	[SerializeField]
	private bool _usedFlyFeature;

	/// <summary>
	/// Kept only on this instance and not serialized, unlike the other flags, which live in
	/// PlayerInfo_Persistent statics.
	/// </summary>
	[NonSerialized]
	private bool _firstSession;

	[SerializeField]
	private bool _hasRemoveAds;

	[SerializeField]
	private bool _starterPackConsumed;

	/// <summary>
	/// These private fields have no SerializeField, so Unity's serializer skips them, while
	/// formatters that write all fields of a Serializable class include them.
	/// </summary>
	private bool _starterPackDoorShowed;

	private bool _rateUsclicked;

	private bool _rateUsShowed;

	private int _offerRemoveAdshowed = -1;

	private string _userIDAuthToken = string.Empty;

	/// <summary>
	/// A new total raises TotalDistanceChanged with it and DistanceChanged with the metres added.
	/// </summary>
	public float totalMetersDriven
	{
		get
		{
			return PlayerInfo_Persistent._totalMetersDriven;
		}
		// Example: a total of 1000 set to 1250 stores 1250, raises TotalDistanceChanged(1250),
		// raises GarageUpdated, then DistanceChanged(250); setting 1250 again does nothing.
		set
		{
			if (PlayerInfo_Persistent._totalMetersDriven != value)
			{
				// Must be captured before the static is overwritten, or the delta passed to
				// DistanceChanged would be zero.
				_previousTotalDistance = PlayerInfo_Persistent._totalMetersDriven;
				PlayerInfo_Persistent._totalMetersDriven = value;
				this.TotalDistanceChanged?.Invoke(value);
				BrireVio.Events.Subscriptions.GarageUpdated.Raise();
				this.DistanceChanged?.Invoke(value - _previousTotalDistance);
			}
		}
	}

	/// <summary>
	/// Sets the total and raises no distance event.
	/// </summary>
	public float totalMetersDrivenDontCheck
	{
		get
		{
			return PlayerInfo_Persistent._totalMetersDriven;
		}
		set
		{
			PlayerInfo_Persistent._totalMetersDriven = value;
		}
	}

	public int totalCurrency
	{
		get
		{
			return PlayerInfo_Persistent._totalCurrency;
		}
		// Compares against the static value before storing and raising TotalCurrencyChanged.
		set
		{
			if (PlayerInfo_Persistent._totalCurrency != value)
			{
				PlayerInfo_Persistent._totalCurrency = value;
				this.TotalCurrencyChanged?.Invoke(value);
			}
		}
	}

	public CarID selectedCar
	{
		get
		{
			return PlayerInfo_Persistent._selectedCar;
		}
		// Unlock state is refreshed only when the car actually changes.
		set
		{
			if (PlayerInfo_Persistent._selectedCar != value)
			{
				PlayerInfo_Persistent._selectedCar = value;
				DataHolderProductsSystem.UpdateUnlocked();
			}
		}
	}

	public LocalizationManager.Language currentLanguage
	{
		get
		{
			return PlayerInfo_Persistent._currentLanguage;
		}
		set
		{
			if (PlayerInfo_Persistent._currentLanguage != value)
			{
				PlayerInfo_Persistent._currentLanguage = value;
			}
		}
	}

	public float musicVolume
	{
		get
		{
			return PlayerInfo_Persistent._musicVolume;
		}
		set
		{
			if (PlayerInfo_Persistent.musicVolume != value)
			{
				PlayerInfo_Persistent._musicVolume = value;
				this.MusicVolumeChange?.Invoke(value);
			}
		}
	}

	public UnitSystem units
	{
		get
		{
			return PlayerInfo_Persistent._units;
		}
		set
		{
			if (PlayerInfo_Persistent._units != value)
			{
				PlayerInfo_Persistent._units = value;
				this.UnitSystemChanged?.Invoke(PlayerInfo_Persistent._units);
			}
		}
	}

	public ControlType controlType
	{
		get
		{
			return PlayerInfo_Persistent._controlType;
		}
		// Also mirrors the choice into CarController_Persistent.CONTROL_TYPE, with no equality
		// check, so every assignment updates both.
		set
		{
			PlayerInfo_Persistent._controlType = value;
			CarController_Persistent.CONTROL_TYPE = value;
		}
	}

	public AIM_CarInput.DrivingAssistsMode absMode
	{
		get
		{
			return PlayerInfo_Persistent._absMode;
		}
		set
		{
			PlayerInfo_Persistent._absMode = value;
		}
	}

	public AIM_CarInput.DrivingAssistsMode tcMode
	{
		get
		{
			return PlayerInfo_Persistent._tcMode;
		}
		set
		{
			PlayerInfo_Persistent._tcMode = value;
		}
	}

	public AIM_CarInput.DrivingAssistsMode espMode
	{
		get
		{
			return PlayerInfo_Persistent._espMode;
		}
		set
		{
			PlayerInfo_Persistent._espMode = value;
		}
	}

	public ManagerAnalytics.PhotoMode_Use photoModeUse
	{
		// When the stored value is the enum's default, returns Overview and records it in this
		// instance's _photoModeUse; the static stays at the default until it is set.
		get
		{
			ManagerAnalytics.PhotoMode_Use result;
			if ((result = PlayerInfo_Persistent._photoModeUse) == default(ManagerAnalytics.PhotoMode_Use))
			{
				result = (_photoModeUse = ManagerAnalytics.PhotoMode_Use.Overview);
			}
			return result;
		}
		set
		{
			PlayerInfo_Persistent._photoModeUse = value;
		}
	}

	public ManagerAnalytics.Camera_Use cameraUse
	{
		// Same fallback as photoModeUse, with Swipe as the default.
		get
		{
			ManagerAnalytics.Camera_Use result;
			if ((result = PlayerInfo_Persistent._cameraUse) == default(ManagerAnalytics.Camera_Use))
			{
				result = (_cameraUse = ManagerAnalytics.Camera_Use.Swipe);
			}
			return result;
		}
		set
		{
			PlayerInfo_Persistent._cameraUse = value;
		}
	}

	public bool usedFlyFeature
	{
		get
		{
			return PlayerInfo_Persistent._usedFlyFeature;
		}
		set
		{
			PlayerInfo_Persistent._usedFlyFeature = value;
		}
	}

	public bool firstSession
	{
		get
		{
			return _firstSession;
		}
		set
		{
			_firstSession = value;
		}
	}

	public bool hasRemoveAds
	{
		get
		{
			return PlayerInfo_Persistent._hasRemoveAds;
		}
		set
		{
			PlayerInfo_Persistent._hasRemoveAds = value;
		}
	}

	public bool starterPackConsumed
	{
		get
		{
			return PlayerInfo_Persistent._starterPackConsumed;
		}
		// Notifies the products system only on a change to true; clearing the flag or reassigning
		// the same value raises nothing.
		set
		{
			if (value != PlayerInfo_Persistent._starterPackConsumed)
			{
				PlayerInfo_Persistent._starterPackConsumed = value;
				if (value)
				{
					DataHolderProductsSystem.NotifyStarterPackPurchased();
				}
			}
		}
	}

	public bool starterPackDoorShowed
	{
		get
		{
			return PlayerInfo_Persistent._starterPackDoorShowed;
		}
		set
		{
			PlayerInfo_Persistent._starterPackDoorShowed = value;
		}
	}

	public bool rateUsclicked
	{
		get
		{
			return PlayerInfo_Persistent._rateUsclicked;
		}
		set
		{
			PlayerInfo_Persistent._rateUsclicked = value;
		}
	}

	public bool rateUsShowed
	{
		get
		{
			return PlayerInfo_Persistent._rateUsShowed;
		}
		set
		{
			PlayerInfo_Persistent._rateUsShowed = value;
		}
	}

	public int offerRemoveAdshowed
	{
		get
		{
			return PlayerInfo_Persistent._offerRemoveAdshowed;
		}
		set
		{
			PlayerInfo_Persistent._offerRemoveAdshowed = value;
		}
	}

	/// <summary>
	/// Runs before the record is written, so the serialized fields hold the current static values.
	/// </summary>
	[OnSerializing]
	private void OnSerializing(StreamingContext context)
	{
		CarryValues(true);
	}

	/// <summary>
	/// Runs after reading, so the loaded fields replace the statics that every PlayerInfo_DAO
	/// reads. Values go in through Carry, not through the setters, so no change callbacks or
	/// product updates fire on load.
	/// </summary>
	[OnDeserialized]
	private void OnDeserialized(StreamingContext context)
	{
		CarryValues(false);
	}

	/// <summary>
	/// Copies the player's current values into the record's fields before it is written, or back
	/// from them once it is read.
	/// </summary>
	private void CarryValues(bool toRecord)
	{
		Carry(ref _totalMetersDriven_low, ref PlayerInfo_Persistent._totalMetersDriven, toRecord);
		Carry(ref _totalCurrency_low, ref PlayerInfo_Persistent._totalCurrency, toRecord);
		Carry(ref _selectedCar, ref PlayerInfo_Persistent._selectedCar, toRecord);
		Carry(ref _currentLanguage, ref PlayerInfo_Persistent._currentLanguage, toRecord);
		Carry(ref _musicVolume, ref PlayerInfo_Persistent._musicVolume, toRecord);
		Carry(ref _units, ref PlayerInfo_Persistent._units, toRecord);
		Carry(ref _controlType, ref PlayerInfo_Persistent._controlType, toRecord);
		Carry(ref _absMode, ref PlayerInfo_Persistent._absMode, toRecord);
		Carry(ref _tcMode, ref PlayerInfo_Persistent._tcMode, toRecord);
		Carry(ref _espMode, ref PlayerInfo_Persistent._espMode, toRecord);
		Carry(ref _photoModeUse, ref PlayerInfo_Persistent._photoModeUse, toRecord);
		Carry(ref _cameraUse, ref PlayerInfo_Persistent._cameraUse, toRecord);
		Carry(ref _usedFlyFeature, ref PlayerInfo_Persistent._usedFlyFeature, toRecord);
		Carry(ref _hasRemoveAds, ref PlayerInfo_Persistent._hasRemoveAds, toRecord);
		Carry(ref _starterPackConsumed, ref PlayerInfo_Persistent._starterPackConsumed, toRecord);
		Carry(ref _starterPackDoorShowed, ref PlayerInfo_Persistent._starterPackDoorShowed, toRecord);
		Carry(ref _rateUsclicked, ref PlayerInfo_Persistent._rateUsclicked, toRecord);
		Carry(ref _rateUsShowed, ref PlayerInfo_Persistent._rateUsShowed, toRecord);
		Carry(ref _offerRemoveAdshowed, ref PlayerInfo_Persistent._offerRemoveAdshowed, toRecord);
	}

	/// <summary>
	/// With toRecord it copies current into field; otherwise it copies field into current. Taking
	/// both by ref lets one helper write either side, including the statics.
	/// </summary>
	private static void Carry<T>(ref T field, ref T current, bool toRecord)
	{
		if (toRecord) field = current; else current = field;
	}
}
