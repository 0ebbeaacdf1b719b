using System;
using UnityEngine;

// Token: 0x020000A6 RID: 166
[Serializable]
public class CamerasConfiguration
{
	// Token: 0x0400054A RID: 1354
	public GameplayCameraView cameraView;

	// Token: 0x0400054B RID: 1355
	public bool shouldRenterInterior;

	// Token: 0x0400054C RID: 1356
	public GameObject cameraRef;
}
