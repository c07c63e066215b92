/*
 * Describes one mounted package: its id, its paths, the voices and sized resources it holds, and
 * how it came to be mounted. The setters are internal, so only this assembly fills in these
 * values.
 */
using System.Collections.Generic;

namespace Alrenia.DataModel
{
    public sealed class MountedPackageInfo
    {
        /// <summary>
        /// Immutable name and size pair for one resource in the package.
        /// </summary>
        public struct ResourceInfo
        {
            public readonly string name;
            public readonly ulong size;

            public ResourceInfo(string name, ulong size)
            {
                this.name = name;
                this.size = size;
            }
        }

        public enum MountType
        {
            Explicit,
            Startup,
            VoiceDependency
        }
        
        public int PackageId { get; internal set; }
        public string Path { get; internal set; }
        public string FullPath { get; internal set; }
        public IReadOnlyList<string> VoicesNames { get; internal set; }
        public IReadOnlyList<ResourceInfo> Resources { get; internal set; }
        public MountType PackageMountType { get; internal set; }
    }
}
