// Stand-in for the installer plugin (GetInstallerPlugin: asks Android which store installed the app).
// The installer is a device value the host can set; by default the app was not installed by a store: null.
public class GetInstallerPlugin
{
    /// <summary>The installer package this device reports.</summary>
    public static string installerPackageName;

    /// <summary>The package name of the app that installed this one (e.g. a store), or null.</summary>
    public string GetInstallerPackageName()
    {
        return installerPackageName;
    }
}
