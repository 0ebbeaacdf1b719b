using UnityEngine;

public class CrashlyticsTester : MonoBehaviour
{
    int updatesBeforeException = 0;
    void Start()
    {
        
    }
    void Update()
    {
        throwExceptionEvery60Updates();
    }
    /// <summary>
    /// Throws a test exception on every 60th Update, for Crashlytics to report.
    /// </summary>
    void throwExceptionEvery60Updates()
    {
        if (updatesBeforeException < 60)
        {
            updatesBeforeException++;
        }
        if (updatesBeforeException == 60)
        {
            updatesBeforeException = 0;
            throw new System.Exception("Crashlytics test exception");
        }
    }
}
