using System;
using Il2CppDummyDll;
using UnityEngine;

// Token: 0x02000096 RID: 150
[Token(Token = "0x2000096")]
[Serializable]
public class BlueprintInfo
{
	// Token: 0x040004D4 RID: 1236
	[Token(Token = "0x40004D4")]
	[FieldOffset(Offset = "0x10")]
	public Blueprint_DAO persistentData;

	// Token: 0x040004D5 RID: 1237
	[Token(Token = "0x40004D5")]
	[FieldOffset(Offset = "0x18")]
	public BlueprintID blueprint;

	// Token: 0x040004D6 RID: 1238
	[Token(Token = "0x40004D6")]
	[FieldOffset(Offset = "0x1C")]
	public CarID carID;

	public BlueprintInfo()
	{
	}

	/// <summary>
	/// The blueprint's car is named by its prefix: car_025_01 belongs to car_025.
	/// </summary>
	public BlueprintInfo(BlueprintID blueprint)
	{
		this.blueprint = blueprint;
		carID = (CarID)Enum.Parse(typeof(CarID), blueprint.ToString().Substring(0, blueprint.ToString().LastIndexOf('_')));
	}

	// Token: 0x060003D5 RID: 981
	/// <summary>
	/// Takes the blueprint's record from the save game by its id, or a new one.
	/// </summary>
	[Token(Token = "0x60003D5")]
	[Address(RVA = "0x923EF0", Offset = "0x923EF0", VA = "0x923EF0")]
	public void GetSavedGame()
	{
		persistentData = ManagerSaveGame.Instance.GetPersistentByID<Blueprint_DAO>((int)blueprint);
		if (persistentData == null)
		{
			persistentData = new Blueprint_DAO { blueprint = blueprint };
			SetDirty_LoadFromUnity4();
		}
	}

	// Token: 0x060003D6 RID: 982
	/// <summary>
	/// A new record takes its ownership from the older-format store and is added to the save game.
	/// </summary>
	[Token(Token = "0x60003D6")]
	[Address(RVA = "0x9242BC", Offset = "0x9242BC", VA = "0x9242BC")]
	private void SetDirty_LoadFromUnity4()
	{
		persistentData.owned = ManagerBlueprint.Instance.BluePrintsOriginal.IsOwned_Blueprint(blueprint);
		persistentData.dirty = true;
		ManagerSaveGame.Instance.Add_PersitentData(persistentData);
	}
}
