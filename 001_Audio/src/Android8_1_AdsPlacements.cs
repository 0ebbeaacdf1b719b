using System;

// Token: 0x02000128 RID: 296
[Serializable]
public struct Android8_1_AdsPlacements
{
	// Token: 0x040007C6 RID: 1990
	public bool internal_b_common;

	// Token: 0x040007C7 RID: 1991
	public bool internal_i_common;

	// Token: 0x040007C8 RID: 1992
	public bool internal_r_common;

	// Token: 0x040007C9 RID: 1993
	public bool internal_r_store;

	// Token: 0x040007CA RID: 1994
	public bool internal_r_workshop;

	// Token: 0x040007CB RID: 1995
	public bool internal_i_pause;

	// Token: 0x040007CC RID: 1996
	public bool internal_i_garage;

	// Token: 0x040007CD RID: 1997
	public bool internal_i_challenge_start;

	// Token: 0x040007CE RID: 1998
	public bool internal_i_challenge_end;

	// Token: 0x040007CF RID: 1999
	public bool internal_i_in_game_start;

	// Token: 0x040007D0 RID: 2000
	public bool internal_i_in_game_countdown;

	// Token: 0x040007D1 RID: 2001
	public bool internal_i_challenge_fail_retry;
}
