using Sirenix.OdinInspector;
using System.Collections.Generic;
#if UNITY_EDITOR
using System.IO;
using UnityEditor;
#endif
using UnityEngine;
using UnityEngine.SceneManagement;

public class FirebaseDebug : BuildCreator_BuildTask
{
    public Object DebugConfiguration_Android, ReleaseConfiguration_Android, DebugConfiguration_iOS, ReleaseConfiguration_iOS;

    private static string destinationPath;
    private string origenPath;

    public override void PerformTask(BuildCreatorProperties buildProperties)
    {
#if UNITY_EDITOR
        var path = PlayerPrefs.GetString("SYNC_GOOGLE_SERVICE_BUILD_PATH");
        BuildTarget current = EditorUserBuildSettings.activeBuildTarget;

        switch (current)
        {
            case BuildTarget.iOS:
                var shouldSetDebug = SceneManager.GetActiveScene().name.Equals("LoginScene") || SceneManager.GetActiveScene().name.Equals("Prestart") || ManagerDebug.IsDebugModuleActived(DebugFeatures.FirebaseOnRelease);
                //PATH LOGIC
                destinationPath = shouldSetDebug ? "/GoogleService-Info.plist" : "/GoogleService-Info.plist";

                if (shouldSetDebug)
                {
                    if (shouldSetDebug)
                        Debug.Log($"\n{Debug.ExtColor("Success", ColorPattern._PastelGreen)} - Activate Google Debug service for Debug Instance");
                    else
                        Debug.Log($"\n{Debug.ExtColor("Inactive", ColorPattern._DarkRed)} - No need to activate Google Debug service due to Release Scheme");

                    while (destinationPath[0] == '/')
                    {
                        destinationPath = destinationPath.Remove(0, 1);
                    }

                    origenPath = shouldSetDebug ? AssetDatabase.GetAssetPath(DebugConfiguration_iOS) + "/" + destinationPath : AssetDatabase.GetAssetPath(ReleaseConfiguration_iOS) + "/" + destinationPath;
                    Debug.Log(Debug.ExtColor("G_O_O_G_L_E_ " + shouldSetDebug, ColorPattern._Cadmiumgreen));

                    if (AssetDatabase.CopyAsset(origenPath, path + destinationPath))
                    {
                        AssetDatabase.Refresh();
                        Debug.Log($"Success - Path: {path + destinationPath} ({current})");
                    }
                    else Debug.Log($"Error - Path: {path + destinationPath}");
                }
                else
                {
                    Debug.Log($"\n{Debug.ExtColor("Success", ColorPattern._PastelGreen)} - Activate Google Debug service for Release Instance");

                    while (destinationPath[0] == '/')
                    {
                        destinationPath = destinationPath.Remove(0, 1);
                    }

                    origenPath = AssetDatabase.GetAssetPath(ReleaseConfiguration_iOS) + "/" + destinationPath;
                    Debug.Log(Debug.ExtColor("G_O_O_G_L_E_ " + shouldSetDebug, ColorPattern._Cadmiumgreen));

                    if (AssetDatabase.CopyAsset(origenPath, path + destinationPath))
                    {
                        AssetDatabase.Refresh();
                        Debug.Log($"Success - Path: {path + destinationPath} ({current})");
                    }
                    else Debug.Log($"Error - Path: {path + destinationPath}");
                }
                break;
            case BuildTarget.Android:
                destinationPath = "/Assets/google-services.json";

                var shouldDebug = SceneManager.GetActiveScene().name.Equals("LoginScene") || SceneManager.GetActiveScene().name.Equals("Prestart") || ManagerDebug.IsDebugModuleActived(DebugFeatures.FirebaseOnRelease);

                if (shouldDebug)
                {
                    if (shouldDebug)
                        Debug.Log($"\n{Debug.ExtColor("Success", ColorPattern._PastelGreen)} - Activate Google Debug service for Debug Instance");
                    else
                        Debug.Log($"\n{Debug.ExtColor("Inactive", ColorPattern._DarkRed)} - No need to activate Google Debug service due to Release Scheme");

                    while (destinationPath[0] == '/')
                    {
                        destinationPath = destinationPath.Remove(0, 1);
                    }

                    origenPath = shouldDebug ? AssetDatabase.GetAssetPath(DebugConfiguration_Android) + "/" + Path.GetFileName(destinationPath) : AssetDatabase.GetAssetPath(ReleaseConfiguration_Android) + "/" + Path.GetFileName(destinationPath);
                    Debug.Log(Debug.ExtColor("G_O_O_G_L_E_ " + shouldDebug, ColorPattern._Cadmiumgreen));

                    if (AssetDatabase.CopyAsset(origenPath, path + destinationPath))
                    {
                        AssetDatabase.Refresh();
                        Debug.Log($"Success - Path: {path + destinationPath} ({current})");
                    }
                    else Debug.Log($"Error - Path: {path + destinationPath}");
                }
                else
                {
                    Debug.Log($"\n{Debug.ExtColor("Success", ColorPattern._PastelGreen)} - Activate Google Debug service for Release Instance");

                    while (destinationPath[0] == '/')
                    {
                        destinationPath = destinationPath.Remove(0, 1);
                    }

                    origenPath = AssetDatabase.GetAssetPath(ReleaseConfiguration_Android) + "/" + Path.GetFileName(destinationPath);
                    Debug.Log(Debug.ExtColor("G_O_O_G_L_E_ " + shouldDebug, ColorPattern._Cadmiumgreen));

                    if (AssetDatabase.CopyAsset(origenPath, path + destinationPath))
                    {
                        AssetDatabase.Refresh();
                        Debug.Log($"Success - Path: {path + destinationPath} ({current})");
                    }
                    else Debug.Log($"Error - Path: {path + destinationPath}");
                }
                break;
        }
#endif
    }

    private void BuildStartHandler(BuildCreatorProperties buildProperties)
    {
#if UNITY_EDITOR
        Debug.Log(Debug.ExtColor("Scene Manager ", ColorPattern.Sunflower) + "-" + Debug.ExtColor(SceneManager.GetActiveScene().name, ColorPattern._Cadmiumgreen));
        PerformTask(null);
#endif
    }
}
