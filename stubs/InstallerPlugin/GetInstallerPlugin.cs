// Stand-in for the installer plugin (GetInstallerPlugin: asks Android which store installed the app).
// Here the app was not installed by a store: the installer package is null.
public class GetInstallerPlugin
{
    /// <summary>The package name of the app that installed this one (e.g. a store), or null.</summary>
    public string GetInstallerPackageName()
    {
        return null;
    }
}
