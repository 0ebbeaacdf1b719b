using System;
using UnityEngine;

/// <summary>
/// The car selection screen; its garage car panel holds the fire gift button.
/// </summary>
public class UISelectCar : Singleton<UISelectCar>
{
	[Serializable]
	public class CarSelectInGaraze
	{
		public GameObject buttonFireGift;
	}

	public CarSelectInGaraze carSelectInGaraze;
}
