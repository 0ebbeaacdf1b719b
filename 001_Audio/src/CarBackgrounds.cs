using System;
using UnityEngine;

/// <summary>
/// The 3D backdrop behind the menus: the dummy car and the outlined car view.
/// </summary>
public class CarBackgrounds : Singleton<CarBackgrounds>
{
	[Serializable]
	public class DummyController
	{
		public GameObject dummy;

		public void Hide()
		{
			dummy.SetActive(false);
		}
	}

	public DummyController dummyController;

	public GameObject outlineCar;

	public void ActiveViewOutLineCar()
	{
		outlineCar.SetActive(true);
	}
}
