/*
 * Declares the abstract base for initialization settings providers, making subclasses supply the
 * identity, version and password values, cloning, and value equality. The == and != operators
 * resolve reference and null cases first, then call the subclass's typed Equals, so two distinct
 * instances compare equal only when that override says so.
 */
using System;
using UnityEngine;

namespace Alrenia.Configuration.Initialization
{
    /// <summary>
    /// <see cref="AbstractInitializationConfigProvider"/> represents the mechanism for providing the required information for initialization.
    /// </summary>
    [Serializable]
    public abstract class AbstractInitializationConfigProvider : IInitializationConfigProvider, ICloneable, IEquatable<AbstractInitializationConfigProvider>
    {
        public abstract string BundleId { get; }
        public abstract string ClientKey { get; }
        public abstract string AppVersion { get; }
        public abstract string PackagesPassword { get; }
        public abstract bool AutoInitializeOnLoad { get; }

        /// <summary>
        /// ConfigurationData's copy constructor casts this result back to
        /// AbstractInitializationConfigProvider, so overrides must return an instance of this type.
        /// </summary>
        public abstract object Clone ();
        public abstract override bool Equals (object other);

        public abstract override int GetHashCode ();
        public abstract bool Equals (AbstractInitializationConfigProvider other);

        public static bool operator == (AbstractInitializationConfigProvider d1, AbstractInitializationConfigProvider d2) {
            if (ReferenceEquals (d1, d2))
            {
                return true;
            }

            if (d1 is null)
            {
                return false;
            }

            if (d2 is null)
            {
                return false;
            }

            return d1.Equals (d2);
        }

        public static bool operator != (AbstractInitializationConfigProvider d1, AbstractInitializationConfigProvider d2) {
            return !(d1 == d2);
        }
    }
}
