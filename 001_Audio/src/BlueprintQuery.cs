/*
 * Builds one BlueprintInfo per BlueprintID value, ordered by enum value, and hands out that array
 * or its ids as ints.
 */
using System;
using System.Linq;
using UnityEngine;

[Serializable]
public class BlueprintQuery
{
	[SerializeField]
	private BlueprintInfo[] blueprints;

	/// <summary>
	/// One entry per blueprint.
	/// </summary>
	public BlueprintQuery()
	{
		blueprints = ((BlueprintID[])Enum.GetValues(typeof(BlueprintID))).Select((BlueprintID id) => new BlueprintInfo(id)).ToArray();
	}

	public BlueprintInfo[] GetBlueprintInfo()
	{
		return blueprints;
	}

	public int[] GetIDs_Int()
	{
		// Ids come from each entry's carID, in array order.
		return blueprints.Select((BlueprintInfo blueprintInfo) => (int)blueprintInfo.carID).ToArray();
	}
}
