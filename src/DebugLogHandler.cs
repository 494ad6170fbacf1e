/*
 * Shows recent Unity log output on screen. While the component is enabled, HandleLog receives
 * every log message and rebuilds the displayed string each time; OnGUI only draws that string as
 * one label across the top of the screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class DebugLogHandler : MonoBehaviour {
    public GUIStyle debugStyle;
    
    private string myLog;

    List<string> listLog = new List<string>();

    void OnEnable()
    {
        Application.logMessageReceived += HandleLog;
    }

    void OnDisable()
    {
        Application.logMessageReceived -= HandleLog;
    }

    void HandleLog(string logString, string stackTrace, LogType type)
    {
        string newString = "\n [" + type + "] : " + logString;

        listLog.Add(newString);

        if (type == LogType.Exception)
        {
            newString = "\n" + stackTrace;
            listLog.Add(newString);
        }

        myLog = string.Empty;
        // Keeps only the newest ten entries. An exception adds two entries, its message and its
        // stack trace, so nine stored entries plus an exception make eleven and the oldest one is
        // dropped.
        listLog = listLog.Skip(Math.Max(0, listLog.Count - 10)).ToList();

        foreach (string log in listLog)
        {
            myLog += log;
        }
    }

    void OnGUI()
    {
        GUILayout.BeginArea(new Rect(150, 0, Screen.width, 300));
        GUILayout.Label(myLog, debugStyle);
        GUILayout.EndArea();

    }
}
