using System;
using System.Text;
using System.Runtime.InteropServices;

using Alrenia.Usdk.Internal;
using Alrenia.Usdk.Internal.Marshaling;


namespace Alrenia.Usdk
{
    /// <summary>
    /// Exposes the USDK Core API functionality.
    /// </summary>
    public static class CoreApi
    {
        /// <summary>
        /// Outputs the status of the current session.
        /// </summary>
        /// <returns>The status of the current session.</returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdGetLicenseStatus", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern SessionStatus GetLicenseStatus();

        /// <summary>
        /// Initializes the SDK with the given credentials.
        /// </summary>
        /// <param name="bundleId">The client bundle ID.</param>
        /// <param name="clientKey">The client key.</param>
        /// <param name="appVersion">Version of the application using the USDK.</param>
        /// <returns>
        /// `NoError` if the SDK was initialized.
        /// `MultipleInitializations` if the SDK was already initialized.
        /// `LicenseValidationFailed` if the SDK could not be activated because the license validation failed. In that case see `GetLicenseStatus()` or `GetLicenseStatusDescription()`.
        /// `UnsupportedPlatform` if the function was called on a platform that is not supported.
        /// `UnsupportedArch` if the function was called on a hardware architecture this SDK not support.
        /// `UnsupportedOsVersion` if the operating system version is not supported by the SDK.
        /// `NotAdminUser` if the user is not an administrator, which is required by the custom installation.
        /// `NoAdmin` if the installation folder do not require administrator access or do not exist, but no administrator password or user was provided.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdInitSDK", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result InitSDK(
            [MarshalAs(UnmanagedType.LPUTF8Str)] string bundleId,
            [MarshalAs(UnmanagedType.LPUTF8Str)] string clientKey,
            [MarshalAs(UnmanagedType.LPUTF8Str)] string appVersion);

        /// <summary>
        /// Destroys the USDK. This function clears the temp folder defined with `SetTempPath()`, if it has been set.
        /// </summary>
        /// <returns>
        /// `NoError` if the SDK was successfully destroyed.
        /// `NotInitialized` if the SDK was not initialized, therefore it cannot be destroyed.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdDestroySDK", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result DestroySDK();

        /// <summary>
        /// Updates the SDK content directory with custom location.
        /// </summary>
        /// <param name="path">
        /// The path to the new content directory.
        /// </param>
        /// <returns>
        /// `NoError` if the content path is valid.
        /// `NotInitialized` if the SDK was not initialized.
        /// `NoValidArgument` if the new content path provided contains no data.
        /// `InvalidPath` if the new content path was not found.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdSetContentPath", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result SetContentPath([MarshalAs(UnmanagedType.LPUTF8Str)] string path);

        /// <summary>
        /// Updates the internal temporal directory with custom location. The temporal directory is where content can be extracted when different actions are performed, such as with `MountPackage()`.
        /// </summary>
        /// <param name="path">
        /// The path to the new temp directory
        /// </param>
        /// <returns>
        /// `NoError` if the temp path is valid.
        /// `NotInitialized` if the SDK was not initialized.
        /// `NoValidArgument` if the new temp path provided contains no data.
        /// `InvalidPath` if the new temp path was not found.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdSetTempPath", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result SetTempPath([MarshalAs(UnmanagedType.LPUTF8Str)] string path);

        /// <summary>
        /// Deprecated. Replaced by `UnmountAllPackages()` since 4.0.0.
        /// </summary>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdUnmountPackedData", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        [Obsolete("Deprecated, will be removed since 4.0.0. Use UnmountPackage() instead.")]
        public static extern Result UnmountPackedData();

        /// <summary>
        /// Revert the addition of packages done group by `MountPackedData()` or `MountPackage()`. It removes the cache of unpacked data.
        /// </summary>
        /// <param name="packageId">
        /// The Package ID of the package that will be unmounted.
        /// </param>
        /// <returns>
        /// `NoError` if the function returned without any problem.
        /// `NotInitialized` if the SDK was not initialized.
        /// `InvalidPackageId` if the package ID provided was not found.
        /// `PackageFunctionCallError` if the function called returned an error. This usually indicates that function called with the package ID over.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdUnmountPackage", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result UnmountPackage(int packageId);

        /// <summary>
        /// It unmount all the packages that were mounted using `MountPackedData()` or `MountPackage()` functions. It removes the cache of unpacked data.
        /// </summary>
        /// <returns>
        /// `NoError` if the function returned without any problem.
        /// `NotInitialized` if the SDK was not initialized.
        /// `UnknownError` if the function exited without any error.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdUnmountAllPackages", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result UnmountAllPackages();

        /// <summary>
        /// Checks the status if the package is mounted.
        /// </summary>
        /// <param name="packageId">
        /// The ID of the package that will be checked.
        /// </param>
        /// <param name="isMounted">
        /// Return value to check.
        /// </param>
        /// <returns>
        /// `NoError` if the function returned without any problem.
        /// `NotInitialized` if the SDK was not initialized.
        /// `InvalidPackageId` if the package ID provided was not found.
        /// `NoValidArgument` if PackageId was negative.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdIsPackageMounted", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result IsPackageMounted(int packageId, out bool isMounted);

        /// <summary>
        /// Gets the number of currently mounted packages.
        /// </summary>
        /// <param name="nPackages">
        /// Resulting number of mounted packages.
        /// </param>
        /// <returns>
        /// `NoError` if the function returned without any problem.
        /// `NotInitialized` if the SDK was not initialized.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdGetNumberOfMountedPackages", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result GetNumberOfMountedPackages(out uint nPackages);

        /// <summary>
        /// Gets the number of resources that are stored in all, built-in and mounted, packages.
        /// </summary>
        /// <param name="resourcesCount">
        /// Number of resources stored in all packages
        /// </param>
        /// <returns>
        /// `NoError` if the function returned without any problem.
        /// `NotInitialized` if the SDK was not initialized.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdGetAllResourcesCount", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result GetAllResourcesCount(out ulong resourcesCount);

        /// <summary>
        /// Gets the number of resources that are stored in the package with id `packageId`.
        /// </summary>
        /// <param name="packageId">
        /// ID of the package.
        /// </param>
        /// <param name="resourcesCount">
        /// Number of resources stored in the package
        /// </param>
        /// <returns>
        /// `NoError` if no error occurred during the operation.
        /// `NotInitialized` if the SDK was not initialized.
        /// `InvalidPackageId` if the `packageId` wasn't found.
        /// `NoValidArgument` if the `packageId` wasn't a positive or zero integer.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdGetResourcesCount", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result GetResourcesCount(int packageId, out ulong resourcesCount);

        /// <summary>
        /// Gets the size for a decompressed resource without having to load it.
        /// </summary>
        /// <param name="name">
        /// Name of the resource to get the size.
        /// </param>
        /// <param name="sizeInBytes">
        /// Value that contains the resulting size of the decompressed resource.
        /// </param>
        /// <returns>
        /// `NoError` if no error occurred during the operation.
        /// `NotInitialized` if the SDK was not initialized.
        /// `ResourceNotFound` if there is no resource with name `name`.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdGetResourceContentSize", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result GetResourceContentSize(
            [MarshalAs(UnmanagedType.LPUTF8Str)] string name,
            out ulong sizeInBytes);

        /// <summary>
        /// Loads a voice model into the audio engine.
        /// </summary>
        /// <param name="voiceName">
        /// The name of the voice send to the engine. The name of the current voice is used by the engine for the processing step.
        /// </param>
        /// <param name="content">
        /// The voice settings. Must be a valid content string.
        /// </param>
        /// <param name="uuid">
        /// String containing the unique identifier of the voice.
        /// If the uuid is `Null` or empty, is not defined in the effect content and the number of unnamed voices is more than zero,
        /// the uuid will be calculated from the name and content of the effect. See `RegisterVoice()`.
        /// </param>
        /// <returns>
        /// `NoError` if the voice was loaded.
        /// `NotInitialized` if the SDK was not initialized.
        /// `DataCorrupt` if the content does not contain valid JSON data.
        /// `NoValidArgument` if the `voiceName` is `NULL` or empty or the `content` is `NULL`, empty or does not contains valid name effect, or the audio engine has more unnamed voices registered than expected, see `RegisterVoice(const char*, const char*, const char*)` and `RegisteredVoiceCount()`.
        /// `VoiceNotCompatible` if the voice model could not be loaded because its format is not supported by this version of the SDK.
        /// `AlreadyLoaded` if the voice was already loaded.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdLoadVoice", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result LoadVoice(
            [MarshalAs(UnmanagedType.LPUTF8Str)] string voiceName,
            [MarshalAs(UnmanagedType.LPUTF8Str)] string content,
            [MarshalAs(UnmanagedType.LPUTF8Str)] string uuid);

        /// <summary>
        /// Loads the input correction model for custom environments.
        /// </summary>
        /// <param name="effectName">
        /// The name of the input correction effect content send to the engine.
        /// </param>
        /// <param name="effectContent">
        /// The input correction effect settings.
        /// </param>
        /// <param name="uuid">
        /// String containing the unique identifier of the step.
        /// If the uuid is `Null` or empty, is not defined in the effect content and the number of unnamed steps is more than zero,
        /// the uuid will be calculated from the name and content of the effect. See `RegisterInputCorrectionStep()`.
        /// </param>
        /// <returns>
        /// `NoError` if the input correction model was loaded.
        /// `NotInitialized` if the SDK was not initialized.
        /// `DataCorrupt` if the effectContent does not contain JSON data.
        /// `NoValidArgument` if the `effectName` is `NULL` or empty or the `effectContent` is `NULL` or empty, or does not contains a valid effect name.
        /// `VoiceNotCompatible` if the input correction model could not be loaded because its format is not supported by this version of the SDK.
        /// `AlreadyLoaded` if the effect already exists.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdLoadInputCorrection", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result LoadInputCorrection(
            [MarshalAs(UnmanagedType.LPUTF8Str)] string effectName,
            [MarshalAs(UnmanagedType.LPUTF8Str)] string effectContent,
            [MarshalAs(UnmanagedType.LPUTF8Str)] string uuid);

        /// <summary>
        /// Gets the number of voices loaded and available for use for a given voice quality class.
        /// </summary>
        /// <param name="quality">
        /// The desired voice quality class.
        /// </param>
        /// <param name="nVoices">
        /// Value to be filled with the number of voices.
        /// </param>
        /// <returns>
        /// `NoError` if the number of voices was successfully set.
        /// `NotInitialized` if the SDK was not initialized.
        /// `NoValidArgument` if an unknown quality class was given.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdGetNumberOfVoices", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result GetNumberOfVoices(VoiceQuality quality, out uint nVoices);

        /// <summary>
        /// ONLY OFFLINE MODE: Tells whether the input stream is silent or not.
        /// In online mode always returns `False`.
        /// </summary>
        /// <param name="isSilent">
        /// Non zero value if silent. `False` if non silent.
        /// </param>
        /// <returns>
        /// `NoError` if no error occurred during the operation.
        /// ` NotInitialized` if the SDK was not initialized.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdIsSilent", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result IsSilent(out bool isSilent);

        /// <summary>
        /// Enables or disables the offline mode of Alrenia.
        /// </summary>
        /// <param name="offlineMode">
        /// If `True`, enables the offline mode. If `False`, disables it.
        /// </param>
        /// <returns>
        /// `NoError` if no error occurred during the operation.
        /// `NotInitialized` if the SDK was not initialized.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdEnableOfflineMode", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result EnableOfflineMode(bool offlineMode);

        /// <summary>
        /// Checks if the offline mode is enabled.
        /// <param name="offlineMode">
        /// If `True`, the offline mode is enabled. Otherwise, returns `False`.
        /// </param>
        /// </summary>
        /// <returns>
        /// `NoError` if no error occurred during the operation.
        /// `NotInitialized` if the SDK was not initialized.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdIsOfflineModeEnabled", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result IsOfflineModeEnabled(out bool offlineMode);

        /// <summary>
        /// ONLY OFFLINE MODE: Dispatches events if an event callback has been registered using `RegisterEventCallback()`.
        /// Call this function from the main thread.
        /// In online mode, the function will directly return.
        /// </summary>
        /// <returns>
        /// `NoError` if no error occurred during the operation.
        /// `NotInitialized` if the SDK was not initialized.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdDispatchEvents", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result DispatchEvents();

        /// <summary>
        /// Runs the BatchCommands. This function needs to be called from the audio thread.
        /// </summary>
        /// <returns>
        /// `NoError` if the engine has updated successfully.
        /// `NotInitialized` if the SDK was not initialized.
        /// `PendingRequest` if a pending request has not been processed yet and the change cannot be applied.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdUpdateAudioEngine", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result UpdateAudioEngine();

        /// <summary>
        /// Sets the sample rate used to process audio.
        /// </summary>
        /// <param name="sampleRate">
        /// The sample rate at which the SDK will process audio.
        /// </param>
        /// <returns>
        /// `NoError` if no error occurred during the operation.
        /// `NotInitialized` if the SDK was not initialized.
        /// `InvalidSampleRate` if the sample rate passed is not one of the supported values (passing 0.0f tells the SDK to use the currently loaded voice sample rate).
        /// `PlatformDoesNotSupport` If the sample rate is not supported in this platform.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdSetSampleRate", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result SetSampleRate(float sampleRate);

        /// <summary>
        /// Gets the sample rate currently used to process audio.
        /// </summary>
        /// <param name="sampleRate">
        /// The resulting current sample rate at which the SDK is currently processing audio. It will be `0.0` if it has not been defined yet.
        /// </param>
        /// <returns>
        /// `NoError` if no error occurred during the operation.
        /// `NotInitialized` if the SDK was not initialized.
        /// `NoValidArgument` if the sample rate passed is a null pointer.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdGetSampleRate", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result GetSampleRate(out float sampleRate);

        /// <summary>
        /// Enables or disables the use of background sounds. Only available for those Voices that have them defined.
        /// </summary>
        /// <param name="enable">
        /// `True` for enable background sounds. `False` background sounds are disabled.
        /// </param>
        /// <returns>
        /// `NoError` if no error occurred during the operation.
        /// `NotInitialized` if the SDK was not initialized.
        /// `UnknownError` if the enable background sound can’t be attented.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdEnableBackgroundSounds", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result EnableBackgroundSounds(bool enable);

        /// <summary>
        /// Checks the availability of background sounds.
        /// </summary>
        /// <param name="isEnabled">
        /// Return variable containing `True` if background sounds are enabled or `False` if they are disabled.
        /// </param>
        /// <returns>
        /// `NoError` if no error occurred during the operation.
        /// `NotInitialized` if the SDK was not initialized.
        /// `UnknownError` if the state of the background sound can Not be attended.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdIsBackgroundSoundsEnabled", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result IsBackgroundSoundsEnabled(out bool isEnabled);

        /// <summary>
        /// Tells if a Voice has background sounds.
        /// </summary>
        /// <param name="voiceName">
        /// Name of the Voice.
        /// </param>
        /// <param name="quality">
        /// Quality class of the Voice.
        /// </param>
        /// <param name="hasBackgroundSounds">
        /// Value to check for background sounds.
        /// </param>
        /// <returns>
        /// `NoError` if no error occurred during the operation.
        /// `NotInitialized` if the SDK was not initialized.
        /// `NoValidArgument` if the `voiceName` is a null pointer or the Voice can’t be found. Or if an unknown quality class was given.
        /// `UnknownError` if the function came to an end without errors or an error that prevented the transaction.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdHasBackgroundSounds", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result HasBackgroundSounds(
            [MarshalAs(UnmanagedType.LPUTF8Str)] string voiceName,
            VoiceQuality quality,
            out bool hasBackgroundSounds);

        /// <summary>
        /// Tells if the current Voice has background sounds.
        /// </summary>
        /// <param name="hasBackgroundSounds">
        /// Resulting value of whether the current voice has background sounds or not.
        /// </param>
        /// <returns>
        /// `NoError` if no error occurred during the operation.
        /// `NotInitialized` if the SDK was not initialized.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdCurrentVoiceHasBackgroundSounds", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result CurrentVoiceHasBackgroundSounds(out bool hasBackgroundSounds);

        /// <summary>
        /// Sets a parameter in the audio engine.
        /// </summary>
        /// <param name="parameter">
        /// Name of the parameter to be set.
        /// </param>
        /// <param name="value">
        /// Value of the parameter to be set.
        /// </param>
        /// <returns>
        /// `NoError` if the parameter has been set properly.
        /// `NotInitialized` if the SDK was not initialized.
        /// `PendingRequest` if a pending request has to wait to first be processed.
        /// `NoValidArgument` if the parameter and the value does not contains valid values.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdSetParameter", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result SetParameter(
            [MarshalAs(UnmanagedType.LPUTF8Str)] string parameter,
            float value);

        /// <summary>
        /// Sets a parameter in the audio engine as a string.
        /// </summary>
        /// <param name="parameterId">
        /// Name of the parameter to be set.
        /// </param>
        /// <param name="value">
        /// Value of the parameter to be set as a string.
        /// </param>
        /// <returns>
        /// `NoError` if the parameter has been set properly.
        /// `NotInitialized` if the SDK was not initialized.
        /// `PendingRequest` if a pending request has to wait to first be processed.
        /// `NoValidArgument` if the parameter and/or the value does not contains valid values.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdSetParameterString", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result SetParameterString(
            [MarshalAs(UnmanagedType.LPUTF8Str)] string parameterId,
            [MarshalAs(UnmanagedType.LPUTF8Str)] string value);

        /// <summary>
        /// Gets the current number of parameters in the engine.
        /// </summary>
        /// <param name="parametersSize">
        /// The current number of registered parameters.
        /// </param>
        /// <returns>
        /// `NoError` if no error occurred during the operation.
        /// `NotInitialized` if the SDK was not initialized.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdGetSizeOfParameters", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result GetSizeOfParameters(out int parametersSize);

        /// <summary>
        /// Gets current value of a particular parameter from the engine.
        /// </summary>
        /// <param name="parameterId">
        /// Id of the parameter to get.
        /// </param>
        /// <param name="parameter">
        /// Value to be filled with the parameter value.
        /// </param>
        /// <returns>
        /// `NoError` if the parameter could be got.
        /// `NotInitialized` if the SDK was not initialized.
        /// `NoValidArgument` if `parameterId` does not contains valid value.
        /// `UnknownError` if the function came to an end without errors or an error that stop the process.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdGetParameter", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result GetParameter(
            [MarshalAs(UnmanagedType.LPUTF8Str)] string parameterId,
            out float parameter);

        /// <summary>
        /// Tells whether a parameter exists in the audio model.
        /// </summary>
        /// <param name="parameterId">
        /// Id of the parameter.
        /// </param>
        /// <param name="exists">
        /// Value to check if the parameter exists.
        /// </param>
        /// <returns>
        /// `NoError` if no error occurred during the operation.
        /// `NotInitialized` if the SDK was not initialized.
        /// `NoValidArgument` if `parameterId` does not contains valid value.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdParameterExists", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result ParameterExists(
            [MarshalAs(UnmanagedType.LPUTF8Str)] string parameterId,
            out bool exists);

        /// <summary>
        /// Sets the working quality class for the audio engine.
        /// </summary>
        /// <remarks>
        /// This function is not supported on iOS or Android platforms. Only Standard is available.
        /// </remarks>
        /// <param name="quality">
        /// The desired voice class quality.
        /// </param>
        /// <returns>
        /// `NoError` if the working quality was successfully set.
        /// `NotInitialized` if the SDK was not initialized.
        /// `NoValidArgument` if an unknown quality class was given.
        /// `WorkingQualityLock` if the working quality class can’t be changed in a Alrenia Core.
        /// `PendingRequest` if a pending request has not been processed yet and the change cannot be applied.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdSetVoiceQuality", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result SetVoiceQuality(VoiceQuality quality);

        /// <summary>
        ///   Gets the working quality class of the audio engine.
        /// </summary>
        /// <param name="quality">
        /// The currently used working quality class.
        /// </param>
        /// <returns>
        /// `NoError` if the working quality class was successfully obtained.
        /// `NotInitialized` if the SDK was not initialized.
        /// `QualityClassUndefined` if the model’s quality class is not valid.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdGetVoiceQuality", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result GetVoiceQuality(out VoiceQuality quality);

        /// <summary>
        /// Sets whether to route input audio to output without passing it through the voice model.
        /// </summary>
        /// <param name="bypass">
        /// `True` to bypass the voice model, `False` otherwise.
        /// </param>
        /// <returns>
        /// `NoError` if the bypass flag was sucessfully set.
        /// `NotInitialized` if the SDK was not initialized.
        /// `UnknownError` if an unexpected error happened.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdSetBypass", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result SetBypass(bool bypass);

        /// <summary>
        /// Gets current bypass state value.
        /// </summary>
        /// <param name="bypass">
        /// `not 0` when bypass is enabled, 0 otherwise
        /// </param>
        /// <returns>
        /// `NoError` if the returned value is valid.
        /// `NotInitialized` if the SDK was not initialized.
        /// `NoValidArgument` if the bypass is a null pointer.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdGetBypass", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result GetBypass(out bool bypass);

        /// <summary>
        /// Toggles whether to pass near silence as actual silence when using the Ambience effect.
        /// </summary>
        /// <param name="mute">
        /// `True` to enable mute, `False` to disable mute.
        /// </param>
        /// <returns>
        /// `NoError` if the mute flag was successfully set.
        /// `NotInitialized` if the SDK was not initialized.
        /// `UnknownError` if an unexpected error happened.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdSetMute", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result SetMute(bool mute);

        /// <summary>
        /// Gets current mute state value.
        /// </summary>
        /// <param name="isMuted">
        /// `True` if mute status is enabled, `False` otherwise.
        /// </param>
        /// <returns>
        /// `NoError` if the returned value is valid.
        /// `NotInitialized` if the SDK was not initialized.
        /// `NoValidArgument` if the value is a null pointer.
        /// `UnknownError` if an unexpected error happened.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdGetMute", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result GetMute(out bool isMuted);

        /// <summary>
        /// Tells whether the talking recording is recording the model's speech.
        /// </summary>
        /// <remarks>
        /// <b>This function has been deprecated.</b> This function is not supported on iOS or Android platforms.
        /// </remarks>
        /// <param name="isRecording">
        ///  Boolean that tells if the talking recording is recording the model speech.
        /// </param>
        /// <returns>
        ///  `NoError` if the returned value is valid.
        ///  `NotInitialized` if the SDK was not initialized.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdIsTalkingRecording", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        [Obsolete("Talking node is a legacy feature.")]
        public static extern Result IsTalkingRecording(out bool isRecording);

        /// <summary>
        /// Tells whether the talking recording is playing the talking sample.
        /// </summary>
        /// <remarks>
        /// <b>This function has been deprecated.</b> This function is not supported on iOS or Android platforms.
        /// </remarks>
        /// <param name="isPlaying">
        ///  Boolean that tells if the talking recording is playing the talking sample.
        /// </param>
        /// <returns>
        ///  `NoError` if the returned value is valid.
        ///  `NotInitialized` if the SDK was not initialized.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdIsTalkingPlaying", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        [Obsolete("Talking node is a legacy feature.")]
        public static extern Result IsTalkingPlaying(out bool isPlaying);

        /// <summary>
        /// Tells whether the model has the talking node available. Useful for recorder mode.
        /// </summary>
        /// <remarks>
        /// <b>This function has been deprecated.</b>
        /// </remarks>
        /// <param name="hasTalking">
        ///  `True` when the model has a talking node, `False` if not.
        /// </param>
        /// <returns>
        ///  `NoError` if the returned value is valid.
        ///  `NotInitialized` if the SDK was not initialized.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdHasTalking", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        [Obsolete("Talking node is a legacy feature.")]
        public static extern Result HasTalking(out bool hasTalking);

        /// <summary>
        /// Outputs the major, minor and patch version of the SDK.
        /// </summary>
        /// <param name="major">
        /// Major version of the SDK.
        /// </param>
        /// <param name="minor">
        /// Minor version of the SDK.
        /// </param>
        /// <param name="patch">
        /// Patch version of the SDK.
        /// </param>
        /// <returns>
        /// `NoError` if the version was obtained successfully.
        /// `NotInitialized` if the SDK was not initialized.
        /// `NoValidArgument` if one of the pointers of the major, minor and patch version components is `null`.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdGetVersionComponents", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result GetVersionComponents(out int major, out int minor, out int patch);

        /// <summary>
        /// Registers a Voice with the given voice name and content. To unregister, call `RemoveVoice()` or `ClearRegisteredVoices()`.
        /// </summary>
        /// <param name="voiceName">
        /// The name of the voice
        /// </param>
        /// <param name="content">
        /// The voice settings. Must be a valid content string or null.
        /// </param>
        /// <returns>
        /// `NoError` if the voice was registered.
        /// `NotInitialized` if the SDK was not initialized.
        /// `NoValidArgument` if the `voiceName` is null or empty.
        /// `UnknownError` if the function came to an end without apparent errors or an error that prevent the transaction.
        /// `DataCorrupt` if the content does not contain valid Json data.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdRegisterVoice", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result RegisterVoice(
            [MarshalAs(UnmanagedType.LPUTF8Str)] string voiceName,
            [MarshalAs(UnmanagedType.LPUTF8Str)] string content);

        /// <summary>
        ///  Unregisters a Voice previously registered with `RegisterVoice()`.
        /// </summary>
        /// <param name="voiceName">
        /// Name of the voice.
        /// </param>
        /// <returns>
        /// `NoError` if the voice was removed.
        /// `NotInitialized` if the SDK was not initialized.
        /// `NoValidArgument` if the `voiceName` is null or empty.
        /// `UnknownError` if the function came to an end without errors or an error that prevent the transaction.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdRemoveVoice", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result RemoveVoice(
            [MarshalAs(UnmanagedType.LPUTF8Str)] string voiceName);

        /// <summary>
        /// Unregisters all Voices previously registered with `RegisterVoice()`.
        /// </summary>
        /// <returns>
        /// `NoError` if the registered Voices were removed.
        /// `NotInitialized` if the SDK was not initialized.
        /// `UnknownError` if the function came to an end without errors or an error that prevent the transaction.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdClearRegisteredVoices", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result ClearRegisteredVoices();

        /// <summary>
        /// Gets the number of registered voices.
        /// </summary>
        /// <param name="voiceCounter">
        /// Value to be filled with the number of voices.
        /// </param>
        /// <returns>
        /// `NoError` if the number of voices was successfully set.
        /// `NotInitialized` if the SDK was not initialized.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdRegisteredVoicesCount", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result RegisteredVoicesCount(out uint voiceCounter);

        /// <summary>
        /// Enables or disables the logging feature of the USDK C API.
        /// </summary>
        /// <param name="loggingEnabled">
        /// Sets whether to enable or disable the loggger.
        /// </param>
        /// <returns>
        /// `NoError` if no error occurred during the operation.
        /// `NotInitialized` if the SDK was not initialized.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdEnableLogging", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result EnableLogging(bool loggingEnabled);

        /// <summary>
        /// Whether logging is enabled or not.
        /// </summary>
        /// <param name="loggingEnabled">
        /// Non zero if logging is enabled. `False` if disabled.
        /// </param>
        /// <returns>
        /// `NoError` if no error occurred during the operation.
        /// `NotInitialized` if the SDK was not initialized.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdIsLoggingEnabled", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result IsLoggingEnabled(out bool loggingEnabled);

        /// <summary>
        /// Sets the level of the logging system of the USDK C API.
        /// </summary>
        /// <param name="logLevel">
        /// Logging level of the USDK
        /// </param>
        /// <returns>
        /// `NoError` if no error occurred during the operation.
        /// `NotInitialized` if the SDK was not initialized.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdSetLogLevel", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result SetLogLevel(LogLevel logLevel);

        /// <summary>
        /// Registers a log file usde for logging purposes.
        /// </summary>
        /// <remarks>
        /// <para>
        /// For the Android platform, the write extrenal storage permission must be granted before calling this function.
        /// </para>
        /// <para>
        /// On some platforms like UWP, Android, iOS, Linux, and MAC, it is not allowed to create or update files outside a designated application folder.
        /// Check the platform-specific documentation on specific limitations.
        /// </para>
        /// </remarks>
        /// <param name="logFile">
        /// Log file to be registered.
        /// </param>
        /// <param name="logLevel">
        /// Minimum log level of the messages written in the log file.
        /// </param>
        /// <returns>
        /// `NoError` if the log file was successfully registered.
        /// `NotInitialized` if the SDK was not initialized.
        /// `LogFileError` if the logging file could not be created or started.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdRegisterLogFile", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result RegisterLogFile(
            [MarshalAs(UnmanagedType.LPUTF8Str)] string logFile,
            LogLevel logLevel);

        /// <summary>
        /// Registers a log callback that receives messages written for logging purposes.
        /// </summary>
        /// <param name="callback">
        /// Log callback to be registered.
        /// </param>
        /// <param name="logLevel">
        /// Minimum log level of the messages that will be sent to the callback.
        /// </param>
        /// <returns>
        /// `NoError` if no error occurred like null pointer.
        /// `NotInitialized` if the SDK was not initialized.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdRegisterLogCallback", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result RegisterLogCallback(LogCallback callback, LogLevel logLevel);

        /// <summary>
        /// Writes a log message using the logger registered with `RegisterLogFile()` and/or the callback registered with `RegisterLogCallback()`.
        /// </summary>
        /// <param name="message">
        /// Log message to be registered.
        /// </param>
        /// <param name="logLevel">
        /// Level of the message.
        /// </param>
        /// <returns>
        /// `NoError` if the log message was successfully written.
        /// `NotInitialized` if the SDK was not initialized.
        /// `LogFileError` if there have been an error re-creating the log file.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdWriteLogMessage", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result WriteLogMessage(
            [MarshalAs(UnmanagedType.LPUTF8Str)] string message,
            LogLevel logLevel);

        /// <summary>
        /// Resets the logger used for debugging, loging and error reporting purposses.
        /// </summary>
        /// <remarks>
        /// <para>
        /// For the Android platform, the write extrenal storage permission must be granted before calling this function.
        /// </para>
        /// <para>
        /// On some platforms like UWP, Android, iOS, Linux, and MAC, it is not allowed to create or update files outside a designated application folder.
        /// Check the platform-specific documentation on specific limitations.
        /// </para>
        /// </remarks>
        /// <returns>
        /// `NoError` if the log file was successfully registered.
        /// `NotInitialized` if the SDK was not initialized.
        /// `LogFileError` if the logging file could not be created or started.
        /// `LogNotRegistered` no log file or callback has been registered and logging is not doable.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdResetLogger", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result ResetLogger();

        /// <summary>
        /// Flushes the logger queue sending already received log messages to the created log file.
        /// </summary>
        /// <returns>
        /// `NoError` if no error occurred during the operation.
        /// `NotInitialized` if the SDK was not initialized.
        /// `LogFileError`: if there have been an error re-creating the log file.
        /// `LogNotRegistered` if no log file or callback has been registered and logging is not doable.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdFlushLogger", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result FlushLogger();

        /// <summary>
        /// Sets the priority of the thread where the AI is working (and thus the potential lag of the voice effect).
        /// </summary>
        /// <param name="threadPriority">
        /// Thread priority level to be set.
        /// </param>
        /// <returns>
        /// `NoError` if no error occurred during the operation.
        /// `NotInitialized` if the SDK was not initialized.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdSetAiThreadPriority", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result SetAiThreadPriority(ThreadPriority threadPriority);

        /// <summary>
        /// Gets the priority of the thread where the AI is working (and thus the potential lag of the voice effect).
        /// </summary>
        /// <param name="threadPriority">
        /// Thread priority level being used.
        /// </param>
        /// <returns>
        /// `NoError` if no error occurred during the operation.
        /// `NotInitialized` if the SDK was not initialized.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdGetAiThreadPriority", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result GetAiThreadPriority(out ThreadPriority threadPriority);

        /// <summary>
        /// Enables or disables the error reporting feature needed for analyzing behaviour of failures for debugging and data-driven prioritization.
        /// </summary>
        /// <remarks>
        /// When runtime crash is detected, a signal handler collects specific environment variables to create an 'error dump file'
        /// (for internal use only) and a symbols file, so we are able to symbolicate dims that are sent to Alrenia if, and only if,
        /// this function was called with `True` and a valid `userId`.
        /// </remarks>
        /// <param name="errorReportingEnabled">
        /// Non zero to enable error reporting, `False` otherwise.
        /// </param>
        /// <param name="userId">
        /// User ID in UTF-8 encoded null-terminated string.
        /// </param>
        /// <returns>
        /// `NoError` if no error occurred during the operation.
        /// `NotInitialized` if the SDK was not initialized.
        /// `NoValidArgument` if the enable error reporting can't be attended.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdEnableErrorReporting", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result EnableErrorReporting(
            bool errorReportingEnabled,
            [MarshalAs(UnmanagedType.LPUTF8Str)] string userId);

        /// <summary>
        /// Gets whether error reporting feature to be disabled or enabled for analyzing behaviour of failures.
        /// </summary>
        /// <param name="isErrorReportingEnabled">
        /// `True` when the function was successfully returned, otherwise returns `False`.
        /// </param>
        /// <returns>
        /// `NoError` if no error occurred during the operation.
        /// `NotInitialized` if the SDK was not initialized.
        /// `NoValidArgument` if the isErrorReportingEnabled value is wrong.
        /// `UnknownError` if the function came to an end without errors or an error that prevent the transaction.
        /// </returns>
        [DllImport("AlreniaUSDK.dll", EntryPoint = "vcmdIsErrorReportingEnabled", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern Result IsErrorReportingEnabled(out bool isErrorReportingEnabled);


        #region CSharp-only functions

        /// <summary>
        /// Gets the USDK C API error message corresponding to a `Result`.
        /// </summary>
        /// <param name="result">
        /// `Result`that will be converted into a string.
        /// </param>
        /// <returns>
        /// The string representation of the result.
        /// </returns>
        public static string GetResultDescription(Result result)
        {
            // The native function returns a pointer to a UTF-8 string that is copied into a
            // managed string here. Marshal.PtrToStringUTF8 returns null if the pointer is
            // IntPtr.Zero.
            return Marshal.PtrToStringUTF8(CoreApiInternal.GetResultDescription(result));
        }

        /// <summary>
        /// Gets the current license status description in English.
        /// </summary>
        /// <returns>
        /// The current license status description in English.
        /// Current license status descriptions are the results of the method `GetLicenseStatus()`.
        /// </returns>
        public static string GetLicenseStatusDescription()
        {
            // The returned pointer is only read and copied, never freed. The result describes the
            // status that GetLicenseStatus reports.
            return Marshal.PtrToStringUTF8(CoreApiInternal.GetLicenseStatusDescription());
        }

        /// <summary>
        /// Deprecated. Replaced by `MountPackage()` since 4.0.0.
        /// </summary>
        [Obsolete("Deprecated, will be removed since 4.0.0. Use MountPackage() instead.")]
        public static Result MountPackedData(
            string path, byte[] data, string password)
        {
            // A null data array is sent with a length of 0, so the length argument always matches
            // the array that is passed.
            return CoreApiInternal.MountPackedData(
                path,
                data,
                (uint)(data?.Length ?? 0),
                password);
        }


        /// <summary>
        /// Mounts the given package.
        /// </summary>
        /// <param name="path">File path of the package to mount. Can be an absolute or relative path.</param>
        /// <param name="data">
        /// Array of bytes containing the data to be mounted.
        /// <para><b>NOTE</b>: Use only if reading the contents of the package file isn't supported by the platform.</para>
        /// </param>
        /// <param name="password">Password with which the package has been encrypted.</param>
        /// <param name="packageId">Id of the mounted package.</param>
        /// <returns>
        /// `NoError` if the parameter has been set properly.
        /// `NotInitialized` if the SDK was not initialized.
        /// `NoValidArgument` if the path does not contain a valid value.
        /// `InvalidPath` if the new temp path was not found
        /// `IncorrectVerificationCode` if it's not possible to open the file, file doesn't exist or the file is incorrectly encrypted and the USDK can't decrypted it.
        /// `PackagePathSet` when the temp path is not set and the mode <c>MountFromPackagePath</c> is selected.
        /// </returns>
        public static Result MountPackage(
            string path, byte[] data, string password, out int packageId)
        {
            // The byte count is taken from the array itself, so callers cannot pass a mismatched
            // size. A null array becomes length 0, which leaves the native side to read the
            // package from path.
            return CoreApiInternal.MountPackage(
                path,
                data,
                (uint)(data?.Length ?? 0),
                password,
                out packageId);
        }

        /// <inheritdoc cref="MountPackage(string, byte[], string, out int)"/>
        public static (Result, int) MountPackage(
            string path, byte[] data, string password)
        {
            // This tuple overload makes the same native call. packageId is whatever the native
            // side wrote, so it is only meaningful when the Result is NoError.
            return (CoreApiInternal.MountPackage(
                path,
                data,
                (uint)(data?.Length ?? 0),
                password,
                out var packageId), packageId);
        }

        /// <inheritdoc cref="MountPackage(string, byte[], string, out int)"/>
        public static Result MountPackage(
            IntPtr dataPtr, uint dataSize, string password, out int packageId)
        {
            // The path is null so the native side mounts from the raw memory block. dataPtr must
            // stay valid for dataSize bytes for the duration of the call.
            return CoreApiInternal.MountPackage(
                null,
                dataPtr,
                dataSize,
                password,
                out packageId);
        }

        /// <inheritdoc cref="MountPackage(string, byte[], string, out int)"/>
        public static (Result, int) MountPackage(
            IntPtr dataPtr, uint dataSize, string password)
        {
            // Same memory-based mount as the out overload. The returned id should be ignored
            // unless the Result is NoError.
            return (CoreApiInternal.MountPackage(
                null,
                dataPtr,
                dataSize,
                password,
                out var packageId), packageId);
        }

        /// <inheritdoc cref="IsPackageMounted(int, out bool)"/>
        public static (Result, bool) IsPackageMounted(int packageId)
        {
            // This tuple overload returns the out value next to the Result. The bool is only
            // meaningful when the Result is NoError.
            return (IsPackageMounted(packageId, out var isMounted), isMounted);
        }

        /// <inheritdoc cref="GetNumberOfMountedPackages(out uint)"/>
        public static (Result, uint) GetNumberOfMountedPackages()
        {
            return (GetNumberOfMountedPackages(out var nPackages), nPackages);
        }

        /// <inheritdoc cref="GetAllResourcesCount(out ulong)"/>
        public static (Result, ulong) GetAllResourcesCount()
        {
            return (GetAllResourcesCount(out var resourcesCount), resourcesCount);
        }

        /// <summary>
        /// Gets all of the information of the resource stored in all built-in or mounted packages.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This function unpacks all of the resources within the packages so it might be slow. Use only when necessary.
        /// </para>
        /// </remarks>
        /// <param name="resourcesCount">
        /// Number of resources to get the information of (given by `GetAllResourcesCount`).
        /// </param>
        /// <param name="resources">
        /// Array of resources that contains the information of each resource one of each position.
        /// </param>
        /// <returns>
        /// `NoError` if no error occurred during the operation.
        /// `NotInitialized` if the SDK was not initialized.
        /// `NoValidArgument` if the `resourceInfo` is a null pointer or `resourcesCount` is zero.
        /// `UnknownError` if the something has been wrong in the function, the resources might not have been saved and is not able to solve the issue.
        /// </returns>
        public static Result GetAllResourcesInfo(ulong resourcesCount, out ResourceInfo[] resources)
        {
            // A zero count returns NoError with an empty array without calling the native
            // function, which would otherwise report NoValidArgument for a zero count. This lets
            // callers pass the result of GetAllResourcesCount straight through, even when no
            // resources exist.
            if (resourcesCount == 0)
            {
                resources = new ResourceInfo[] { };
                return Result.NoError;
            }

            // The buffer is unmanaged and laid out as back-to-back ResourceInfo records, so the
            // stride must be the marshalled size from Marshal.SizeOf, not the managed size. For
            // example, 3 resources with a 40-byte struct need 120 bytes.
            int structSize = Marshal.SizeOf<ResourceInfo>();
            IntPtr buffer = IntPtr.Zero;

            try
            {
                // The native call takes the count by ref and may rewrite it. The requested count
                // is kept so the copy loop never reads past the memory that was actually
                // allocated.
                ulong oldResourcesCount = resourcesCount;
                // The allocation holds exactly resourcesCount records. The native side is told
                // this capacity through the same count passed by ref below.
                buffer = Marshal.AllocHGlobal((int)resourcesCount * structSize);

                // On return, resourcesCount holds the number of records the native side reports,
                // which can differ from the capacity that was passed in.
                Result err = CoreApiInternal.GetAllResourcesInfo(buffer, ref resourcesCount);
                if (err == Result.NoError)
                {
                    // Only the smaller of the capacity and the reported count is copied. If 10
                    // slots were allocated and 12 resources are reported, 10 are read. If 4 are
                    // reported, only 4 are read, and the unfilled slots are never touched.
                    ulong actualSize = Math.Min(oldResourcesCount, resourcesCount);
                    resources = new ResourceInfo[actualSize];
                    IntPtr ip = buffer;
                    for (ulong i = 0; i < actualSize; ++i)
                    {
                        // Each record is copied into a managed struct before the buffer is freed
                        // in the finally block. Nothing in the returned array points into
                        // unmanaged memory.
                        resources[i] = Marshal.PtrToStructure<ResourceInfo>(ip);
                        ip = IntPtr.Add(ip, structSize);
                    }
                }
                else
                {
                    // On any error the out array is null, unlike the zero-count path, which
                    // returns an empty array. Callers must check the Result before using the
                    // array.
                    resources = null;
                }

                return err;
            }
            finally
            {
                // This runs on every path after the allocation, including when the native call
                // throws. If AllocHGlobal itself failed, buffer is still IntPtr.Zero, and freeing
                // IntPtr.Zero does nothing.
                Marshal.FreeHGlobal(buffer);
            }
        }

        /// <inheritdoc cref="GetAllResourcesInfo(ulong, out ResourceInfo[])"/>
        public static (Result, ResourceInfo[]) GetAllResourcesInfo(ulong resourcesCount)
        {
            // A zero count yields NoError with an empty array, and an error yields a null array,
            // exactly as in the out overload.
            return (GetAllResourcesInfo(resourcesCount, out var resources), resources);
        }

        /// <inheritdoc cref="GetResourcesCount(int, out ulong)"/>
        public static (Result, ulong) GetResourcesCount(int packageId)
        {
            return (GetResourcesCount(packageId, out var resourcesCount), resourcesCount);
        }

        /// <summary>
        /// Gets all resources within a package.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This function unpacks all of the resources within the packages so it might be slow. Use only when necessary.
        /// </para>
        /// </remarks>
        /// <param name="packageId">
        /// ID of the package.
        /// </param>
        /// <param name="resourcesCount">
        /// Number of resources within the package (given by `GetResourcesCount()`).
        /// </param>
        /// <param name="resources">
        /// Array of resources that contains the information of each resource one of each position.
        /// </param>
        /// <returns>
        /// `NoError` if no error occurred during the operation.
        /// `NotInitialized` if the SDK was not initialized.
        /// `InvalidPackageId` if the `packageId` wasn't found.
        /// `NoValidArgument` if the `resourceInfo` is a null pointer or `resourcesCount` is zero.
        /// `Something` has been wrong in the function, the resources might not been saved and is not able to solve the issue
        /// </returns>
        public static Result GetResourcesInfo(int packageId, ulong resourcesCount,
            out ResourceInfo[] resources)
        {
            // As in GetAllResourcesInfo, an empty package short-circuits to NoError with an empty
            // array instead of calling the native function. Because of this, a zero count never
            // shows whether packageId is valid.
            if (resourcesCount == 0)
            {
                resources = new ResourceInfo[] { };
                return Result.NoError;
            }

            int structSize = Marshal.SizeOf<ResourceInfo>();
            IntPtr buffer = IntPtr.Zero;

            try
            {
                ulong oldResourcesCount = resourcesCount;
                // Same contract as GetAllResourcesInfo: the buffer holds exactly the requested
                // number of marshalled records. The native side receives that capacity by ref and
                // writes back its own count.
                buffer = Marshal.AllocHGlobal((int)resourcesCount * structSize);

                Result err = CoreApiInternal.GetResourcesInfo(packageId, buffer, ref resourcesCount);
                if (err == Result.NoError)
                {
                    // The copy is capped at the smaller of the requested and reported counts, so
                    // the loop stays inside the allocation whichever way the two differ.
                    ulong actualSize = Math.Min(oldResourcesCount, resourcesCount);
                    resources = new ResourceInfo[actualSize];
                    IntPtr ip = buffer;
                    for (ulong i = 0; i < actualSize; ++i)
                    {
                        resources[i] = Marshal.PtrToStructure<ResourceInfo>(ip);
                        ip = IntPtr.Add(ip, structSize);
                    }
                }
                else
                {
                    // Errors, including InvalidPackageId, leave the out array null rather than
                    // empty.
                    resources = null;
                }

                return err;
            }
            finally
            {
                // The buffer is released even if marshalling a record throws. Freeing IntPtr.Zero,
                // when the allocation never happened, is harmless.
                Marshal.FreeHGlobal(buffer);
            }
        }

        /// <inheritdoc cref="GetResourcesInfo(int, ulong, out ResourceInfo[])"/>
        public static (Result, ResourceInfo[]) GetResourcesInfo(int packageId, ulong resourcesCount)
        {
            // The tuple form keeps the out overload's contract: an empty array for a zero count
            // and null on error.
            return (GetResourcesInfo(packageId, resourcesCount, out var resources), resources);
        }

        /// <inheritdoc cref="GetResourceContentSize(string, out ulong)"/>
        public static (Result, ulong) GetResourceContentSize(string name)
        {
            return (GetResourceContentSize(name, out var sizeInBytes), sizeInBytes);
        }

        /// <summary>
        /// Loads a voice model into the audio engine.
        /// </summary>
        /// <param name="voiceName">
        /// The name of the voice send to the engine. The name of the current voice is used by the engine for the processing step.
        /// </param>
        /// <param name="content">
        /// The voice settings. Must be a valid content string.
        /// </param>
        /// <param name="uuid">
        /// String containing the unique identifier of the voice.
        /// If the uuid is `Null` or empty, is not defined in the effect content and the number of unnamed voices is more than zero,
        /// the uuid will be calculated from the name and content of the effect. See `RegisterVoice()`.
        /// </param>
        /// <returns>
        /// `NoError` if the voice was loaded.
        /// `NotInitialized` if the SDK was not initialized.
        /// `DataCorrupt` if the content does not contain valid JSON data.
        /// `NoValidArgument` if the `voiceName` is `NULL` or empty or the `content` is `NULL`, empty or does not contains valid name effect, or the audio engine has more unnamed voices registered than expected, see `RegisterVoice(const char*, const char*, const char*)` and `RegisteredVoiceCount()`.
        /// `VoiceNotCompatible` if the voice model could not be loaded because its format is not supported by this version of the SDK.
        /// `AlreadyLoaded` if the voice was already loaded.
        /// </returns>
        public static Result LoadVoice(string voiceName, byte[] content, string uuid)
        {
            // A null byte array stays null, so the native side reports NoValidArgument instead of
            // receiving an empty string. Encoding.UTF8.GetString keeps a leading byte order mark
            // as a character and replaces invalid byte sequences with U+FFFD.
            return LoadVoice(voiceName, (content != null) ? Encoding.UTF8.GetString(content) : null, uuid);
        }

        /// <summary>
        /// Gets the current voice name in use by the USDK.
        /// </summary>
        /// <param name="voiceName">
        /// String containing the current voice in use by USDK.
        /// </param>
        /// <returns>
        /// `NoError` if no error occurred during the operation.
        /// `NotInitialized` if the SDK was not initialized.
        /// </returns>
        public static Result GetCurrentVoice(out string voiceName)
        {
            (Result callResult, string name) = MarshalingHelper.CallGetUtf8StringApiWithFallbackAttempt(
                255,
                (IntPtr resultStringPtr, int requestedLength) =>
                {
                    // The native side takes the capacity as a uint by ref and writes back the
                    // length it needs or used. This converts the value to and from the int that
                    // the helper works with.
                    uint requestedLengthUint = (uint)requestedLength;
                    Result result = CoreApiInternal.GetCurrentVoice(resultStringPtr, ref requestedLengthUint);
                    // The length is returned after the call, not the one passed in, so the helper
                    // sees the value written back by the native function.
                    return (result, (int)requestedLengthUint);
                }

            );
            voiceName = name;
            return callResult;
        }

        /// <inheritdoc cref="GetCurrentVoice(out string)"/>
        public static (Result, string) GetCurrentVoice()
        {
            // The name is null or unspecified when the Result is not NoError.
            return (GetCurrentVoice(out var voiceName), voiceName);
        }

        /// <summary>
        /// Loads the input correction model for custom environments.
        /// </summary>
        /// <param name="effectName">
        /// The name of the input correction effect content send to the engine.
        /// </param>
        /// <param name="effectContent">
        /// The input correction effect settings.
        /// </param>
        /// <param name="uuid">
        /// String containing the unique identifier of the step.
        /// If the uuid is `Null` or empty, is not defined in the effect content and the number of unnamed steps is more than zero,
        /// the uuid will be calculated from the name and content of the effect. See `RegisterInputCorrectionStep()`.
        /// </param>
        /// <returns>
        /// `NoError` if the input correction model was loaded.
        /// `NotInitialized` if the SDK was not initialized.
        /// `DataCorrupt` if the effectContent does not contain JSON data.
        /// `NoValidArgument` if the `effectName` is `NULL` or empty or the `effectContent` is `NULL` or empty, or does not contains a valid effect name.
        /// `VoiceNotCompatible` if the input correction model could not be loaded because its format is not supported by this version of the SDK.
        /// `AlreadyLoaded` if the effect already exists.
        /// </returns>
        public static Result LoadInputCorrection(string effectName, byte[] effectContent, string uuid)
        {
            // As with LoadVoice, null content is passed through as null. Bytes are decoded as
            // UTF-8 before being marshalled back to UTF-8 for the native call.
            return LoadInputCorrection(effectName, (effectContent != null) ? Encoding.UTF8.GetString(effectContent) : null, uuid);
        }

        /// <summary>
        /// Gets the name of the input correction effect in use by the USDK.
        /// </summary>
        /// <param name="effectName">
        /// String containing the current input correction effect in use by USDK.
        /// </param>
        /// <returns>
        /// `NoError` if no error occurred during the operation.
        /// `NotInitialized` if the SDK was not initialized.
        /// `NoEffectSet` if no input correction effect is in use by USDK.
        /// </returns>
        public static Result GetInputCorrectionName(out string effectName)
        {
            (Result callResult, string name) = MarshalingHelper.CallGetUtf8StringApiWithFallbackAttempt(
                256,
                (IntPtr resultStringPtr, int requestedLength) =>
                {
                    // Same uint-by-ref round trip as GetCurrentVoice. The value passed in is the
                    // buffer capacity, and the value read back is what the native function
                    // reported.
                    uint requestedLengthUint = (uint)requestedLength;
                    Result result = CoreApiInternal.GetInputCorrectionName(resultStringPtr, ref requestedLengthUint);
                    return (result, (int)requestedLengthUint);
                }

            );
            effectName = name;
            return callResult;
        }

        /// <inheritdoc cref="GetInputCorrectionName(out string)"/>
        public static (Result, string) GetInputCorrectionName()
        {
            return (GetInputCorrectionName(out var effectName), effectName);
        }

        /// <inheritdoc cref="GetNumberOfVoices(VoiceQuality, out uint)"/>
        public static (Result, uint) GetNumberOfVoices(VoiceQuality quality)
        {
            return (GetNumberOfVoices(quality, out var nVoices), nVoices);
        }

        /// <summary>
        /// Gets the voice names loaded and available for use for a given voice quality class.
        /// </summary>
        /// <param name="quality">
        /// Class of voices to build a list from.
        /// </param>
        /// <param name="nVoices">
        /// Number of voices for the given quality class.
        /// </param>
        /// <param name="voiceNames">
        /// Voice names loaded for the requested quality class and ready to use.
        /// </param>
        /// <returns>
        /// `NoError` if no error occurred during the operation.
        /// `NotInitialized` if the SDK was not initialized.
        /// `NoValidArgument` if the quality class was invalid or `NULL`.
        /// </returns>
        public static Result GetVoiceNames(VoiceQuality quality, uint nVoices, out string[] voiceNames)
        {
            // Unlike the resource-info helpers, a zero count here is rejected with NoValidArgument
            // and a null array, not an empty success. Callers that list voices for a quality class
            // with none loaded must handle this.
            if (nVoices == 0)
            {
                voiceNames = null;
                return Result.NoValidArgument;
            }

            // The native function receives an array of pointers, one caller-owned buffer per voice
            // name. Slots that are not yet allocated stay IntPtr.Zero, so the finally block can
            // free the whole array safely.
            var voicesPtr = new IntPtr[nVoices];
            try
            {
                for (int i = 0; i < nVoices; i++)
                {
                    // Each name gets 255 bytes. This must match the per-buffer size passed to the
                    // native call below, or the native side could write past a buffer.
                    var bufferHandle = Marshal.AllocHGlobal(255);
                    voicesPtr[i] = bufferHandle;
                }

                // 255u is the capacity of each name buffer, including its terminator, and must
                // stay in step with the allocation above.
                var err = CoreApiInternal.GetVoiceNames(voicesPtr, nVoices, 255u, quality);
                if (err == Result.NoError)
                {
                    voiceNames = new string[nVoices];
                    for (int i = 0; i < nVoices; i++)
                    {
                        // Names are read as null-terminated UTF-8 from each buffer and copied into
                        // managed strings before the buffers are freed.
                        voiceNames[i] = Marshal.PtrToStringUTF8(voicesPtr[i]);
                    }
                }
                else
                {
                    // On error no names are read, because the buffers may not have been filled.
                    voiceNames = null;
                }

                return err;
            }
            finally
            {
                // Every slot is freed, whether or not the native call succeeded. Slots left at
                // IntPtr.Zero after a failed allocation are no-ops for FreeHGlobal.
                foreach (var ptr in voicesPtr)
                {
                    Marshal.FreeHGlobal(ptr);
                }
            }
        }

        /// <inheritdoc cref="GetVoiceNames(VoiceQuality, uint, out string[])"/>
        public static (Result, string[]) GetVoiceNames(VoiceQuality quality, uint nVoices)
        {
            // A zero nVoices returns NoValidArgument with a null array, the same as the out
            // overload.
            return (GetVoiceNames(quality, nVoices, out var voiceNames), voiceNames);
        }

        /// <inheritdoc cref="IsSilent(out bool)"/>
        public static (Result, bool) IsSilent()
        {
            return (IsSilent(out var isSilent), isSilent);
        }

        /// <inheritdoc cref="IsOfflineModeEnabled(out bool)"/>
        public static (Result, bool) IsOfflineModeEnabled()
        {
            return (IsOfflineModeEnabled(out var offlineMode), offlineMode);
        }

        /// <inheritdoc cref="GetSampleRate(out float)"/>
        public static (Result, float) GetSampleRate()
        {
            return (GetSampleRate(out var sampleRate), sampleRate);
        }

        /// <inheritdoc cref="IsBackgroundSoundsEnabled(out bool)"/>
        public static (Result, bool) IsBackgroundSoundsEnabled()
        {
            return (IsBackgroundSoundsEnabled(out var isEnabled), isEnabled);
        }

        /// <inheritdoc cref="HasBackgroundSounds(string, VoiceQuality, out bool)"/>
        public static (Result, bool) HasBackgroundSounds(
            [MarshalAs(UnmanagedType.LPUTF8Str)] string voiceName, VoiceQuality quality)
        {
            // The MarshalAs attribute on this managed parameter has no effect. Marshalling happens
            // on the extern overload it forwards to.
            return (HasBackgroundSounds(voiceName, quality, out var hasBackgroundSounds), hasBackgroundSounds);
        }

        /// <inheritdoc cref="CurrentVoiceHasBackgroundSounds(out bool)"/>
        public static (Result, bool) CurrentVoiceHasBackgroundSounds()
        {
            return (CurrentVoiceHasBackgroundSounds(out var hasBackgroundSounds), hasBackgroundSounds);
        }

        /// <summary>
        /// Gets current value of a particular parameter from the engine.
        /// </summary>
        /// <param name="parameterId">
        /// Id of the parameter to get.
        /// </param>
        /// <param name="value">
        /// Value to be filled with the parameter value as a string.
        /// </param>
        /// <returns>
        /// `NoError` if the parameter could be got.
        /// `NotInitialized` if the SDK was not initialized.
        /// `NoValidArgument` if `parameterId` does not contains valid value.
        /// `UnknownError` if the function came to an end without errors or an error that prevent the transaction.
        /// </returns>
        public static Result GetParameterString(string parameterId, out string value)
        {
            (Result callResult, string text) = MarshalingHelper.CallGetUtf8StringApiWithFallbackAttempt(
                255,
                (IntPtr resultStringPtr, int requestedLength) =>
                {
                    // requestedLength goes in as the buffer capacity and comes back as the length
                    // reported by the native side. That updated value is what the helper receives.
                    Result result = CoreApiInternal.GetParameterString(parameterId, resultStringPtr, ref requestedLength);
                    return (result, requestedLength);
                }

            );
            value = text;
            return callResult;
        }

        /// <inheritdoc cref="GetParameterString(string, out string)"/>
        public static (Result, string) GetParameterString(string parameterId)
        {
            return (GetParameterString(parameterId, out var value), value);
        }

        /// <summary>
        /// Gets the current number of parameters in the engine.
        /// </summary>
        /// <returns>
        /// `NoError` if no error occurred during the operation.
        /// `NotInitialized` if the SDK was not initialized.
        /// </returns>
        public static (Result, int) GetSizeOfParameters()
        {
            return (GetSizeOfParameters(out var parametersSize), parametersSize);
        }

        /// <summary>
        /// Gets current value of all parameter from the engine.
        /// </summary>
        /// <param name="parametersSize">
        /// The current number of registered parameters
        /// </param>
        /// <param name="parameters">
        /// String containing all the registered parameters
        /// </param>
        /// <returns>
        /// `NoError` if no error occurred during the operation.
        /// `NotInitialized` if the SDK was not initialized.
        /// `NotParameters` if there is no registered parameters.
        /// `InvalidSize` if size is different from `GetSizeOfParameters()`.
        /// `UnknownError` if the function came to an end without errors or an error that stop the process.
        /// </returns>
        public static Result GetParameters(int parametersSize, out string parameters)
        {
            (Result callResult, string text) = MarshalingHelper.CallGetUtf8StringApiWithFallbackAttempt(
                parametersSize,
                (IntPtr resultStringPtr, int requestedLength) =>
                {
                    // The length written back by the native side is passed to the helper, so it
                    // can make its fallback attempt from the real size.
                    Result result = CoreApiInternal.GetParameters(resultStringPtr, ref requestedLength);
                    return (result, requestedLength);
                }

            );
            parameters = text;
            return callResult;
        }

        /// <inheritdoc cref="GetParameters(int, out string)"/>
        public static (Result, string) GetParameters(int parametersSize)
        {
            return (GetParameters(parametersSize, out var parameters), parameters);
        }

        /// <inheritdoc cref="GetParameter(string, out float)"/>
        public static (Result, float) GetParameter(string parameterId)
        {
            return (GetParameter(parameterId, out var parameter), parameter);
        }

        /// <inheritdoc cref="ParameterExists(string, out bool)"/>
        public static (Result, bool) ParameterExists(
            [MarshalAs(UnmanagedType.LPUTF8Str)] string parameterId)
        {
            // As with HasBackgroundSounds, the attribute on this managed parameter is inert. The
            // extern overload does the UTF-8 marshalling.
            return (ParameterExists(parameterId, out var exists), exists);
        }

        /// <inheritdoc cref="GetVoiceQuality(out VoiceQuality)"/>
        public static (Result, VoiceQuality) GetVoiceQuality()
        {
            return (GetVoiceQuality(out var quality), quality);
        }

        /// <inheritdoc cref="GetBypass(out bool)"/>
        public static (Result, bool) GetBypass()
        {
            return (GetBypass(out var bypass), bypass);
        }

        /// <inheritdoc cref="GetMute(out bool)"/>
        public static (Result, bool) GetMute()
        {
            return (GetMute(out var isMuted), isMuted);
        }

        /// <summary>
        /// This overload is marked obsolete like the extern it wraps, so callers of either form get
        /// the same warning.
        /// </summary>
        [Obsolete("Talking node is a legacy feature.")]
        /// <inheritdoc cref="IsTalkingRecording(out bool)"/>
        public static (Result, bool) IsTalkingRecording()
        {
            return (IsTalkingRecording(out var isRecording), isRecording);
        }

        [Obsolete("Talking node is a legacy feature.")]
        /// <inheritdoc cref="IsTalkingPlaying(out bool)"/>
        public static (Result, bool) IsTalkingPlaying()
        {
            return (IsTalkingPlaying(out var isPlaying), isPlaying);
        }

        [Obsolete("Talking node is a legacy feature.")]
        /// <inheritdoc cref="HasTalking(out bool)"/>
        public static (Result, bool) HasTalking()
        {
            return (HasTalking(out var hasTalking), hasTalking);
        }

        /// <summary>
        /// Gets the SDK version string.
        /// </summary>
        /// <returns>
        /// A string containing the SDK version.
        /// </returns>
        public static string GetVersionString()
        {
            // The version text is copied from a native UTF-8 pointer. If the pointer is
            // IntPtr.Zero the result is null.
            return Marshal.PtrToStringUTF8(CoreApiInternal.GetVersionString());
        }

        /// <summary>
        /// Gets the SDK vervion client.
        /// </summary>
        /// <returns>
        /// `NoError` if the version was obtained successfully.
        /// `NotInitialized` if the SDK was not initialized.
        /// `NoValidArgument` if one of the pointers of the major, minor and patch version components is `null`.
        /// </returns>
        public static (Result, Version) GetVersion()
        {
            // The version components are always assigned as out parameters. Check the Result
            // before trusting them, because a failed call still reaches the Version constructor on
            // the next line.
            Result result = GetVersionComponents(out int major, out int minor, out int patch);
            // The Version constructor throws ArgumentOutOfRangeException if any component is
            // negative. For example, components 4, 2, 1 produce a version that prints as "4.2.1".
            return (result, new Version(major, minor, patch));
        }

        /// <summary>
        /// Registers a Voice with the given voice name and content. To unregister, call `RemoveVoice()` or `ClearRegisteredVoices()`.
        /// </summary>
        /// <param name="voiceName">
        /// The name of the voice
        /// </param>
        /// <param name="content">
        /// The voice settings. Must be a valid content string or null.
        /// </param>
        /// <returns>
        /// `NoError` if the voice was registered.
        /// `NotInitialized` if the SDK was not initialized.
        /// `NoValidArgument` if the `voiceName` is null or empty.
        /// `UnknownError` if the function came to an end without apparent errors or an error that prevent the transaction.
        /// `DataCorrupt` if the content does not contain valid Json data.
        /// </returns>
        public static Result RegisterVoice(
            string voiceName, byte[] content)
        {
            // Null content is preserved, since the native function accepts a null content string
            // for registration. Non-null bytes are decoded as UTF-8 first.
            return RegisterVoice(voiceName, (content != null) ? Encoding.UTF8.GetString(content) : null);
        }

        /// <inheritdoc cref="RegisteredVoicesCount(out uint)"/>
        public static (Result, uint) RegisteredVoicesCount()
        {
            return (RegisteredVoicesCount(out var voiceCounter), voiceCounter);
        }

        /// <inheritdoc cref="IsLoggingEnabled(out bool)"/>
        public static (Result, bool) IsLoggingEnabled()
        {
            return (IsLoggingEnabled(out var loggingEnabled), loggingEnabled);
        }

        /// <inheritdoc cref="GetAiThreadPriority(out ThreadPriority)"/>
        public static (Result, ThreadPriority) GetAiThreadPriority()
        {
            return (GetAiThreadPriority(out var threadPriority), threadPriority);
        }

        /// <inheritdoc cref="IsErrorReportingEnabled(out bool)"/>
        public static (Result, bool) IsErrorReportingEnabled()
        {
            return (IsErrorReportingEnabled(out var isErrorReportingEnabled), isErrorReportingEnabled);
        }

        #endregion
    }
}
