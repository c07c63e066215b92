// Stand-in for the Unity engine's logging: each message goes to the console with its log type.
using System;

namespace UnityEngine
{
    public enum LogType
    {
        Error,
        Warning,
        Log,
        Exception
    }

    public interface ILogger
    {
        void Log(LogType logType, object message);
        void Log(LogType logType, object message, Object context);
        void Log(LogType logType, string tag, object message);
    }

    public static class Debug
    {
        public static ILogger unityLogger { get; } = new ConsoleLogger();

        public static void LogError(object message) => unityLogger.Log(LogType.Error, message);

        public static void LogWarning(object message) => unityLogger.Log(LogType.Warning, message);

        public static void LogException(Exception exception) => unityLogger.Log(LogType.Exception, exception);

        private sealed class ConsoleLogger : ILogger
        {
            public void Log(LogType logType, object message) => Console.WriteLine($"[{logType}] {message}");

            public void Log(LogType logType, object message, Object context) => Log(logType, message);

            public void Log(LogType logType, string tag, object message) => Log(logType, $"{tag}: {message}");
        }
    }

    public static class Mathf
    {
        /// <summary>
        /// Always the smallest subnormal float here, while Unity uses the smallest normal float
        /// where flush-to-zero is on.
        /// </summary>
        public static readonly float Epsilon = float.Epsilon;
    }
}
