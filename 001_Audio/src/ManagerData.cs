/*
 * Loads the economy JSON asset on Awake and builds the query objects that other code reads for
 * cars, challenges, bundles, rewards, store and blueprints.
 */
using UnityEngine;

public class ManagerData : Singleton<ManagerData>
{
	public TextAsset jsonEconomy;

	private EconomyData economyData;

	/// <summary>
	/// The economy's in-app product rows.
	/// </summary>
	public IapIF[] iaps { get { return economyData.iap; } }

	public CarsQuery carsQuery;

	public ChallengeQuery challengeQuery;

	public BundleQuery bundleQuery;

	public StoreQuery storeQuery;

	public RewardsQuery rewardsQuery;

	public BlueprintQuery blueprintQuery;

	public override void Awake()
	{
		base.Awake();
		// Parsing must come first because CreateQuerys reads economyData; with no asset assigned,
		// only an error is logged and economyData stays null.
		ParseJson();
		CreateQuerys();
	}

	public void ParseJson()
	{
		if (jsonEconomy)
		{
			economyData = JsonUtility.FromJson<EconomyData>(jsonEconomy.text);
		}
		else
		{
			Debug.LogError("noloaded");
		}
	}

	public void CreateQuerys()
	{
		carsQuery = new CarsQuery(economyData.car_prices);
		challengeQuery = new ChallengeQuery(economyData.challenges);
		bundleQuery = new BundleQuery(economyData.car_bundles);
		// rewardsQuery is built before storeQuery, which takes its reward list.
		rewardsQuery = new RewardsQuery(economyData.retention_reward, economyData.daily_reward);
		storeQuery = new StoreQuery(economyData.iap, economyData.shop_order, economyData.vanity, economyData.iap_recommendation, economyData.starter_pack, rewardsQuery.GetRewardInfo());
		blueprintQuery = new BlueprintQuery();
	}
}
