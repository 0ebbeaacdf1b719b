/*
 * Declares a component whose Start and Update methods are empty.
 */
using UnityEngine;

public class TestCar : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
