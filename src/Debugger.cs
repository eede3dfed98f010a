/*
 * Filters log output by one shared threshold: each method passes its message to Unity's Debug log
 * only when DebugLevel is at or below that method's own level.
 */
using UnityEngine;

public class Debugger
{
    public enum Level
    {
        NONE = 0,
        NORMAL = 1,
        WARNING = 2,
        ERROR = 3,
    }

    /// <summary>
    /// Set to NONE (0) to let all three methods through, or to ERROR (3) to keep only LogError.
    /// </summary>
    public static Level DebugLevel = Level.NORMAL;

    public static bool IsNormalLevel
    {
        get
        {
            return DebugLevel <= Level.NORMAL;
        }
    }

    public static bool IsWarningLevel
    {
        get
        {
            return DebugLevel <= Level.WARNING;
        }
    }

    public static void Log(object message, Object context = null)
    {
        if(DebugLevel <= Level.NORMAL)
            Debug.Log(message, context);
    }

    public static void LogWarning(object message, Object context = null)
    {
        if (DebugLevel <= Level.WARNING)
            Debug.LogWarning(message, context);
    }

    public static void LogError(object message, Object context = null)
    {
        if (DebugLevel <= Level.ERROR)
            Debug.LogError(message, context);
    }
}
