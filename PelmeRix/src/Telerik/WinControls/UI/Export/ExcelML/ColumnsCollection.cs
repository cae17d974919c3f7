/*
 * Holds an ordered list of ColumnElement items in an IList, which is an ArrayList by default. The
 * typed public members are virtual and forward to that list. The explicit IList and ICollection
 * members cast object arguments to ColumnElement and call the typed members, so an override in a
 * subclass also affects the untyped path. A value of another type fails with InvalidCastException.
 */
using System;
using System.Collections;

namespace Telerik.WinControls.UI.Export.ExcelML
{
    public class ColumnsCollection : IColumnsCollection
    {
        #region ** ColumnCollection declarations

        public ColumnsCollection() : this(new ArrayList())
        {
        }

        public ColumnsCollection(IList list)
        {
            // The list is stored by reference and not copied, so the caller and this collection
            // share the same items.
            _list = list;
        }
        #endregion

        public virtual int Add(ColumnElement value)
        {
            // Returns the index that the underlying list assigns to the new item. With an
            // ArrayList this is the position at the end of the list.
            return _list.Add(value);
        }

        public virtual void Clear()
        {
            _list.Clear();
        }

        public virtual bool Contains(ColumnElement value)
        {
            return _list.Contains(value);
        }

        public virtual int IndexOf(ColumnElement value)
        {
            return _list.IndexOf(value);
        }

        public virtual void Insert(int index, ColumnElement value)
        {
            _list.Insert(index, value);
        }

        public virtual bool IsFixedSize
        {
            get
            {
                return _list.IsFixedSize;
            }

        }

        public virtual bool IsReadOnly
        {
            get
            {

                return _list.IsReadOnly;
            }

        }

        public virtual void Remove(ColumnElement value)
        {
            _list.Remove(value);

        }

        public virtual void RemoveAt(int index)
        {
            _list.RemoveAt(index);

        }

        public virtual ColumnElement this[int index]
        {
            get
            {
                if (index > _list.Count)
                {
                    throw new IndexOutOfRangeException();
                }
                // The as-cast gives null when a list passed to the constructor holds an object
                // that is not a ColumnElement.
                return _list[index] as ColumnElement;

            }
            set
            {
                if (index > _list.Count)
                {
                    throw new IndexOutOfRangeException();
                }
                _list[index] = value;
            }
        }

        #region ** Explicit implementation of the IList interface

        int IList.Add(object value)
        {
            // A null value passes this cast and is stored, while a non-ColumnElement throws
            // InvalidCastException.
            return Add((ColumnElement)value);
        }

        void IList.Clear()
        {
            Clear();
        }

        bool IList.Contains(object value)
        {
            return Contains((ColumnElement)value);
        }

        int IList.IndexOf(object value)
        {
            return IndexOf((ColumnElement)value);
        }

        void IList.Insert(int index, object value)
        {
            Insert(index, (ColumnElement)value);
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
            Remove((ColumnElement)value);
        }

        void IList.RemoveAt(int index)
        {
            RemoveAt(index);
        }

        /// <summary>
        /// Reads and writes go through the typed indexer, so its bounds check also applies to
        /// untyped access.
        /// </summary>
        object IList.this[int index]
        {
            get
            {
                return this[index];
            }
            set
            {
                this[index] = (ColumnElement)value;
            }
        }

        #endregion

        #region ** Explicit implementation of the ICollection interface

        public void CopyTo(ColumnElement[] array, int index)
        {
            // Copies the items in list order into array, starting at the given index.
            _list.CopyTo(array, index);
        }

        public int Count
        {
            get
            {
                return _list.Count;
            }
        }

        public bool IsSynchronized
        {
            get
            {
                return _list.IsSynchronized;
            }
        }

        public object SyncRoot
        {
            get
            {
                return _list.SyncRoot;
            }
        }


        void ICollection.CopyTo(Array array, int index)
        {
            // This cast fails with InvalidCastException unless the target array is a
            // ColumnElement[].
            CopyTo((ColumnElement[])array, index);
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

        /// <summary>
        /// This is virtual and the explicit IEnumerable member calls it, so an override changes
        /// what foreach yields.
        /// </summary>
        public virtual IEnumerator GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region ** private member declarations

        /// <summary>
        /// The shared backing list that every member reads or modifies.
        /// </summary>
        private IList _list;
        #endregion
    }
}
