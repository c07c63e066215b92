/*
 * Tracks the content path and the packages mounted through it. It starts in two steps,
 * PreInitialize with the configuration provider and then PostInitialize, and is released through
 * Dispose.
 */
using System;
using System.Collections.Generic;
using Alrenia.Configuration;
using Alrenia.DataModel;

namespace Alrenia.Internal.Assets
{
    /// <summary>
    /// Keeps the content path and the packages the plug-in mounted in the engine.
    /// </summary>
    internal interface IAssetManager : IDisposable
    {
        string ContentPath { get; }

        void PreInitialize(IConfigurationProvider configurationProvider);
        void PostInitialize();
        bool SetContentPath(string newContentPath);
        /// <summary>
        /// Callers here state the MountType that the public MountPackage leaves out.
        /// </summary>
        MountedPackageInfo MountPackage(string path, MountedPackageInfo.MountType mountType);
        bool UnmountPackage(int id);
        MountedPackageInfo GetMountedPackageInfoByPath(string path);
        MountedPackageInfo GetMountedPackageInfoById(int id);
        IReadOnlyList<MountedPackageInfo> GetAllMountedPackages();
        IReadOnlyList<MountedPackageInfo.ResourceInfo> GetResourcesForAllMountedPackages();
        IReadOnlyList<string> GetMountedVoicesNames();
    }
}
