/*
 * Stores IElement items in an ArrayList. The typed IList members are public and virtual, while the
 * ICollection members and GetEnumerator are protected virtual and reached from outside only
 * through explicit interface implementations. Every path that adds or sets an item casts it to
 * IElement first, so the list only ever holds IElement references or null. Enumeration uses the
 * private ElementsEnumerator, which walks the live list by index rather than a copy.
 */
using System;
using System.Collections;

namespace Telerik.WinControls.UI.Export.ExcelML
{
    [Serializable]
    public class ElementsCollection : IElementsCollection
    {
        public ElementsCollection()
        {
            // ElementsEnumerator casts the list to ArrayList, so this field must stay an
            // ArrayList.
            list = new ArrayList();
        }

        #region ** explicit implementation of the ICollection interface

        /// <summary>
        /// Copies the current collection to an array.
        /// </summary>
        protected virtual void CopyTo(Array array, int index)
        {
            list.CopyTo(array, index);
        }

        /// <summary>
        /// Gets the count of elements in the collection.
        /// </summary>
        protected virtual int Count
        {
            get
            {
                return list.Count;
            }
        }

        protected virtual bool IsSynchronized
        {
            get
            {
                return list.IsSynchronized;

            }
        }

        protected virtual object SyncRoot
        {
            get
            {
                return list.SyncRoot;
            }
        }

        /// <summary>
        /// Copies the current collection to an array.
        /// </summary>
        void ICollection.CopyTo(Array array, int index)
        {
            CopyTo(array, index);
        }

        /// <summary>
        /// Gets the count of elements in the collection.
        /// </summary>
        int ICollection.Count
        {
            get { return Count; }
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

        /// <summary>
        /// Gets an <see cref="ElementsEnumerator"/> for iterating a collection.
        /// </summary>
        protected virtual IEnumerator GetEnumerator()
        {
            // Each call creates a new enumerator at position -1 that reads the live list by index.
            // Items added during enumeration are therefore visited, and no snapshot is taken.
            return new ElementsEnumerator(list);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        #endregion

        #region ** Explicit implementation of IList interface

        /// <summary>
        /// Returns the zero-based position of the item, which is always the end of the ArrayList.
        /// </summary>
        public virtual int Add(IElement value)
        {
            return list.Add(value);
        }

        public virtual void Clear()
        {
            list.Clear();
        }

        public virtual bool Contains(IElement value)
        {
            return list.Contains(value);
        }

        public virtual int IndexOf(IElement value)
        {
            return list.IndexOf(value);
        }

        public virtual void Insert(int index, IElement value)
        {
            list.Insert(index, value);
        }

        public virtual bool IsFixedSize
        {
            get
            {
                return list.IsFixedSize;
            }
        }

        public virtual bool IsReadOnly
        {
            get
            {
                return list.IsReadOnly;
            }
        }

        public virtual void Remove(IElement value)
        {
            list.Remove(value);
        }

        public virtual void RemoveAt(int index)
        {
            list.RemoveAt(index);
        }

        public virtual IElement this[int index]
        {
            get
            {
                if (index > list.Count)
                {
                    throw new IndexOutOfRangeException();
                }

                // Only IElement values or null can be stored, so this cast does not fail for
                // entries added through this class.
                return (IElement)list[index];
            }
            set
            {
                if (index > list.Count)
                {
                    throw new IndexOutOfRangeException();
                }

                list[index] = value;
            }
        }

        #region ** explicit implementation of IList interface

        /// <summary>
        /// A non-IElement value throws InvalidCastException here before the list is changed.
        /// </summary>
        int IList.Add(object value)
        {
            return Add((IElement)value);
        }

        void IList.Clear()
        {
            Clear();
        }

        bool IList.Contains(object value)
        {
            return Contains((IElement)value);
        }

        int IList.IndexOf(object value)
        {
            return IndexOf((IElement)value);
        }

        void IList.Insert(int index, object value)
        {
            Insert(index, (IElement)value);
        }

        bool IList.IsFixedSize
        {
            get
            {
                return IsFixedSize;
            }
        }

        bool IList.IsReadOnly
        {
            get
            {
                return IsReadOnly;
            }
        }

        void IList.Remove(object value)
        {
            Remove((IElement)value);
        }

        void IList.RemoveAt(int index)
        {
            RemoveAt(index);
        }

        /// <summary>
        /// Untyped access goes through the typed indexer, so it shares the same bounds check and
        /// IElement cast.
        /// </summary>
        object IList.this[int index]
        {
            get
            {
                return this[index];
            }
            set
            {
                this[index] = (IElement)value;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// The ArrayList created in the constructor. It is never replaced, so the enumerator's
        /// ArrayList cast holds.
        /// </summary>
        private IList list;

        #region ** ElementsEnumerator nested class



        /// <summary>
        /// An enumerator for the <see cref="ElementsCollection"/> class.
        /// </summary>
        private class ElementsEnumerator : IEnumerator
        {
            /// <summary>
            /// The same list instance as the collection's, not a copy, so enumeration reflects
            /// later changes.
            /// </summary>
            private ArrayList entries;
            /// <summary>
            /// -1 means the enumerator is before the first item, and Count or more means it has
            /// moved past the last item.
            /// </summary>
            private int position;

            public ElementsEnumerator(IList entries)
            {
                this.entries = (ArrayList)entries;
                this.position = -1;
            }

            public virtual IElement Current
            {
                get
                {
                    try
                    {
                        return (IElement)this.entries[this.position];
                    }
                    catch (IndexOutOfRangeException)
                    {
                        throw new InvalidOperationException();
                    }
                }
            }

            public virtual bool MoveNext()
            {
                // Every call advances by one, even after the end. With two items, successive calls
                // give true (0), true (1), then false (2) and false (3).
                this.position++;
                return (this.position < this.entries.Count);
            }

            public virtual void Reset()
            {
                // Puts the enumerator back before the first item, so the next MoveNext starts
                // again at index 0.
                this.position = -1;
            }

            #region ** interface implementation

            object System.Collections.IEnumerator.Current
            {
                get
                {
                    // Forwards to the virtual typed Current, so a subclass override also serves
                    // non-generic callers.
                    return this.Current;
                }
            }

            bool System.Collections.IEnumerator.MoveNext()
            {
                return this.MoveNext();
            }

            void System.Collections.IEnumerator.Reset()
            {
                this.Reset();
            }
            #endregion
        }
        #endregion
    }
}
