using System;
using System.Collections.Generic;
using System.Linq;
#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;

public class ManagerLoadOrder : MonoBehaviour
{
	private void Awake()
	{
		this.OrderScripts();
	}

	[ContextMenu("OrderScripts")]
	public void OrderScripts()
	{
#if UNITY_EDITOR
		try
		{
			MonoBehaviour[] unlistedScripts = (from script in base.GetComponents<MonoBehaviour>()
			where !this.executationOrder.Contains(script)
			select script).ToArray<MonoBehaviour>();
			foreach (MonoBehaviour item in this.executationOrder)
			{
				// Listed scripts run first, in list order, the last at -100; the rest run after, at 100.
				MonoScript monoScript = MonoScript.FromMonoBehaviour(item);
				int executionOrder = this.executationOrder.IndexOf(item) - this.executationOrder.Count;
				MonoImporter.SetExecutionOrder(monoScript, executionOrder * 100);
			}
			foreach (MonoBehaviour unlistedScript in unlistedScripts)
			{
				MonoScript monoScript = MonoScript.FromMonoBehaviour(unlistedScript);
				MonoImporter.SetExecutionOrder(monoScript, 100);
			}
		}
		catch (Exception ex)
		{
			Debug.LogError("Error trying to sort scripts " + ex.Message);
		}
#endif
	}

	public List<MonoBehaviour> executationOrder;
}
