/*
 * Keeps string attribute values keyed by string name in a Hashtable that every member forwards to.
 * Add and the indexer setter both replace the value of a key that is already present rather than
 * failing. The explicit IDictionary and ICollection members cast their object arguments to string
 * and call the typed members, so a key, value or array of another type raises
 * InvalidCastException. Enumeration yields the table's DictionaryEntry pairs, while CopyTo copies
 * values only.
 */
using System;
using System.Collections;

namespace Telerik.WinControls.UI.Export.ExcelML
{
    [Serializable]
    public class AttributesCollection : IAttributesCollection
    {
        public AttributesCollection(IDictionary dictionary)
        {
            // The entries of the given dictionary are copied into a new Hashtable, so later
            // changes to the caller's dictionary do not show up here.
            table = new Hashtable(dictionary);
        }

        /// <summary>
        /// Starts from an empty Hashtable, which the other constructor then copies once more.
        /// </summary>
        public AttributesCollection()
            : this(new Hashtable())
        {
        }


        public void Add(string key, string value)
        {
            // Hashtable.Add throws on a key that is already there, so an existing key is
            // overwritten instead. For example, Add("ss:Format", "@") followed by Add("ss:Format",
            // "General") leaves a single entry holding "General".
            if (table.Contains(key))
            {
                table[key] = value;
                return;
            }
            table.Add(key, value);
        }

        public void Clear()
        {
            table.Clear();
        }

        public bool Contains(string key)
        {
            return table.Contains(key);
        }

        public IDictionaryEnumerator GetEnumerator()
        {
            return table.GetEnumerator();
        }

        public bool IsFixedSize
        {
            get
            {
                return table.IsFixedSize;
            }
        }


        public bool IsReadOnly
        {
            get
            {
                return table.IsReadOnly;
            }
        }

        public ICollection Keys
        {
            get
            {
                return table.Keys;
            }
        }

        public void Remove(string key)
        {
            table.Remove(key);
        }

        public ICollection Values
        {
            get
            {
                return table.Values;
            }
        }

        public string this[string key]
        {
            get
            {
                // A missing key gives null from the Hashtable indexer, and the as-cast also gives
                // null for a stored value that is not a string.
                return table[key] as string;
            }
            set
            {
                // Assigning through the indexer adds the key if it is absent, which matches what
                // Add does.
                table[key] = value;
            }
        }

        #region ** Explicit implementation of the IDictionary interface

        void IDictionary.Add(object key, object value)
        {
            // Both casts throw InvalidCastException for non-string arguments before the table is
            // touched.
            Add((string)key, (string)value);
        }

        void IDictionary.Clear()
        {
            Clear();
        }

        bool IDictionary.Contains(object key)
        {
            return Contains((string)key);
        }

        IDictionaryEnumerator IDictionary.GetEnumerator()
        {
            return GetEnumerator();
        }

        bool IDictionary.IsFixedSize
        {
            get
            {
                return IsFixedSize;
            }
        }

        bool IDictionary.IsReadOnly
        {
            get
            {
                return IsReadOnly;
            }
        }

        ICollection IDictionary.Keys
        {
            get
            {
                return Keys;
            }
        }

        void IDictionary.Remove(object key)
        {
            Remove((string)key);
        }

        ICollection IDictionary.Values
        {
            get
            {
                return Values;
            }
        }

        object IDictionary.this[object key]
        {
            get
            {
                return this[(string)key];
            }
            set
            {
                this[(string)key] = (string)value;
            }
        }

        #endregion

        /// <summary>
        /// The backing store that every public and explicit member reads or changes.
        /// </summary>
        IDictionary table;

        #region ** Explicit implementation of the ICollection interface

        public void CopyTo(string[] array, int index)
        {
            // Only the values are copied, in the Hashtable's own order, which is not insertion
            // order; keys are not copied.
            table.Values.CopyTo(array, index);
        }

        public int Count
        {
            get
            {
                return table.Count;
            }
        }

        public bool IsSynchronized
        {
            get
            {
                return table.IsSynchronized;
            }
        }

        public object SyncRoot
        {
            get
            {
                return table.SyncRoot;
            }
        }

        void ICollection.CopyTo(Array array, int index)
        {
            // Any array that is not a string[] fails this cast with InvalidCastException.
            CopyTo((string[])array, index);
        }


        int ICollection.Count
        {
            get
            {
                return Count;
            }
        }

        bool ICollection.IsSynchronized
        {
            get
            {
                return IsSynchronized;
            }
        }

        object ICollection.SyncRoot
        {
            get
            {
                return SyncRoot;
            }
        }

        #endregion


        #region ** Explicit implementation of the IEnumerable interface

        IEnumerator IEnumerable.GetEnumerator()
        {
            // Yields DictionaryEntry items, the same as the public GetEnumerator.
            return table.GetEnumerator();
        }

        #endregion
    }
}
