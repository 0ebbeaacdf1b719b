using System;
using System.Linq;
using UnityEngine;

[Serializable]
public class CarsQuery
{
	public CarPrice[] carPrices;

	private void AddRequierement(string coma_separated_string, CarPrice carPrice, CarPricesIF carPriceIF)
	{
		string[] array = coma_separated_string.Split(',');
		CarRequierement[] array2 = new CarRequierement[array.Length];
		for (int i = 0; i < array.Length; i++)
		{
			CarRequierement carRequierement = new CarRequierement();
			if (!string.IsNullOrEmpty(array[i]))
			{
				carRequierement.requierementID = (CarRequierementID)int.Parse(array[i].Trim());
				array2[i] = carRequierement;
			}
		}
		carPrice.carRequierement = array2;
	}

	public CarID[] GetCarPricesIDs()
	{
		return (from carID in carPrices
			select carID.carID).ToArray();
	}

	public int[] GetIDs_Int()
	{
		return carPrices.Select((CarPrice carPrice) => (int)carPrice.carID).ToArray();
	}
}
