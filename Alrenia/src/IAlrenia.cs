/*
 * The public entry point for the whole sequence: initialize the SDK, set the content path, mount
 * packages, load a voice, then read or change its parameters. Gains, the voice-chat hookup and
 * buffer processing sit under Level, Bellelia and Processing.
 */
using System.Collections.Generic;
using Alrenia.Api;
using Alrenia.Configuration;
using Alrenia.Configuration.Initialization;
using Alrenia.DataModel;
using Alrenia.Usdk;

namespace Alrenia
{
    /// <summary>
    /// The voice changer's public surface, reached through <see cref="AlreniaUnity.Instance"/>.
    /// </summary>
    public interface IAlrenia
    {
        bool IsInitialized { get; }
        IConfigurationProvider ConfigurationProvider { get; }
        SessionStatus LicenseStatus { get; }
        string LicenseStatusDescription { get; }
        string ContentPath { get; }
        string CurrentVoiceName { get; }
        bool BackgroundSoundsEnabled { get; set; }
        bool Bypass { get; set; }
        bool Mute { get; set; }
        ILevel Level { get; }
        IBellelia Bellelia { get; }
        IProcessing Processing { get; }

        bool? CurrentVoiceHasBackgroundSounds();
        bool InitializeSDK();
        bool InitializeSDK(string bundleId, string clientKey, string appVersion);
        /// <summary>
        /// Of the three forms, only this one carries PackagesPassword and AutoInitializeOnLoad; the
        /// string form passes just the bundle id, client key and app version.
        /// </summary>
        bool InitializeSDK(IInitializationConfigProvider initializationConfigProvider);
        bool SetContentPath(string newContentPath);
        /// <summary>
        /// Takes only a path, whereas IAssetManager.MountPackage also asks for a MountType.
        /// </summary>
        MountedPackageInfo MountPackage(string path);
        bool UnmountPackage(int id);
        MountedPackageInfo GetMountedPackageInfoByPath(string path);
        MountedPackageInfo GetMountedPackageInfoById(int id);
        IReadOnlyList<MountedPackageInfo> GetAllMountedPackages();
        IReadOnlyList<MountedPackageInfo.ResourceInfo> GetResourcesForAllMountedPackages();
        IReadOnlyList<string> GetMountedVoicesNames();
        bool LoadVoice(string name);
        /// <summary>
        /// The names keyed here are what the parameter getters and setters take: numbers go through
        /// the float pair and text through the string pair.
        /// </summary>
        IReadOnlyDictionary<string, VoiceParameterInfo> GetCurrentVoiceParameters();
        float? GetParamValue(string paramName);
        string GetStringParamValue(string paramName);
        bool SetParamValue(string paramName, float value);
        bool SetStringParamValue(string paramName, string value);
        bool? HasBackgroundSounds(string voiceName);
        bool SetAudioDspPluginProcessing(bool enabled);
    }
}
