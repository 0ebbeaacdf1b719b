/*
 * A MonoBehaviour whose Start and Update are empty, so it does nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Token: 0x02000150 RID: 336
public class DailyRewardsBehaviour : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
