/*
 * Holds one car's saved state: ownership, claim and unlock flags, body colour, distance driven and
 * skin durability, keyed by the car's ID through GetID. Callback fields are kept out of
 * serialization, and colour and distance sit in backing fields behind properties.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

[Serializable]
public class CarInfo_DAO : DAO
{
	/// <summary>
	/// These listeners exist only at runtime, so NonSerialized and XmlIgnore keep them out of both
	/// binary and XML saves.
	/// </summary>
	[NonSerialized, XmlIgnore]
	public Action<int> BlueprintCounterChanged;
	[NonSerialized]
	public static Action<CarID> CarUnlocked;
	[NonSerialized, XmlIgnore]
	public Action<CarID> CarClaimed;

	public CarID carID;
	private bool _owned;
	private bool _claimed;
	public bool _carUnlockedFlag;
	/// <summary>
	/// The colour is kept as four floats, and a new Color is built on every read of carBodyColor.
	/// </summary>
	private SerializableColor carBodyColor_serialized = new SerializableColor();
	private float _metersDrivenWithThisCar_low;
	private float _metersDrivenWithThisCar_high;
	public int skinRepairDurability;

	#region Properties (5)

	public bool owned
	{
		get { return _owned; }
		set { _owned = value; }
	}
	public bool claimed
	{
		get { return _claimed; }
		set { _claimed = value; }
	}
	public bool carUnlockedFlag
	{
		get { return _carUnlockedFlag; }
		set { _carUnlockedFlag = value; }
	}
	public Color carBodyColor
	{
		get { return carBodyColor_serialized.GetColor(); }
		set { carBodyColor_serialized.SerializeColor (value); }
	}
	public float metersDrivenWithThisCar
	{
		// The distance is split across a low and high float pair managed by MathA: the getter
		// passes 0 and the setter passes the new value to the same helper.
		get { return MathA.AddToHighValueFloat (ref _metersDrivenWithThisCar_low, ref _metersDrivenWithThisCar_high, 0); }
		set { MathA.AddToHighValueFloat (ref _metersDrivenWithThisCar_low, ref _metersDrivenWithThisCar_high, value); }
	}

	#endregion Properties

	/// <summary>
	/// A car record is found by its car.
	/// </summary>
	public override int GetID()
	{
		return (int)carID;
	}
}
