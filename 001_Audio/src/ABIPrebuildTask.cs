/*
 * Copies the serialized applicationABI into AppABI whenever the build handler raises
 * onProcessScene, so AppABI stays null until that first event after PerformTask.
 */
using System;
using UnityEngine;

[Serializable]
public class ABIPrebuildTask : BuildCreator_BuildTask
{
	public string AppABI { get; private set; }

	public override void PerformTask(BuildCreatorProperties buildProperties)
	{
		base.PerformTask(buildProperties);
		// Each call to PerformTask adds this handler to the event once more.
		BuildCreator.BuildHandler.onProcessScene += this.BuildStartHandler;
	}

	private void BuildStartHandler(BuildCreatorProperties buildProperties)
	{
		this.AppABI = this.applicationABI;
	}

	[SerializeField]
	public string applicationABI = "armeabi-v7a";
}
