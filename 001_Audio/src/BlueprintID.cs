// Token: 0x02000095 RID: 149
public enum BlueprintID
{
	// Token: 0x040004B1 RID: 1201
	car_025_01,
	// Token: 0x040004B2 RID: 1202
	car_025_02,
	// Token: 0x040004B3 RID: 1203
	car_025_03,
	// Token: 0x040004B4 RID: 1204
	car_025_04,
	// Token: 0x040004B5 RID: 1205
	car_025_05,
	// Token: 0x040004B6 RID: 1206
	car_025_06,
	// Token: 0x040004B7 RID: 1207
	car_025_07,
	// Token: 0x040004B8 RID: 1208
	car_025_08,
	// Token: 0x040004B9 RID: 1209
	car_025_09,
	// Token: 0x040004BA RID: 1210
	car_025_10,
	// Token: 0x040004BB RID: 1211
	car_020_01,
	// Token: 0x040004BC RID: 1212
	car_020_02,
	// Token: 0x040004BD RID: 1213
	car_020_03,
	// Token: 0x040004BE RID: 1214
	car_020_04,
	// Token: 0x040004BF RID: 1215
	car_020_05,
	// Token: 0x040004C0 RID: 1216
	car_020_06,
	// Token: 0x040004C1 RID: 1217
	car_020_07,
	// Token: 0x040004C2 RID: 1218
	car_020_08,
	// Token: 0x040004C3 RID: 1219
	car_020_09,
	// Token: 0x040004C4 RID: 1220
	car_020_10,
	// Token: 0x040004C5 RID: 1221
	car_013_01,
	// Token: 0x040004C6 RID: 1222
	car_013_02,
	// Token: 0x040004C7 RID: 1223
	car_013_03,
	// Token: 0x040004C8 RID: 1224
	car_013_04,
	// Token: 0x040004C9 RID: 1225
	car_013_05,
	// Token: 0x040004CA RID: 1226
	car_013_06,
	// Token: 0x040004CB RID: 1227
	car_013_07,
	// Token: 0x040004CC RID: 1228
	car_013_08,
	// Token: 0x040004CD RID: 1229
	car_013_09,
	// Token: 0x040004CE RID: 1230
	car_013_10,
	// Token: 0x040004CF RID: 1231
	car_005_01,
	// Token: 0x040004D0 RID: 1232
	car_005_02,
	// Token: 0x040004D1 RID: 1233
	car_005_03,
	// Token: 0x040004D2 RID: 1234
	car_005_04,
	// Token: 0x040004D3 RID: 1235
	car_005_05
}
