using System;
using System.Linq;
using UnityEngine;

[Serializable]
public class BlueprintQuery
{
	[SerializeField]
	private BlueprintInfo[] blueprints;

	public BlueprintInfo[] GetBlueprintInfo()
	{
		return blueprints;
	}

	public int[] GetIDs_Int()
	{
		return blueprints.Select((BlueprintInfo blueprintInfo) => (int)blueprintInfo.carID).ToArray();
	}
}
