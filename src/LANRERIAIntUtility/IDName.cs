/*
 * Pairs an id string with a name string. Its string setters turn null into empty strings, and each
 * constructor delegates to the matching SetValue overload.
 */
using System;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// A master reference as the services pass it: the row's ID and its display name.
    /// </summary>
    [DataContract]
    public partial class IDName
    {
        [DataMember]
        public string id = string.Empty;
        [DataMember]
        public string name = string.Empty;

        public IDName()
        {
        }

        public IDName(string ID)
        {
            SetValue(ID);
        }

        public IDName(string ID, string Name)
        {
            SetValue(ID, Name);
        }

        public IDName(IDName source)
        {
            SetValue(source);
        }

        /// <summary>
        /// Sets only id and leaves name at its current value, so on a fresh object name stays
        /// empty.
        /// </summary>
        public void SetValue(string ID)
        {
            id = ID ?? string.Empty;
        }

        public void SetValue(string ID, string Name)
        {
            id = ID ?? string.Empty;
            name = Name ?? string.Empty;
        }

        /// <summary>
        /// A null source clears both fields. Otherwise the two strings are copied as they are, with
        /// no null-to-empty conversion.
        /// </summary>
        public void SetValue(IDName source)
        {
            if (source == null)
            {
                id = string.Empty;
                name = string.Empty;
                return;
            }
            id = source.id;
            name = source.name;
        }

        public void Clear()
        {
            id = string.Empty;
            name = string.Empty;
        }

        public IDName Clone()
        {
            return new IDName(id, name);
        }

        /// <summary>
        /// Returns name alone, so an IDName that has an id but no name shows as empty text.
        /// </summary>
        public override string ToString()
        {
            return name;
        }
    }
}
