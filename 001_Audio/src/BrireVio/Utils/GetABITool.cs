using UnityEngine;

namespace BrireVio.Utils {
	public static class GetABITool {
		//enviamos los parametros para conocer la app abi
		public static string GetABI() {
#if UNITY_ANDROID && !UNITY_EDITOR
			var player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
 			AndroidJavaObject currentActivity = player.GetStatic<AndroidJavaObject>("currentActivity");
 			AndroidJavaObject pm = currentActivity.Call<AndroidJavaObject>("getPackageManager");
 			int GET_ACTIVITIES = pm.GetStatic<int>("GET_ACTIVITIES"); //0x00000002 (2)
 			AndroidJavaObject pckgInfo = pm.Call<AndroidJavaObject>("getPackageInfo", currentActivity.Call<string>("getPackageName"), GET_ACTIVITIES);
 			AndroidJavaObject applicationInfo = pckgInfo.Get<AndroidJavaObject>("applicationInfo");
 			string nativeLibDir = applicationInfo.Get<string>("nativeLibraryDir"); 
 			string[] tmpStringArray = nativeLibDir.Split('/');
			return tmpStringArray[tmpStringArray.Length - 1];
#endif
			return "";
		}
	}
}
