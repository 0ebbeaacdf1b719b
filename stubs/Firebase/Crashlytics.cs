// Stand-in for Firebase Crashlytics (Firebase.Crashlytics): nothing is uploaded; the messages it is
// sent are kept here in the order they came.
using System.Collections.Generic;

namespace Firebase.Crashlytics
{
    public static class Crashlytics
    {
        public static readonly List<string> LoggedMessages = new List<string>();

        public static void Log(string message)
        {
            LoggedMessages.Add(message);
        }
    }
}
