/*
 * Parses economy car-price rows into CarPrice objects: enum names become CarID and ChallengeID
 * values, and the two unlock columns become groups of requirements. Each non-empty unlock column
 * adds one Requirement array to the car's list, in column order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[Serializable]
public class CarsQuery
{
	public CarPrice[] carPrices;

	public CarsQuery(CarPricesIF[] carPricesIF)
	{
		carPrices = carPricesIF.Select((CarPricesIF carPriceIF) =>
		{
			// challenge is a comma-separated list of ChallengeID names, each trimmed before
			// parsing; a null or empty value gives an empty array.
			CarPrice carPrice = new CarPrice
			{
				car_id = (CarID)Enum.Parse(typeof(CarID), carPriceIF.car_id),
				challenge_list = string.IsNullOrEmpty(carPriceIF.challenge) ? new ChallengeID[0] : carPriceIF.challenge.Split(',').Select((string id) => (ChallengeID)Enum.Parse(typeof(ChallengeID), id.Trim())).ToArray(),
				isActive = carPriceIF.is_active,
				setToOwned = carPriceIF.is_owned,
				garageOrder = carPriceIF.garage_order,
				requirements = new List<Requirement[]>()
			};
			foreach (string unlock in new string[] { carPriceIF.unlock_1, carPriceIF.unlock_2 })
			{
				if (!string.IsNullOrEmpty(unlock))
				{
					AddRequierement(unlock, carPrice, carPriceIF);
				}
			}
			return carPrice;
		}).ToArray();
	}

	/// <summary>
	/// Each comma-separated entry is an integer cast to RequirementType, and int.Parse throws on
	/// non-numeric text. valueToFinish comes from the row's currency, meters or blueprint column by
	/// type, and is 0 for any other type. For example, "1,2" yields a two-element group, and an
	/// empty entry leaves its slot null.
	/// </summary>
	private void AddRequierement(string coma_separated_string, CarPrice carPrice, CarPricesIF carPriceIF)
	{
		string[] requirementTypes = coma_separated_string.Split(',');
		Requirement[] requirements = new Requirement[requirementTypes.Length];
		for (int i = 0; i < requirementTypes.Length; i++)
		{
			Requirement carRequierement = new Requirement();
			if (!string.IsNullOrEmpty(requirementTypes[i]))
			{
				carRequierement.requirementType = (RequirementType)int.Parse(requirementTypes[i].Trim());
				carRequierement.carID = carPrice.car_id;
				carRequierement.valueToFinish = (carRequierement.requirementType == RequirementType.currency) ? carPriceIF.currency : ((carRequierement.requirementType == RequirementType.distance) ? carPriceIF.meters : ((carRequierement.requirementType == RequirementType.blueprints) ? carPriceIF.blueprint : 0));
				requirements[i] = carRequierement;
			}
		}
		carPrice.requirements.Add(requirements);
	}

	public CarID[] GetCarPricesIDs()
	{
		return (from carID in carPrices
			select carID.car_id).ToArray();
	}

	public int[] GetIDs_Int()
	{
		return carPrices.Select((CarPrice carPrice) => (int)carPrice.car_id).ToArray();
	}
}
