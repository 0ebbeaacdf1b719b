using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;

[Serializable]
public class IAPNoAdsStoreItem : IAPStoreItem
{
	public IAPNoAdsStoreItem(StoreItems item, StoreElementType type, String productType, String productIdAndroid, String productIdiOS, String productIdAmazon, String priceNoInternet, int reward, int storeOrder)
		: base(item, type, productType, productIdAndroid, productIdiOS, productIdAmazon, priceNoInternet, reward, storeOrder)
	{
	}
	/// <summary>
	/// The player plays without ads from now on.
	/// </summary>
	public override void PurchaseSuccessfullCallback()
	{
		ManagerPlayerData.Instance.GetDefaultPlayerInfo().playerPersistentData.hasRemoveAds = true;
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
	/// Takes two type/value item pairs plus a timer: a "currency" pair gives the credits, a "car"
	/// pair the car.
	/// </summary>
	public IAPStarterPackStoreItem(StoreItems item, StoreElementType type, String productType, String productIdAndroid, String productIdiOS, String productIdAmazon, String priceNoInternet, int reward, int storeOrder, String item_1_type, String item_1_value, String item_2_type, String item_2_value, int timer)
		: base(item, type, productType, productIdAndroid, productIdiOS, productIdAmazon, priceNoInternet, reward, storeOrder)
	{
		this.timer = timer;
		carID = CarID.none;
		SetPackItem(item_1_type, item_1_value);
		SetPackItem(item_2_type, item_2_value);
	}
	private void SetPackItem(String type, String value)
	{
		if (type == "currency")
			currency = int.Parse(value);
		else if (type == "car")
			carID = (CarID)Enum.Parse(typeof(CarID), value);
	}
	/// <summary>
	/// Grants the credits and the car, and the pack is not offered again.
	/// </summary>
	public override void PurchaseSuccessfullCallback()
	{
		PlayerInfo playerInfo = ManagerPlayerData.Instance.GetDefaultPlayerInfo();
		playerInfo.AddCurrency(currency);
		if (carID != CarID.none)
			ManagerSaveGame.Instance.UnlockCar(carID);
		playerInfo.playerPersistentData.starterPackConsumed = true;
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
		this.item = item;
		typeOfElement = type;
		this.productType = (ProductType)Enum.Parse(typeof(ProductType), productType);
		this.productIdAndroid = productIdAndroid;
		this.productIdiOS = productIdiOS;
		this.productIdAmazon = productIdAmazon;
		this.priceNoInternet = priceNoInternet;
		this.reward = reward;
		this.storeOrder = storeOrder;
	}
	public IAPStoreItem()
	{
	}
	public string GetPrice()
	{
		return internetData != null ? internetData.localizedPriceString : priceNoInternet;
	}
	/// <summary>
	/// Buys the item through the purchase manager; placement is where the player asked for it.
	/// </summary>
	public void DoPurchase(Placements_Purchase placement = Placements_Purchase.IAP_shop)
	{
		PurchaseManager.Instance.BuyProduct(this, placement);
	}
	/// <summary>
	/// Grants the item's credits.
	/// </summary>
	public virtual void PurchaseSuccessfullCallback()
	{
		ManagerPlayerData.Instance.GetDefaultPlayerInfo().AddCurrency(reward);
	}
	/// <summary>
	/// The id the store sells the item under on this platform (Android).
	/// </summary>
	public string GetProductId()
	{
		return productIdAndroid;
	}
	public override int GetRewardAmount()
	{
		return reward;
	}
}
public class RewardStoreItem : StoreItem
{
	public RewardsInfo rewardInfo;
	public RewardStoreItem(StoreItems item, StoreElementType type, RewardsInfo rewardInfo, int storeOrder)
	{
		this.item = item;
		typeOfElement = type;
		this.rewardInfo = rewardInfo;
		this.storeOrder = storeOrder;
	}
	/// <summary>
	/// The amount of the rewards manager's reward of this kind: for the daily reward, the credits of
	/// the day ready to claim (none while no day is ready).
	/// </summary>
	public override int GetRewardAmount()
	{
		ManagerRewards rewards = ManagerRewards.Instance;
		if (rewardInfo.rewardType == RewardType.daily)
			return rewards.IsDailyRewardReadyToBeClaimed() ? rewards.dailyRewardInfos[rewards.nextDailyRewardIndex].currentRewardPrice.currency : 0;
		return rewards.rewards.First((RewardsInfo x) => x.rewardType == rewardInfo.rewardType).quant;
	}
	public override String GetStoreName()
	{
		return string.IsNullOrEmpty(rewardInfo.name) ? base.GetStoreName() : rewardInfo.name;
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
	/// <summary>
	/// The localization key of the item's name.
	/// </summary>
	public virtual String GetStoreName()
	{
		return KEY_PREFIX_UI + item;
	}
	public virtual int GetRewardAmount()
	{
		return 0;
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
	private RewardsInfo[] rewardsInfo;
	/// <summary>
	/// The store from the economy's rows; the rewards give the entries of the reward kinds.
	/// </summary>
	public StoreQuery(IapIF[] iapIF, StoreOrderIF[] storeOrderIF, VanityIF[] vanityIF, IapRecommendationIF[] iapRecommendationIF, StarterPackIF[] starterPackIFs, RewardsInfo[] rewardsInfo)
	{
		this.iapIF = iapIF;
		this.storeOrderIF = storeOrderIF;
		this.vanityIF = vanityIF;
		this.iapRecommendationIF = iapRecommendationIF;
		this.starterPackIFs = starterPackIFs;
		this.rewardsInfo = rewardsInfo;
		CreateStoreItems();
		SetupRecommendationItems();
	}
	/// <summary>
	/// One in-app item per iap row (at its shop position, -1 when the shop does not list it), then
	/// the shop's entries in order, each by its type.
	/// </summary>
	private void CreateStoreItems()
	{
		iapStoreItems = iapIF.Select(CreateIAPStoreItem).ToArray();
		storeItems = storeOrderIF.OrderBy((StoreOrderIF x) => x.position).Select(CreateStoreItem).ToArray();
		vanity = vanityIF.Select((VanityIF x) => new Vanity { paint_price = x.paint_price }).FirstOrDefault();
	}
	private IAPStoreItem CreateIAPStoreItem(IapIF row)
	{
		StoreItems item = (StoreItems)Enum.Parse(typeof(StoreItems), row.item);
		StoreElementType type = Enum.TryParse(row.type, out StoreElementType rowType) ? rowType : StoreElementType.iap;
		String productType = row.consumable == "true" ? "Consumable" : "NonConsumable";
		StoreOrderIF order = storeOrderIF.FirstOrDefault((StoreOrderIF x) => x.item == row.item);
		int storeOrder = order != null ? order.position : -1;
		if (type == StoreElementType.starter)
		{
			StarterPackIF pack = starterPackIFs[0];
			return new IAPStarterPackStoreItem(item, type, productType, row.product_id_android, row.product_id_ios, row.product_id_amazon, row.price_no_internet, row.currency, storeOrder, pack.item_1_type, pack.item_1_value, pack.item_2_type, pack.item_2_value, pack.timer);
		}
		if (type == StoreElementType.remove_ads)
			return new IAPNoAdsStoreItem(item, type, productType, row.product_id_android, row.product_id_ios, row.product_id_amazon, row.price_no_internet, row.currency, storeOrder);
		return new IAPStoreItem(item, type, productType, row.product_id_android, row.product_id_ios, row.product_id_amazon, row.price_no_internet, row.currency, storeOrder);
	}
	private StoreItem CreateStoreItem(StoreOrderIF row)
	{
		StoreItems item = (StoreItems)Enum.Parse(typeof(StoreItems), row.item);
		StoreElementType type = (StoreElementType)Enum.Parse(typeof(StoreElementType), row.type);
		if (type == StoreElementType.videoreward)
			return new VideorewardStoreItem(item, type, row.position);
		if (type == StoreElementType.daily || type == StoreElementType.mission)
		{
			RewardType rewardType = item == StoreItems.daily_reward ? RewardType.daily : (item == StoreItems.km_reward ? RewardType.distance : RewardType.time);
			return new RewardStoreItem(item, type, rewardsInfo.First((RewardsInfo x) => x.rewardType == rewardType), row.position);
		}
		return GetIAPStoreItem(item);
	}
	/// <summary>
	/// Recommendations from the smallest need up, each with its pack.
	/// </summary>
	private void SetupRecommendationItems()
	{
		iapRecommendations = iapRecommendationIF.OrderBy((IapRecommendationIF x) => x.currency_needed)
			.Select((IapRecommendationIF x) => new IAPRecommendation { currencyNeeded = x.currency_needed, pack = GetIAPStoreItem((StoreItems)Enum.Parse(typeof(StoreItems), x.recommended_pack)) }).ToArray();
	}
	/// <summary>
	/// Picks a paid offer to suggest when the player is short by currencyNeeded: the pack of the
	/// smallest recommendation that covers it, else the biggest one (null without recommendations).
	/// </summary>
	public IAPStoreItem GetRecommendedPurchase(float currencyNeeded)
	{
		IAPRecommendation recommendation = iapRecommendations.FirstOrDefault((IAPRecommendation x) => x.currencyNeeded >= currencyNeeded) ?? iapRecommendations.LastOrDefault();
		return recommendation != null ? recommendation.pack : null;
	}
	/// <summary>
	/// Looks up an item by its storeOrder position rather than by array index.
	/// </summary>
	public StoreItem GetStoreItemByOrder(int index)
	{
		return storeItems.FirstOrDefault((StoreItem x) => x.storeOrder == index);
	}
	public IAPStarterPackStoreItem GetStarterPack()
	{
		return iapStoreItems.OfType<IAPStarterPackStoreItem>().FirstOrDefault();
	}
	public IAPStoreItem[] GetIAPStoreItem()
	{
		return iapStoreItems;
	}
	/// <summary>
	/// The in-app item sold as item; null when the economy has none.
	/// </summary>
	public IAPStoreItem GetIAPStoreItem(StoreItems item)
	{
		return iapStoreItems.FirstOrDefault((IAPStoreItem x) => x.item == item);
	}
	public Vanity GetVanity()
	{
		return vanity;
	}
}
public class VideorewardStoreItem : StoreItem
{
	public VideorewardStoreItem(StoreItems item, StoreElementType typeOfElement, int storeOrder)
	{
		this.item = item;
		this.typeOfElement = typeOfElement;
		this.storeOrder = storeOrder;
	}
	/// <summary>
	/// The credits a watched video gives, from the remote config.
	/// </summary>
	public override int GetRewardAmount()
	{
		return (int)RemoteConfig.instance.GetRemoteConfigAdsData().currency_reward;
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
		return value >= valueToFinish;
	}
	public virtual Boolean CheckIfConditionIsFinished(float value)
	{
		return value >= valueToFinish;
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
		requirementType = RequirementType.currency;
		valueToFinish = currency;
		carID = (CarID)Enum.Parse(typeof(CarID), m_car_id);
	}
	public override Boolean CheckIfConditionIsFinished(int value)
	{
		return value >= valueToFinish;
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
		requirementType = RequirementType.distance;
		valueToFinish = meters;
		carID = (CarID)Enum.Parse(typeof(CarID), m_car_id);
	}
	/// <summary>
	/// Only the float overload is overridden, so an int distance value goes to the base method.
	/// </summary>
	public override Boolean CheckIfConditionIsFinished(float value)
	{
		return value >= valueToFinish;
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
		requirementType = RequirementType.blueprints;
		valueToFinish = num_bluePrints;
		blueprint_id = m_blueprint_id;
		carID = (CarID)Enum.Parse(typeof(CarID), m_car_id);
	}
	public override Boolean CheckIfConditionIsFinished(int value)
	{
		return value >= valueToFinish;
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
		requirementType = RequirementType.challenge;
		valueToFinish = 1;
		id = challengeID;
		type = Enum.TryParse(challengeID.ToString().Split('_')[0], out ChallengeType challengeType) ? challengeType : ChallengeType.none;
		carID = m_car_id;
	}
	/// <summary>
	/// value counts the challenge's completions.
	/// </summary>
	public override Boolean CheckIfConditionIsFinished(int value)
	{
		return value >= valueToFinish;
	}
}
