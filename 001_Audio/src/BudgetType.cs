// Token: 0x02000091 RID: 145
public enum BudgetType
{
	// Token: 0x0400048A RID: 1162
	Building,
	// Token: 0x0400048B RID: 1163
	Building_LOD,
	// Token: 0x0400048C RID: 1164
	Prop,
	// Token: 0x0400048D RID: 1165
	Prop_LOD
}
