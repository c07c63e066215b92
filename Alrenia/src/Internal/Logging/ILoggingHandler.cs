using System;
using Alrenia.Usdk;
using Object = UnityEngine.Object;

namespace Alrenia.Internal.Logging
{
    /// <summary>
    /// Carries the plug-in's and the engine's log messages to Unity's log.
    /// </summary>
    internal interface ILoggingHandler : IDisposable
    {
        void Log(LogLevel level, object message, Object context = null);
        void InitLogging(LogLevel level);
        void ShutdownLogging();
    }
}
