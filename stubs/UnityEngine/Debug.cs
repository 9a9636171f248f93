// Stand-in for the Unity engine (UnityEngine.Debug): the console is standard output.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message ?? "Null");
        }

        public static void LogWarning(object message)
        {
            Log("Warning: " + (message ?? "Null"));
        }

        public static void LogError(object message)
        {
            Log("Error: " + (message ?? "Null"));
        }

        // Prints "Error: Type: message (at Class.Method)", as the console shows a script's throw.
        public static void LogException(Exception exception)
        {
            string where = exception.TargetSite?.DeclaringType == null ? ""
                : " (at " + exception.TargetSite.DeclaringType.FullName + "." + exception.TargetSite.Name + ")";
            LogError(exception.GetType().Name + ": " + exception.Message + where);
        }
    }
}
