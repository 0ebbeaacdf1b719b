using UnityEngine;

public class CrashyliticsTester : MonoBehaviour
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
    /// The counter stops at 60 and nothing is ever thrown.
    /// </summary>
    void throwExceptionEvery60Updates()
    {
        if (updatesBeforeException < 60)
        {
            updatesBeforeException++;
        }
    }
}
