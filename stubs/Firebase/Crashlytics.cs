// Stand-in for Firebase Crashlytics (namespace Firebase.Crashlytics): nothing is uploaded; what the
// game logs is kept here in the order it came, as the SDK holds it for the next crash report.
using System;
using System.Collections.Generic;

namespace Firebase.Crashlytics
{
    public static class Crashlytics
    {
        public static readonly List<string> Messages = new List<string>();
        public static readonly List<Exception> Exceptions = new List<Exception>();

        public static void Log(string message) => Messages.Add(message);

        public static void LogException(Exception exception) => Exceptions.Add(exception);
    }
}
