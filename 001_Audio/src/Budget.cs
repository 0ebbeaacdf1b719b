using System;
using UnityEngine;

// Token: 0x02000006 RID: 6
[Serializable]
public class Budget
{
	// Token: 0x0400000C RID: 12
	[Tooltip("Type of budget")]
	public BudgetType budget;

	// Token: 0x0400000D RID: 13
	[Tooltip("Display color when we are over the budget")]
	public Color color;

	// Token: 0x0400000E RID: 14
	[Tooltip("Mesh name to for when were looking for meshes")]
	public string meshPrefix;

	// Token: 0x0400000F RID: 15
	public int verts;

	// Token: 0x04000010 RID: 16
	public int uvAmount;

	// Token: 0x04000011 RID: 17
	[Tooltip("Material name prefix to look out for")]
	public string matPrefix;

	// Token: 0x04000012 RID: 18
	[Tooltip("Shader name to look for")]
	public string shaderPrefix;

	// Token: 0x04000013 RID: 19
	[Tooltip("Layer Mask to look for")]
	public LayerMask layer;

	// Token: 0x04000014 RID: 20
	[Tooltip("Is it a static prop")]
	public bool isStatic;
}
