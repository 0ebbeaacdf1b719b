using System;

// Token: 0x02000129 RID: 297
[Serializable]
public class CarBundlesIF
{
	// Token: 0x040007D2 RID: 2002
	public string bundle_id;

	// Token: 0x040007D3 RID: 2003
	public string item_1;

	// Token: 0x040007D4 RID: 2004
	public string item_2;

	// Token: 0x040007D5 RID: 2005
	public string item_3;

	// Token: 0x040007D6 RID: 2006
	public int unlock_pack_price;
}
