using System;
using UnityEngine;
using UnityEngine.Purchasing;

[Serializable]
public class IAPNoAdsStoreItem : IAPStoreItem
{
	/// <summary>
	/// Constructor body is empty, so none of the arguments are stored on this instance.
	/// </summary>
	public IAPNoAdsStoreItem(StoreItems item, StoreElementType type, String productType, String productIdAndroid, String productIdiOS, String productIdAmazon, String priceNoInternet, int reward, int storeOrder)
	{
	}
	public override void PurchaseSuccessfullCallback()
	{
	}
}
[Serializable]
public class IAPStarterPackStoreItem : IAPStoreItem
{
	public int timer;
	public int currency;
	public CarID carID;
	public Starterpack_Placement placement;
	/// <summary>
	/// Takes two type/value item pairs plus a timer; the body is empty, so timer, currency, carID
	/// and placement keep their defaults here.
	/// </summary>
	public IAPStarterPackStoreItem(StoreItems item, StoreElementType type, String productType, String productIdAndroid, String productIdiOS, String productIdAmazon, String priceNoInternet, int reward, int storeOrder, String item_1_type, String item_1_value, String item_2_type, String item_2_value, int timer)
	{
	}
	public override void PurchaseSuccessfullCallback()
	{
	}
}
[Serializable]
public class IAPStoreItem : StoreItem
{
	/// <summary>
	/// Separate product IDs per store because each platform registers its own identifier for the
	/// same offer.
	/// </summary>
	public String productIdAndroid;
	public String productIdiOS;
	public String productIdAmazon;
	public String priceNoInternet;
	/// <summary>
	/// Holds store-reported product data when it is available; priceNoInternet is the fallback text
	/// when it is not.
	/// </summary>
	public ProductMetadata internetData;
	public ProductType productType;
	public int reward;
	public IAPStoreItem(StoreItems item, StoreElementType type, String productType, String productIdAndroid, String productIdiOS, String productIdAmazon, String priceNoInternet, int reward, int storeOrder)
	{
	}
	public IAPStoreItem()
	{
	}
	public string GetPrice()
	{
		return null;
	}
	public void DoPurchase()
	{
	}
	public virtual void PurchaseSuccessfullCallback()
	{
	}
	public string GetProductId()
	{
		return null;
	}
	public override int GetRewardAmount()
	{
		return default;
	}
}
public class RewardStoreItem : StoreItem
{
	public RewardsInfo rewardInfo;
	public RewardStoreItem(StoreItems item, StoreElementType type, RewardsInfo rewardInfo, int storeOrder)
	{
	}
	public override int GetRewardAmount()
	{
		return default;
	}
	public override String GetStoreName()
	{
		return null;
	}
}
public class StoreItem
{
	public StoreItems item;
	public StoreElementType typeOfElement;
	public int storeOrder;
	/// <summary>
	/// Prefix for localization keys used to build UI strings for shop entries.
	/// </summary>
	public const String KEY_PREFIX_UI = "str_iap_shop_";
	public virtual String GetStoreName()
	{
		return null;
	}
	public virtual int GetRewardAmount()
	{
		return default;
	}
}
[Serializable]
public class StoreQuery
{
	private IapIF[] iapIF;
	private StoreOrderIF[] storeOrderIF;
	private VanityIF[] vanityIF;
	private IapRecommendationIF[] iapRecommendationIF;
	private StarterPackIF[] starterPackIFs;
	public StoreItem[] storeItems;
	public IAPStoreItem[] iapStoreItems;
	public Vanity vanity;
	public IAPRecommendation[] iapRecommendations;
	private void CreateStoreItems()
	{
	}
	private void SetupRecommendationItems()
	{
	}
	/// <summary>
	/// Picks a paid offer to suggest when the player is short by currencyNeeded.
	/// </summary>
	public IAPStoreItem GetRecommendedPurchase(float currencyNeeded)
	{
		return default;
	}
	/// <summary>
	/// Looks up an item by its storeOrder position rather than by array index.
	/// </summary>
	public StoreItem GetStoreItemByOrder(int index)
	{
		return default;
	}
	public IAPStarterPackStoreItem GetStarterPack()
	{
		return null;
	}
	public IAPStoreItem[] GetIAPStoreItem()
	{
		return null;
	}
	public Vanity GetVanity()
	{
		return null;
	}
}
public class VideorewardStoreItem : StoreItem
{
	public VideorewardStoreItem(StoreItems item, StoreElementType typeOfElement, int storeOrder)
	{
	}
	public override int GetRewardAmount()
	{
		return default;
	}
}
[Serializable]
public class Requirement
{
	public CarID carID;
	public RequirementType requirementType;
	public int valueToFinish;
	/// <summary>
	/// Int and float overloads exist because distance requirements are checked with a float while
	/// the others use int counts.
	/// </summary>
	public virtual Boolean CheckIfConditionIsFinished(int value)
	{
		return default;
	}
	public virtual Boolean CheckIfConditionIsFinished(float value)
	{
		return default;
	}
}
[Serializable]
public class CurrencyReq : Requirement
{
	public CurrencyReq()
	{
	}
	public CurrencyReq(int currency, String m_car_id)
	{
	}
	public override Boolean CheckIfConditionIsFinished(int value)
	{
		return default;
	}
}
[Serializable]
public class MetersReq : Requirement
{
	public MetersReq()
	{
	}
	public MetersReq(int meters, String m_car_id)
	{
	}
	/// <summary>
	/// Only the float overload is overridden, so an int distance value goes to the base method.
	/// </summary>
	public override Boolean CheckIfConditionIsFinished(float value)
	{
		return default;
	}
}
[Serializable]
public class BlueprintReq : Requirement
{
	public String blueprint_id;
	public BlueprintReq()
	{
	}
	public BlueprintReq(int num_bluePrints, String m_blueprint_id, String m_car_id)
	{
	}
	public override Boolean CheckIfConditionIsFinished(int value)
	{
		return default;
	}
}
[Serializable]
public class ChallengeReq : Requirement
{
	public ChallengeType type;
	public ChallengeID id;
	public ChallengeReq()
	{
	}
	/// <summary>
	/// Takes a CarID directly, unlike the other requirement constructors, which take the car id as
	/// a string.
	/// </summary>
	public ChallengeReq(ChallengeID challengeID, CarID m_car_id)
	{
	}
	public override Boolean CheckIfConditionIsFinished(int value)
	{
		return default;
	}
}
