// Stand-in for the Firebase SDK (namespace Firebase): the app object; its members come with their
// callers.
namespace Firebase
{
    public sealed class FirebaseApp
    {
    }
}
