using System;
using System.Collections.Generic;
using UnityEngine;

public class AIM_IngameLog : MonoBehaviour
{
    public static Action<string, LogType> NewLog;

    [Header("Log")] public List<string> error_output = new List<string>();
    public List<string> error_output_stack = new List<string>();

    public List<string> output = new List<string>();
    string stack = string.Empty;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    void OnEnable()
    {
#if UNITY_EDITOR
        Application.logMessageReceived += HandleLog;

#endif
    }

    void OnDisable()
    {
#if UNITY_EDITOR
        Application.logMessageReceived -= HandleLog;

#endif
    }

    void HandleLog(string logString, string stackTrace, LogType type)
    {
#if UNITY_EDITOR

        error_output.Add(logString);
        error_output_stack.Add(stackTrace);
        output.Add($"<b>[{type}]</b> : {logString}");

        NewLog?.Invoke(logString, type);
#endif
    }


    public int GetNumErrors()
    {
#if UNITY_EDITOR
        return error_output.Count;
#else
        return 0;
#endif
    }
}
