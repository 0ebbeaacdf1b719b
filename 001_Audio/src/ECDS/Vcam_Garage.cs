using Cinemachine;
using UnityEngine;

namespace ECDS
{
	/// <summary>
	/// The garage scene's virtual camera; the last one awoken is the instance.
	/// </summary>
	public class Vcam_Garage : MonoBehaviour
	{
		public static Vcam_Garage instance;

		public CinemachineVirtualCamera vcam;

		private void Awake()
		{
			Vcam_Garage.instance = this;
		}
	}
}
