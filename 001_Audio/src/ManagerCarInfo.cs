/*
 * Holds the game's car list and answers questions about unlocking cars. Awake sorts the list by
 * currency to unlock and builds a second list of the same cars, sorted by the miles each needs.
 * Start has each car load its saved record and price, grants cars marked owned on a first session,
 * and hooks car events, which OnGameLoaded rewires and OnDestroy undoes. Purchases and counts read
 * the unlocked state from the save game. Static tables translate car IDs between the current
 * numbering and an older one, in both directions.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ManagerCarInfo : Singleton<ManagerCarInfo>
{
	public override void Awake()
	{
		base.Awake();
		// Puts the cheapest car first by currency to unlock. List.Sort is not stable, so cars with
		// equal prices may end up in any order.
		this.carInfoList.Sort((CarInfo a, CarInfo b) => a.carPrice.GetCurrencyToUnlock().CompareTo(b.carPrice.GetCurrencyToUnlock()));
		// The list is cleared before refilling so cars are not listed twice. It holds the same
		// CarInfo objects as carInfoList, not copies.
		this.carInfoListDistance.Clear();
		for (int i = 0; i < this.carInfoList.Count; i++)
		{
			this.carInfoListDistance.Add(this.carInfoList[i]);
		}
		// Miles must be filled in before the sort below, which orders by them. Because the objects
		// are shared, carInfoList entries get the miles too.
		this.FillcarInfoListDistance();
		this.carInfoListDistance.Sort((CarInfo a, CarInfo b) => a.distanceInMilesRequired.CompareTo(b.distanceInMilesRequired));
	}

	private void Start()
	{
		for (int i = 0; i < this.carInfoList.Count; i++)
		{
			this.carInfoList[i].GetSavedGame();
			this.carInfoList[i].GetCarPrice();
			// A first session owns the cars the economy marks owned.
			if (PlayerInfo_Persistent.firstSession && this.carInfoList[i].carPrice.setToOwned)
			{
				ManagerSaveGame.Instance.UnlockCar(this.carInfoList[i].carID);
			}
			// Events are hooked only after GetSavedGame has given the car its record.
			this.carInfoList[i].InitializeEvents();
		}
		// This subscribes once here and unsubscribes in OnDestroy.
		ManagerSaveGame.GameLoaded += OnGameLoaded;
	}

	/// <summary>
	/// A game loaded later (the cloud game taken) brings its own records: each car takes its record,
	/// and its events move to it.
	/// </summary>
	private void OnGameLoaded()
	{
		for (int i = 0; i < this.carInfoList.Count; i++)
		{
			// The order matters: the car unhooks while the old record is still in place, and
			// rehooks after GetSavedGame has set the new one.
			this.carInfoList[i].DeInitializeEvents();
			this.carInfoList[i].GetSavedGame();
			this.carInfoList[i].InitializeEvents();
		}
	}

	/// <summary>
	/// This is a linear search and returns null when no car has the ID; PurchaseCar checks for
	/// that.
	/// </summary>
	public CarInfo GetCarInfoByCarID(CarID target_carID)
	{
		return this.carInfoList.Find((CarInfo x) => x.carID == target_carID);
	}

	/// <summary>
	/// Returns true only when the car exists, is still locked and the player can pay; in that case
	/// it unlocks the car, takes the price and reports the new balance through
	/// TotalCurrencyChanged. In every other case nothing changes and it returns false.
	/// </summary>
	public bool PurchaseCar(CarID carToPurchase)
	{
		CarInfo carInfoByCarID = this.GetCarInfoByCarID(carToPurchase);
		if (carInfoByCarID == null)
		{
			return false;
		}
		// The price comes from GetCarCurrencyPrice, so a CUSTOM car costs more the more cars are
		// already unlocked.
		int carCurrencyPrice = this.GetCarCurrencyPrice(carInfoByCarID.carPrice);
		PlayerInfo playerInfo = ManagerPlayerData.Instance.GetDefaultPlayerInfo();
		// Having exactly the price is enough: with 500 held and a price of 500, the purchase goes
		// through and leaves 0.
		if (playerInfo.playerPersistentData.data.currencyQuantity >= carCurrencyPrice && !ManagerSaveGame.Instance.IsCarUnlocked(carInfoByCarID.carID))
		{
			ManagerSaveGame.Instance.UnlockCar(carInfoByCarID.carID);
			playerInfo.RemoveCurrency(carCurrencyPrice);
			// The delegate is copied to a local before the null check, so the value that was
			// checked is the one that gets invoked.
			Action<int> action = playerInfo.playerPersistentData.TotalCurrencyChanged;
			if (action != null)
			{
				action(playerInfo.playerPersistentData.data.currencyQuantity);
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// FIXED, and any type other than CUSTOM, returns the base price unchanged.
	/// </summary>
	public int GetCarCurrencyPrice(CarPrice carPrice)
	{
		CarPriceType type = carPrice.type;
		if (type == CarPriceType.FIXED)
		{
			return carPrice.GetCurrencyToUnlock();
		}
		if (type != CarPriceType.CUSTOM)
		{
			return carPrice.GetCurrencyToUnlock();
		}
		// A CUSTOM price triples for each unlocked car beyond two. For example, a base of 1000
		// with 4 cars unlocked gives an exponent of 4 - 2 = 2, so the price is 1000 * 3^2 = 9000.
		// With 0 to 2 cars unlocked, the exponent is clamped to 0 and the base price is charged.
		int num = ManagerSaveGame.Instance.GetNumberCarsUnlocked() - 2;
		if (num < 0)
		{
			num = 0;
		}
		return carPrice.GetCurrencyToUnlock() * (int)Mathf.Pow(3f, (float)num);
	}

	/// <summary>
	/// Undoes Start: it leaves the static GameLoaded event, so the event no longer holds or calls
	/// this manager, and it unhooks each car's events.
	/// </summary>
	public void OnDestroy()
	{
		ManagerSaveGame.GameLoaded -= OnGameLoaded;
		for (int i = 0; i < this.carInfoList.Count; i++)
		{
			this.carInfoList[i].DeInitializeEvents();
		}
	}

	/// <summary>
	/// Runs once from Awake, before the distance sort. It stores each car's meters to unlock as
	/// miles.
	/// </summary>
	private void FillcarInfoListDistance()
	{
		for (int i = 0; i < this.carInfoListDistance.Count; i++)
		{
			this.carInfoListDistance[i].distanceInMilesRequired = BrireVio.Utils.Conversor.FromMetersToMiles(this.carInfoListDistance[i].carPrice.GetMetersToUnlock());
		}
	}

	/// <summary>
	/// Walks the distance list from fewest miles up and returns the first car that is still locked
	/// and whose price lists no challenges, so cars unlocked by challenges are never returned here.
	/// Returns null when every such car is unlocked.
	/// </summary>
	public CarInfo GetNextCarToUnlockByDistance()
	{
		for (int i = 0; i < this.carInfoListDistance.Count; i++)
		{
			CarInfo carInfo = this.carInfoListDistance[i];
			if (!ManagerSaveGame.Instance.IsCarUnlocked(carInfo.carID) && carInfo.carPrice.challenge_list.Length == 0)
			{
				return carInfo;
			}
		}
		return null;
	}

	/// <summary>
	/// If two cars list the same challenge, carInfoList order decides which one is returned; after
	/// Awake that is the cheaper car.
	/// </summary>
	public CarInfo GetCarUnlockedByChallenge(ChallengeID challengeID)
	{
		// Returns the first car whose row names this challenge, or null if none does.
		return this.carInfoList.Find((CarInfo x) => Array.IndexOf(x.carPrice.challenge_list, challengeID) >= 0);
	}

	/// <summary>
	/// Counts only the cars in carInfoList that the save game marks unlocked.
	/// </summary>
	public int GetNumOfCarsUnlockeds()
	{
		int unlockedCount = 0;
		for (int i = 0; i < this.carInfoList.Count; i++)
		{
			if (ManagerSaveGame.Instance.IsCarUnlocked(this.carInfoList[i].carID))
			{
				unlockedCount++;
			}
		}
		return unlockedCount;
	}

	/// <summary>
	/// True when at least one car has its alert flag set and is still locked; an alert on an
	/// unlocked car is ignored.
	/// </summary>
	public bool IsSomeCarAlertActive()
	{
		return this.carInfoList.FindAll((CarInfo x) => x.carAlertEnabled && !ManagerSaveGame.Instance.IsCarUnlocked(x.carID)).Count > 0;
	}

	/// <summary>
	/// Gives the older numbering's integer for a car. For example, car_002 maps to Coche4, which is
	/// at position 2 in CarID_Original, so 2 is returned. Unmapped cars give -1, the value of none.
	/// </summary>
	public static int CarId_RMK_to_Original_Int(CarID _carID)
	{
		return (int)ManagerCarInfo.CarId_RMK_to_Original_Enum(_carID);
	}

	/// <summary>
	/// Only car_000 to car_026 are mapped; any other ID falls through to the default and returns
	/// none.
	/// </summary>
	public static ManagerCarInfo.CarID_Original CarId_RMK_to_Original_Enum(CarID _carID)
	{
		switch (_carID)
		{
		case CarID.car_000:
			return ManagerCarInfo.CarID_Original.CocheChallange;
		case CarID.car_001:
			return ManagerCarInfo.CarID_Original.Coche1;
		case CarID.car_002:
			return ManagerCarInfo.CarID_Original.Coche4;
		case CarID.car_003:
			return ManagerCarInfo.CarID_Original.Coche20;
		case CarID.car_004:
			return ManagerCarInfo.CarID_Original.Coche8;
		case CarID.car_005:
			return ManagerCarInfo.CarID_Original.Coche30;
		case CarID.car_006:
			return ManagerCarInfo.CarID_Original.Coche37;
		case CarID.car_007:
			return ManagerCarInfo.CarID_Original.Coche26;
		case CarID.car_008:
			return ManagerCarInfo.CarID_Original.Coche46;
		case CarID.car_009:
			return ManagerCarInfo.CarID_Original.Coche36;
		case CarID.car_010:
			return ManagerCarInfo.CarID_Original.Coche18;
		case CarID.car_011:
			return ManagerCarInfo.CarID_Original.Coche28;
		case CarID.car_012:
			return ManagerCarInfo.CarID_Original.Coche47;
		case CarID.car_013:
			return ManagerCarInfo.CarID_Original.Coche7;
		case CarID.car_014:
			return ManagerCarInfo.CarID_Original.Coche31;
		case CarID.car_015:
			return ManagerCarInfo.CarID_Original.Coche38;
		case CarID.car_016:
			return ManagerCarInfo.CarID_Original.Coche42;
		case CarID.car_017:
			return ManagerCarInfo.CarID_Original.Coche35;
		case CarID.car_018:
			return ManagerCarInfo.CarID_Original.Coche25;
		case CarID.car_019:
			return ManagerCarInfo.CarID_Original.Coche48;
		case CarID.car_020:
			return ManagerCarInfo.CarID_Original.Coche22;
		case CarID.car_021:
			return ManagerCarInfo.CarID_Original.Coche24;
		case CarID.car_022:
			return ManagerCarInfo.CarID_Original.Coche23;
		case CarID.car_023:
			return ManagerCarInfo.CarID_Original.Coche45;
		case CarID.car_024:
			return ManagerCarInfo.CarID_Original.Coche17;
		case CarID.car_025:
			return ManagerCarInfo.CarID_Original.Coche21;
		case CarID.car_026:
			return ManagerCarInfo.CarID_Original.Coche27;
		default:
			return ManagerCarInfo.CarID_Original.none;
		}
	}

	/// <summary>
	/// For car_000 to car_026, the member's value is the number of the CarID returned; for example,
	/// car_003 has value 2 and returns car_002. car_027 to car_030 return the CarID of the same
	/// name, car_extra returns car_extra, and anything else returns none.
	/// </summary>
	public static CarID CarId_Original_to_RMK(ManagerCarInfo.CarID_conversion _carID)
	{
		switch (_carID)
		{
		case ManagerCarInfo.CarID_conversion.car_000:
			return CarID.car_000;
		case ManagerCarInfo.CarID_conversion.car_001:
			return CarID.car_001;
		case ManagerCarInfo.CarID_conversion.car_002:
			return CarID.car_007;
		case ManagerCarInfo.CarID_conversion.car_003:
			return CarID.car_002;
		case ManagerCarInfo.CarID_conversion.car_004:
			return CarID.car_009;
		case ManagerCarInfo.CarID_conversion.car_005:
			return CarID.car_018;
		case ManagerCarInfo.CarID_conversion.car_006:
			return CarID.car_025;
		case ManagerCarInfo.CarID_conversion.car_007:
			return CarID.car_014;
		case ManagerCarInfo.CarID_conversion.car_008:
			return CarID.car_046;
		case ManagerCarInfo.CarID_conversion.car_009:
			return CarID.car_024;
		case ManagerCarInfo.CarID_conversion.car_010:
			return CarID.car_003;
		case ManagerCarInfo.CarID_conversion.car_011:
			return CarID.car_016;
		case ManagerCarInfo.CarID_conversion.car_012:
			return CarID.car_047;
		case ManagerCarInfo.CarID_conversion.car_013:
			return CarID.car_111;
		case ManagerCarInfo.CarID_conversion.car_014:
			return CarID.car_019;
		case ManagerCarInfo.CarID_conversion.car_015:
			return CarID.car_038;
		case ManagerCarInfo.CarID_conversion.car_016:
			return CarID.car_042;
		case ManagerCarInfo.CarID_conversion.car_017:
			return CarID.car_023;
		case ManagerCarInfo.CarID_conversion.car_018:
			return CarID.car_013;
		case ManagerCarInfo.CarID_conversion.car_019:
			return CarID.car_048;
		case ManagerCarInfo.CarID_conversion.car_020:
			return CarID.car_010;
		case ManagerCarInfo.CarID_conversion.car_021:
			return CarID.car_012;
		case ManagerCarInfo.CarID_conversion.car_022:
			return CarID.car_011;
		case ManagerCarInfo.CarID_conversion.car_023:
			return CarID.car_045;
		case ManagerCarInfo.CarID_conversion.car_024:
			return CarID.car_005;
		case ManagerCarInfo.CarID_conversion.car_025:
			return CarID.car_006;
		case ManagerCarInfo.CarID_conversion.car_026:
			return CarID.car_015;
		case ManagerCarInfo.CarID_conversion.car_027:
			return CarID.car_027;
		case ManagerCarInfo.CarID_conversion.car_028:
			return CarID.car_028;
		case ManagerCarInfo.CarID_conversion.car_029:
			return CarID.car_029;
		case ManagerCarInfo.CarID_conversion.car_030:
			return CarID.car_030;
		case ManagerCarInfo.CarID_conversion.car_extra:
			return CarID.car_extra;
		default:
			return CarID.none;
		}
	}

	/// <summary>
	/// Matches the number in a CarID_conversion member's name, not its value: both 2 and
	/// CarID_conversion.car_002 (whose value is 7) give CarID.car_007.
	/// </summary>
	public static CarID CarId_Original_to_RMK(int _carID)
	{
		switch (_carID)
		{
		case 0:
			return CarID.car_000;
		case 1:
			return CarID.car_001;
		case 2:
			return CarID.car_007;
		case 3:
			return CarID.car_002;
		case 4:
			return CarID.car_009;
		case 5:
			return CarID.car_018;
		case 6:
			return CarID.car_025;
		case 7:
			return CarID.car_014;
		case 8:
			return CarID.car_046;
		case 9:
			return CarID.car_024;
		case 10:
			return CarID.car_003;
		case 11:
			return CarID.car_016;
		case 12:
			return CarID.car_047;
		case 13:
			return CarID.car_111;
		case 14:
			return CarID.car_019;
		case 15:
			return CarID.car_038;
		case 16:
			return CarID.car_042;
		case 17:
			return CarID.car_023;
		case 18:
			return CarID.car_013;
		case 19:
			return CarID.car_048;
		case 20:
			return CarID.car_010;
		case 21:
			return CarID.car_012;
		case 22:
			return CarID.car_011;
		case 23:
			return CarID.car_045;
		case 24:
			return CarID.car_005;
		case 25:
			return CarID.car_006;
		case 26:
			return CarID.car_015;
		case 27:
			return CarID.car_027;
		case 28:
			return CarID.car_028;
		case 29:
			return CarID.car_029;
		case 30:
			return CarID.car_030;
		case 31:
			return CarID.car_extra;
		default:
			return CarID.none;
		}
	}

	/// <summary>
	/// Awake reorders this list to put the cheapest car first, and Find-based lookups follow that
	/// order.
	/// </summary>
	public List<CarInfo> carInfoList;

	/// <summary>
	/// Holds the same CarInfo objects as carInfoList. Awake rebuilds it and sorts it by miles
	/// required, replacing any serialized contents.
	/// </summary>
	public List<CarInfo> carInfoListDistance;

	/// <summary>
	/// Each member's integer is its position in the list: CocheChallange is 0 and Coche4 is 2,
	/// while none is -1.
	/// </summary>
	public enum CarID_Original
	{
		CocheChallange,
		Coche1,
		Coche4,
		Coche20,
		Coche8,
		Coche30,
		Coche37,
		Coche26,
		Coche46,
		Coche36,
		Coche18,
		Coche28,
		Coche47,
		Coche7,
		Coche31,
		Coche38,
		Coche42,
		Coche35,
		Coche25,
		Coche48,
		Coche22,
		Coche24,
		Coche23,
		Coche45,
		Coche17,
		Coche21,
		Coche27,
		none = -1
	}

	/// <summary>
	/// Values are explicit and out of declaration order, so casting a member to int does not give
	/// the number in its name; for example, car_002 casts to 7.
	/// </summary>
	public enum CarID_conversion
	{
		car_000,
		car_001,
		car_002 = 7,
		car_003 = 2,
		car_004 = 9,
		car_005 = 18,
		car_006 = 25,
		car_007 = 14,
		car_008 = 46,
		car_009 = 24,
		car_010 = 3,
		car_011 = 16,
		car_012 = 47,
		car_013 = 111,
		car_014 = 19,
		car_015 = 38,
		car_016 = 42,
		car_017 = 23,
		car_018 = 13,
		car_019 = 48,
		car_020 = 10,
		car_021 = 12,
		car_022 = 11,
		car_023 = 45,
		car_024 = 5,
		car_025 = 6,
		car_026 = 15,
		car_027 = 995,
		car_028 = 996,
		car_029 = 997,
		car_030 = 998,
		car_extra = 999,
		none = -1
	}
}
