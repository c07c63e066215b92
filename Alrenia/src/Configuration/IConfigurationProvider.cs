/*
 * A read-only view of the start-up settings: logging, where content lives, which packages to mount
 * first, the default voice, and how the voice-chat hook and AI thread are set up.
 */
using System.Collections.Generic;
using Alrenia.Configuration.Initialization;
using Alrenia.Usdk;

namespace Alrenia.Configuration
{
    /// <summary>
    /// The settings the plug-in starts the voice engine with.
    /// </summary>
    public interface IConfigurationProvider
    {
        bool AutoConfigure { get; }
        IInitializationConfigProvider InitializationConfigProvider { get; }
        LogLevel LogLevel { get; }
        string ContentPath { get; }
        IReadOnlyList<string> PreloadedPackages { get; }
        /// <summary>
        /// Maps a voice name to the package names it needs.
        /// </summary>
        IReadOnlyDictionary<string, IReadOnlyList<string>> VoicesDependencies { get; }
        string DefaultVoiceName { get; }
        bool AutoEnableBelleliaProcessing { get; }
        ThreadPriority AiThreadPriority { get; }
    }
}
