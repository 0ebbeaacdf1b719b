// Stand-in for the installer plugin (GetInstallerPlugin: asks Android which store installed the app).
// The game only holds one (ManagerAnalytics.getInstallerPlugin); no query is called yet.
public class GetInstallerPlugin
{
}
