/*
 * Holds four private static path strings inside a static class in BrireVio.Utils.
 */
namespace BrireVio.Utils
{
    //--------------------------------------------------------------
    public static class Constants
    {
        private static string prefixConfigPath;
        private static string prefixBudgetsPath;
        private static string configurationModulesInstallationPath;
        private static string configPath;
    }
}
