using System;
using UnityEngine;

namespace Alrenia.Utility
{
    /// <summary>
    /// Serializable holder that stores an enum value by its name, so serialized data keeps its
    /// meaning when the enum's numbers change. Converts to and from T, and compares and hashes by
    /// value.
    /// </summary>
    [Serializable]
    public sealed class EnumString<T> : IEquatable<EnumString<T>> where T : struct, Enum
    {
        [SerializeField]
        private string m_Name;

        public EnumString(T value)
        {
            m_Name = value.ToString();
        }

        public T Value => Enum.Parse<T>(m_Name);

        public static implicit operator T(EnumString<T> enumString) => enumString.Value;

        public static implicit operator EnumString<T>(T value) => new EnumString<T>(value);

        public bool Equals(EnumString<T> other) => other is not null && Value.Equals(other.Value);

        public override bool Equals(object other) => Equals(other as EnumString<T>);

        public override int GetHashCode() => Value.GetHashCode();
    }
}
