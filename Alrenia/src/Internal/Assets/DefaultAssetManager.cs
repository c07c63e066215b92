/*
 * Tracks packages mounted through CoreApi, keeping a local list of MountedPackageInfo that mirrors
 * what the native side has mounted. PreInitialize stores the configuration provider and
 * PostInitialize then applies its content path, so the two must be called in that order.
 * MountPackage reuses an existing entry for the same resolved path; otherwise it mounts through
 * CoreApi and records the voices and resources the package added. UnmountPackage and Dispose drop
 * entries only together with a native unmount. Lookups by path compare fully resolved paths, so
 * different spellings of one file match.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alrenia.Configuration;
using Alrenia.DataModel;
using Alrenia.Internal.Logging;
using Alrenia.Usdk;
using UnityEngine;

namespace Alrenia.Internal.Assets
{
    internal class DefaultAssetManager : IAssetManager
    {
        /// <summary>
        /// Only a starting capacity; the list grows past it as needed.
        /// </summary>
        protected const int INITIAL_LOADED_PACKAGES_LIST_CAPACITY = 16;

        protected readonly ILoggingHandler m_LoggingHandler;

        protected readonly UnityEngine.Object m_LoggingContext;

        /// <summary>
        /// Null until PreInitialize. MountPackage reads it null-safely, but PostInitialize does
        /// not.
        /// </summary>
        protected IConfigurationProvider m_ConfigProvider;

        /// <summary>
        /// Entries are added only after a successful CoreApi mount, and removed only after a
        /// successful unmount or all at once in Dispose.
        /// </summary>
        protected readonly List<MountedPackageInfo> m_MountedPackages = new List<MountedPackageInfo> (INITIAL_LOADED_PACKAGES_LIST_CAPACITY);

        internal DefaultAssetManager (ILoggingHandler loggingHandler, UnityEngine.Object loggingContext)
        {
            m_LoggingHandler = loggingHandler;
            m_LoggingContext = loggingContext;
        }

        /// <summary>
        /// Holds the resolved full path computed in SetContentPath, not the value the caller passed
        /// in.
        /// </summary>
        public virtual string ContentPath { get; protected set; }

        public void Dispose ()
        {
            Dispose (true);
            GC.SuppressFinalize (this);
        }

        /// <summary>
        /// Cleanup happens only on the explicit Dispose path; with isDisposing false nothing is
        /// done.
        /// </summary>
        protected virtual void Dispose (bool isDisposing)
        {
            if (!(isDisposing))
            {
                return;
            }

            // When nothing is tracked, the native unmount call is skipped entirely.
            if (m_MountedPackages.Count > 0)
            {
                CoreApi.UnmountAllPackages ();
                m_MountedPackages.Clear ();
            }
        }

        public virtual IReadOnlyList<MountedPackageInfo> GetAllMountedPackages ()
        {
            // Returns the live internal list typed read-only, so later mounts and unmounts show
            // through it.
            return m_MountedPackages;
        }

        public virtual MountedPackageInfo GetMountedPackageInfoByPath (string path)
        {
            // The lookup path is resolved the same way as when mounting, so "Alrenia/pack" and its
            // absolute form find the same entry.
            string fullPath = GetPackageFullPath (path);
            return m_MountedPackages.FirstOrDefault (mpi => (mpi.FullPath == fullPath));
        }

        public virtual MountedPackageInfo GetMountedPackageInfoById (int id)
        {
            // Returns null when no tracked package has that id.
            return m_MountedPackages.FirstOrDefault (mpi => (mpi.PackageId == id));
        }

        /// <summary>
        /// Returns null if either native query fails, and an empty list rather than null when no
        /// voices are mounted. Only high-quality voices are counted.
        /// </summary>
        public virtual IReadOnlyList<string> GetMountedVoicesNames ()
        {
            (Result result, uint currentNumberOfVoices) = CoreApi.GetNumberOfVoices (VoiceQuality.HighQuality);

            if (result != Result.Success)
            {
                return null;
            }

            if (currentNumberOfVoices == 0)
            {
                return new List<string> (Array.Empty<string> ());
            }

            (result, string[] voices) = CoreApi.GetVoiceNames (VoiceQuality.HighQuality, currentNumberOfVoices);

            if (result != Result.Success)
            {
                return null;
            }

            return voices;
        }

        /// <summary>
        /// Covers every mounted package at once. The count from the first call sizes the second,
        /// and either failure yields null.
        /// </summary>
        public virtual IReadOnlyList<MountedPackageInfo.ResourceInfo> GetResourcesForAllMountedPackages ()
        {
            (Result result, ulong resourcesCount) = CoreApi.GetAllResourcesCount ();

            if (result != Result.Success)
            {
                return null;
            }

            (result, ResourceInfo[] resources) = CoreApi.GetAllResourcesInfo (resourcesCount);

            if (result != Result.Success)
            {
                return null;
            }

            return resources.Select(r => new MountedPackageInfo.ResourceInfo(r.Name, r.size)).ToList();
        }

        public virtual bool SetContentPath (string newContentPath)
        {
            if (string.IsNullOrEmpty (newContentPath)) {
                return false;
            }

            // A relative value resolves under streaming assets before the directory check, so a
            // missing folder is rejected without calling CoreApi.
            string fullPath = GetPackageFullPath (newContentPath);

            if (!(Directory.Exists (fullPath))) {
                return false;
            }

            ContentPath = fullPath;

            m_LoggingHandler.Log (LogLevel.Debug, $"Set Alrenia uSDK content path to: '{fullPath}'", m_LoggingContext);

            Result result = CoreApi.SetContentPath (fullPath);

            // SDK may not be initialized yet, do not check this as an error in this instance
            if ((result != Result.Success) && (result != Result.NoInitializedSDK))
            {
                m_LoggingHandler.Log (LogLevel.Error, $"Failed to set Alrenia SDK content path: {CoreApi.GetResultDescription (result)}, full path: '{fullPath}'.", m_LoggingContext);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the existing entry for an already mounted path, null on a mount failure or any
        /// exception, and otherwise the newly recorded entry.
        /// </summary>
        public virtual MountedPackageInfo MountPackage (string path, MountedPackageInfo.MountType mountType)
        {
            try
            {
                if (GetMountedPackageInfoByPath (path) is { } info)
                {
                    m_LoggingHandler.Log (LogLevel.Warning, $"Package with path '{path}' is already mounted. Full path: '{info.FullPath}', id: {info.PackageId}", m_LoggingContext);
                    return info;
                }

                // A missing configuration and an empty password both lead to mounting without a
                // password, because an empty string is passed as null below.
                string packagePassword = m_ConfigProvider?.InitializationConfigProvider?.PackagesPassword;

                // Must be captured before the mount so the diff below can isolate this package's
                // voices.
                IReadOnlyList<string> voicesNamesBeforeMounting = GetMountedVoicesNames ();
                string fullPath = GetPackageFullPath (path);

                (Result result, int newPackageId) = CoreApi.MountPackage (fullPath, null, string.IsNullOrEmpty(packagePassword) ? null : packagePassword);

                if (result != Result.Success) {
                    m_LoggingHandler.Log (LogLevel.Error, $"Failed to mount package with path '{path}' (full path: '{fullPath}'), Result: {CoreApi.GetResultDescription (result)}", m_LoggingContext);
                    return null;
                }

                // Determine which voices were mounted with this package (list them)
                // We simply "diff" the list of voices before and after loading the content.
                IReadOnlyList<string> voicesNamesAfterMounting = GetMountedVoicesNames ();
                // Example: before [A, B] and after [A, B, C] gives [C]. If either query returned
                // null, the package is recorded with no voices and the mount still succeeds.
                var newVoices = (voicesNamesBeforeMounting != null && voicesNamesAfterMounting != null) ?
                    voicesNamesAfterMounting.Except (voicesNamesBeforeMounting).ToList () :
                    new List<string> ();

                // May be null if the resource query fails; the package still counts as mounted.
                List<MountedPackageInfo.ResourceInfo> resources = GetResourcesNamesInLoadedPackage (newPackageId);

                MountedPackageInfo mountedPackageInfo = new MountedPackageInfo
                {
                    Path = path,
                    FullPath = fullPath,
                    PackageId = newPackageId,
                    VoicesNames = newVoices,
                    Resources = resources,
                    PackageMountType = mountType
                };

                m_MountedPackages.Add (mountedPackageInfo);

                return mountedPackageInfo;
            }
            catch (Exception e)
            {
                m_LoggingHandler.Log (LogLevel.Error, e, m_LoggingContext);
                return null;
            }
        }

        public virtual bool UnmountPackage (int id)
        {
            // Unknown ids are rejected without calling CoreApi.
            int index = m_MountedPackages.FindIndex (mpi => (mpi.PackageId == id));

            if (index < 0) {
                return false;
            }

            Result result = CoreApi.UnmountPackage (id);

            if (result != Result.Success) {
                return false;
            }

            // Removed only on native success, so a failed unmount leaves the entry tracked.
            m_MountedPackages.RemoveAt (index);

            return true;
        }

        public virtual void PreInitialize(IConfigurationProvider configurationProvider)
        {
            m_ConfigProvider = configurationProvider;
        }

        /// <summary>
        /// Requires PreInitialize first, since the configured content path is read here.
        /// </summary>
        public virtual void PostInitialize()
        {
            InitializeContentPath(m_ConfigProvider.ContentPath);
        }

        protected virtual void InitializeContentPath (string contentPath)
        {
            // An unset path falls back to "Alrenia", the same default ConfigurationData uses.
            string newContentPath = string.IsNullOrEmpty (contentPath) ? "Alrenia" : contentPath;

            // Failure is logged at Debug level only and does not stop initialization.
            if (!(SetContentPath (newContentPath))) {
                m_LoggingHandler.Log (LogLevel.Debug, $"Failed to initialized content path to '{newContentPath}'.", m_LoggingContext);
            }
        }
        /// <summary>
        /// Uses the same count-then-fetch pattern as GetResourcesForAllMountedPackages, limited to
        /// one package id; either failure returns null.
        /// </summary>
        protected List<MountedPackageInfo.ResourceInfo> GetResourcesNamesInLoadedPackage (int packageId)
        {
            (Result result, ulong resourcesCount) = CoreApi.GetResourcesCount (packageId);

            if (result != Result.Success) {
                return null;
            }

            (result, ResourceInfo[] resources) = CoreApi.GetResourcesInfo (packageId, resourcesCount);

            if (result != Result.Success) {
                return null;
            }

            return resources.Select (r => new MountedPackageInfo.ResourceInfo (r.Name, r.size)).ToList ();
        }

        private string GetPackageFullPath (string path)
        {
            // A relative path resolves under streaming assets, e.g. "Alrenia" becomes
            // <streamingAssetsPath>/Alrenia. GetFullPath also collapses ".." segments.
            return Path.IsPathFullyQualified (path) ? path : Path.GetFullPath (Path.Combine (Application.streamingAssetsPath, path));
        }
    }
}
