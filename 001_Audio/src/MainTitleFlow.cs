using System;

/// <summary>
/// The flow that runs once the scenes of a phase are in.
/// </summary>
public class MainTitleFlow : Singleton<MainTitleFlow>
{
	public event Action FlowStarted;

	public void StartFlow()
	{
		if (FlowStarted != null)
		{
			FlowStarted();
		}
	}
}
