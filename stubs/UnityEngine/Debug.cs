// Stand-in for the Unity engine (UnityEngine.Debug): the console is standard output.
using System;
using System.Reflection;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(Text(message));
        }

        public static void LogFormat(string format, params object[] args)
        {
            Log(string.Format(format, args));
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + Text(message));
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + Text(message));
        }

        /// <summary>Prints "Error: Type: message (at Class.Method)", as the console shows a script's throw.</summary>
        public static void LogException(Exception exception)
        {
            while (exception is TargetInvocationException && exception.InnerException != null)
            {
                exception = exception.InnerException;
            }
            string where = "";
            MethodBase site = exception.TargetSite;
            if (site != null && site.DeclaringType != null)
            {
                where = " (at " + site.DeclaringType.FullName + "." + site.Name + ")";
            }
            LogError(exception.GetType().Name + ": " + exception.Message + where);
        }

        private static string Text(object message)
        {
            return message == null ? "Null" : message.ToString();
        }
    }
}
