using System;

// Token: 0x0200009F RID: 159
[Serializable]
public enum CarID
{
	// Token: 0x040004F4 RID: 1268
	car_000,
	// Token: 0x040004F5 RID: 1269
	car_001,
	// Token: 0x040004F6 RID: 1270
	car_002,
	// Token: 0x040004F7 RID: 1271
	car_003,
	// Token: 0x040004F8 RID: 1272
	car_004,
	// Token: 0x040004F9 RID: 1273
	car_005,
	// Token: 0x040004FA RID: 1274
	car_006,
	// Token: 0x040004FB RID: 1275
	car_007,
	// Token: 0x040004FC RID: 1276
	car_008,
	// Token: 0x040004FD RID: 1277
	car_009,
	// Token: 0x040004FE RID: 1278
	car_010,
	// Token: 0x040004FF RID: 1279
	car_011,
	// Token: 0x04000500 RID: 1280
	car_012,
	// Token: 0x04000501 RID: 1281
	car_013,
	// Token: 0x04000502 RID: 1282
	car_014,
	// Token: 0x04000503 RID: 1283
	car_015,
	// Token: 0x04000504 RID: 1284
	car_016,
	// Token: 0x04000505 RID: 1285
	car_017,
	// Token: 0x04000506 RID: 1286
	car_018,
	// Token: 0x04000507 RID: 1287
	car_019,
	// Token: 0x04000508 RID: 1288
	car_020,
	// Token: 0x04000509 RID: 1289
	car_021,
	// Token: 0x0400050A RID: 1290
	car_022,
	// Token: 0x0400050B RID: 1291
	car_023,
	// Token: 0x0400050C RID: 1292
	car_024,
	// Token: 0x0400050D RID: 1293
	car_025,
	// Token: 0x0400050E RID: 1294
	car_026,
	// Token: 0x0400050F RID: 1295
	car_027,
	// Token: 0x04000510 RID: 1296
	car_028,
	// Token: 0x04000511 RID: 1297
	car_029,
	// Token: 0x04000512 RID: 1298
	car_030,
	// Token: 0x04000513 RID: 1299
	car_extra = 999,
	// Token: 0x04000514 RID: 1300
	none = -1,
	car_038 = 38,
	car_042 = 42,
	car_045 = 45,
	car_046 = 46,
	car_047 = 47,
	car_048 = 48,
	car_111 = 111,
	OremA_500,
	OremP_82p,
	Whelen_Engineering_AV2,
	Katana,
	Lambo104,
	Truck2
}
