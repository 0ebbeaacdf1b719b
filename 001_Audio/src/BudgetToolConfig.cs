using System;
using UnityEngine;

// Token: 0x02000007 RID: 7
[Serializable]
public class BudgetToolConfig : ScriptableObject
{
	// Token: 0x04000015 RID: 21
	[Header("Colors")]
	public Color budgetPassedColor;

	// Token: 0x04000016 RID: 22
	public Color budgetFailedColor;

	// Token: 0x04000017 RID: 23
	public Texture applyChangesTexture;
}
