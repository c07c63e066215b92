/*
 * Connects the native core's logging (CoreApi) to Unity's Debug.unityLogger. InitLogging sets the
 * level and, on first use only, registers the static OnLogCallback so native messages reach Unity.
 * Log filters managed messages by that level. ShutdownLogging, which Dispose and the finalizer
 * both call, undoes the registration and restores the Info default.
 */
using System;
using AOT;
using Alrenia.Usdk;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Alrenia.Internal.Logging
{
    internal sealed class LoggingHandler
        : ILoggingHandler
        , IDisposable
    {
        LogLevel m_LogLevel = LogLevel.Info;
        /// <summary>
        /// Keeps the delegate reachable while native code holds it; a null value also means no
        /// callback is registered.
        /// </summary>
        LogCallback m_LogCallbackDelegate;

        ~LoggingHandler()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The flag is ignored, so explicit disposal and finalization both run the same shutdown.
        /// </summary>
        void Dispose(bool _)
        {
            ShutdownLogging();
        }

        public void Log(LogLevel level, object message, Object context = null)
        {
            ILogger logger = Debug.unityLogger;

            if (logger is null)
            {
                return;
            }
            // Relies on LogLevel ordering: with m_LogLevel at Warning, Info is dropped and Error
            // passes.
            if (level < m_LogLevel)
            {
                return;
            }

            CoreApi.FlushLogger();

            var unityLogType = ToLogType(level);

            if (context != null)
            {
                logger.Log(unityLogType, message, context);
            }
            else
            {
                logger.Log(unityLogType, message);
            }
        }

        /// <summary>
        /// Repeated calls update only the managed filter. For example, InitLogging(Info) then
        /// InitLogging(Error) filters Log at Error while the native level stays Info.
        /// </summary>
        public void InitLogging(LogLevel level)
        {
            m_LogLevel = level;
            if (m_LogCallbackDelegate == null)
            {
                m_LogCallbackDelegate = OnLogCallback;
                CoreApi.SetLogLevel(level);
                CoreApi.RegisterLogCallback(m_LogCallbackDelegate, level);
                CoreApi.EnableLogging(true);
            }
        }

        public void ShutdownLogging()
        {
            m_LogLevel = LogLevel.Info;
            if (m_LogCallbackDelegate != null)
            {
                CoreApi.EnableLogging(false);
                // This is required to ensure that the WebGL build doesn't attempt to log (using the logging
                // callback, remaining from this point until the WebGL core dies) to a native function pointer
                // after the logging callback is released.
                CoreApi.ResetLogger();
                m_LogCallbackDelegate = null;
            }
        }

        [MonoPInvokeCallback(typeof(LogCallback))]
        static void OnLogCallback(LogMessage logMessage)
        {
            ILogger logger = Debug.unityLogger;
            
            if (logger is null)
            {
                return;
            }
            
            var unityLogType = ToLogType(logMessage.level);
            logger.Log(unityLogType, "Alrenia", logMessage.Message);
        }

        /// <summary>
        /// Critical becomes Error, Error and Warning become Warning, and any other level becomes
        /// Log.
        /// </summary>
        static LogType ToLogType(LogLevel logLevel)
        {
            var logType = LogType.Log;
            if (logLevel == LogLevel.Critical)
            {
                logType = LogType.Error;
            } 
            else if (logLevel == LogLevel.Error || logLevel == LogLevel.Warning)
            {
                logType = LogType.Warning;
            }
            return logType;
        }
    }
}
