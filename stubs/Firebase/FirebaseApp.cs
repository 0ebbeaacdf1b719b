// Stand-in for the Firebase SDK (namespace Firebase): the app object and the dependency check,
// which answers as on a device with Google Play services installed.
using System.Threading.Tasks;

namespace Firebase
{
    public enum DependencyStatus { Available = 0, UnavailableOther = 1 }

    public sealed class FirebaseApp
    {
        private static FirebaseApp defaultInstance;

        /// <summary>The default app, created on first use.</summary>
        public static FirebaseApp DefaultInstance => defaultInstance ?? (defaultInstance = new FirebaseApp());

        public static Task<DependencyStatus> CheckAndFixDependenciesAsync() => Task.FromResult(DependencyStatus.Available);

        public static Task<FirebaseApp> CreateDefaultAsync() => Task.FromResult(DefaultInstance);
    }
}
