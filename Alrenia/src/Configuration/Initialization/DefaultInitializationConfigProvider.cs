/*
 * Keeps the initialization values as Unity-serialized fields and exposes them through read-only
 * overrides. It adds copying and field-by-field value equality.
 */
using System;
using UnityEngine;

namespace Alrenia.Configuration.Initialization
{
    /// <summary>
    /// Initialization values kept as serialized fields of the configuration asset.
    /// </summary>
    [Serializable]
    public sealed class DefaultInitializationConfigProvider : AbstractInitializationConfigProvider
    {
        [SerializeField]
        public string m_BundleId;

        [SerializeField]
        public string m_ClientKey;

        [SerializeField]
        public string m_AppVersion;

        [SerializeField]
        public string m_PackagesPassword;

        [SerializeField]
        public bool m_AutoInitializeOnLoad;

        public override string BundleId => m_BundleId;
        public override string ClientKey => m_ClientKey;
        public override string AppVersion => m_AppVersion;
        public override string PackagesPassword => m_PackagesPassword;
        public override bool AutoInitializeOnLoad => m_AutoInitializeOnLoad;

        /// <summary>
        /// A shallow copy is enough here because every field is a string or bool, so the copy
        /// shares nothing mutable with its source.
        /// </summary>
        public override object Clone ()
        {
            return MemberwiseClone ();
        }

        /// <summary>
        /// Any other object becomes null through the cast and fails the type test below, so it
        /// compares unequal.
        /// </summary>
        public override bool Equals (object other)
        {
            return Equals (other as AbstractInitializationConfigProvider);
        }

        /// <summary>
        /// Hashes exactly the five fields Equals compares, so equal providers share a hash code.
        /// </summary>
        public override int GetHashCode ()
        {
            return HashCode.Combine (m_BundleId, m_ClientKey, m_AppVersion, m_PackagesPassword, m_AutoInitializeOnLoad);
        }

        /// <summary>
        /// The class is sealed, so only another DefaultInitializationConfigProvider can match; a
        /// different subclass with the same values does not.
        /// </summary>
        public override bool Equals (AbstractInitializationConfigProvider other)
        {
            return other is DefaultInitializationConfigProvider provider &&
                m_BundleId == provider.m_BundleId &&
                m_ClientKey == provider.m_ClientKey &&
                m_AppVersion == provider.m_AppVersion &&
                m_PackagesPassword == provider.m_PackagesPassword &&
                m_AutoInitializeOnLoad == provider.m_AutoInitializeOnLoad;
        }
    }
}
