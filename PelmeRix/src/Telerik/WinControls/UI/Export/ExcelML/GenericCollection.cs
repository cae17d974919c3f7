/*
 * Three list wrappers hold the rows, styles and worksheets of an ExcelML export, each over an
 * IList that it stores without copying. Every typed member forwards straight to that list. Each
 * explicit IList or ICollection member casts its object argument to the element type and then
 * calls the typed member, so an override of a virtual typed member also changes the untyped path.
 * A value of the wrong type fails that cast with InvalidCastException before the list is touched.
 * The wrapped list's own rules for duplicates, fixed size and read-only state apply unchanged,
 * since no member adds checks except the indexer.
 */
using System;
using System.Collections;

namespace Telerik.WinControls.UI.Export.ExcelML
{
	/// <summary>
	/// Wraps an IList of RowElement values. RowElement typing is enforced only by the typed
	/// signatures and the casts in the explicit members, so items placed in the wrapped list
	/// through another reference are not checked.
	/// </summary>
	public class RowsCollection : IRowsCollection, IList, ICollection, IEnumerable
	{
		/// <summary>
		/// Backing list shared with whoever passed it in; changes made through either reference
		/// show in both.
		/// </summary>
		private IList _list;
	
		/// <summary>
		/// Default storage is a fresh ArrayList, which grows as needed and is neither read-only nor
		/// fixed size.
		/// </summary>
		public RowsCollection() : this( new ArrayList() )
		{
		}
	
		public RowsCollection( IList list )
		{
			_list = list;
		}

		/// <summary>
		/// Returns the position the wrapped list reports for the new item; for an ArrayList that is
		/// the old Count, so the first add returns 0.
		/// </summary>
		public virtual int Add(RowElement value)
		{
			return _list.Add(value);
		}

		public virtual void Clear()
		{
			_list.Clear();
		}

		public virtual bool Contains(RowElement value)
		{
			return _list.Contains(value);
		}

		public virtual int IndexOf(RowElement value)
		{
			return _list.IndexOf(value);
		}

		public virtual void Insert(int index, RowElement value)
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

		public virtual void Remove(RowElement value)
		{
			_list.Remove(value);
		}

		public virtual void RemoveAt(int index)
		{
			_list.RemoveAt(index);
		}

		/// <summary>
		/// Typed indexer used by both the public path and the IList indexer path.
		/// </summary>
		public virtual RowElement this[int index]
		{
			get
			{
				// Only an index above Count is rejected here with IndexOutOfRangeException; any
				// other index reaches the wrapped list, which applies its own bounds check and
				// exception.
				if(index > _list.Count){throw new IndexOutOfRangeException();}
				// The as-cast yields null for a stored item that is not a RowElement, whereas the
				// getters of the other two collections throw InvalidCastException in that case.
				return _list[index] as RowElement;
			}
			set
			{
				if(index > _list.Count){throw new IndexOutOfRangeException();}
				_list[index] = value;
			}
		}

		/// <summary>
		/// Casting first means an object of another type throws before Add runs, so this path never
		/// puts a foreign item into the list.
		/// </summary>
		int IList.Add(object value)
		{
			return Add((RowElement)value);
		}

		void IList.Clear()
		{
			Clear();
		}

		bool IList.Contains(object value)
		{
			return Contains((RowElement)value);
		}

		int IList.IndexOf(object value)
		{
			return IndexOf((RowElement)value);
		}

		void IList.Insert(int index, object value)
		{
			Insert(index, (RowElement)value);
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
			Remove((RowElement)value);
		}

		void IList.RemoveAt(int index)
		{
			RemoveAt( index );
		}

		/// <summary>
		/// Untyped indexer routes through the typed one, so the same bounds rule and the same
		/// element handling apply.
		/// </summary>
		object IList.this[int index]
		{
			get
			{
				return this[index];
			}
			set
			{
				this[index] = (RowElement)value;
			}
		}

		public void CopyTo(RowElement[] array, int index)
		{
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

		/// <summary>
		/// An array that cannot be cast to RowElement[], such as a plain object[], throws
		/// InvalidCastException here rather than being filled.
		/// </summary>
		void ICollection.CopyTo(Array array, int index)
		{
			CopyTo((RowElement[])array, index);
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

		/// <summary>
		/// Returns the wrapped list's own enumerator, so items come out as object, and changing the
		/// list during enumeration follows that list's rules.
		/// </summary>
		public virtual IEnumerator GetEnumerator()
		{
			return _list.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
	
	/// <summary>
	/// Same forwarding pattern as RowsCollection for SingleStyleElement items; here Count, CopyTo
	/// and the synchronization members are virtual as well.
	/// </summary>
	public class StylesCollection : IStylesCollection, IList, ICollection, IEnumerable
	{
		private IList _list;
	
		public StylesCollection(IList list)
		{
			_list = list;
		}
	
		public StylesCollection() : this( new ArrayList() )
		{
		}

		public virtual int Add(SingleStyleElement value)
		{
			return _list.Add(value);
		}

		public virtual void Clear()
		{
			_list.Clear();
		}

		public virtual bool Contains(SingleStyleElement value)
		{
			return _list.Contains(value);
		}

		public virtual int IndexOf(SingleStyleElement value)
		{
			return _list.IndexOf(value);
		}

		public virtual void Insert(int index, SingleStyleElement value)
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

		public virtual void Remove(SingleStyleElement value)
		{
			_list.Remove(value);
		}

		public virtual void RemoveAt(int index)
		{
			_list.RemoveAt( index );
		}

		public virtual SingleStyleElement this[int index]
		{
			get
			{
				if(index > _list.Count){throw new IndexOutOfRangeException();}
				// Direct cast, so a stored item of another type throws InvalidCastException
				// instead of yielding null.
				return (SingleStyleElement)_list[index];
			}
			set
			{
				if(index > _list.Count){throw new IndexOutOfRangeException();}
				_list[index] = value;
			}
		}

		int IList.Add(object value)
		{
			return Add((SingleStyleElement)value);
		}

		void IList.Clear()
		{
			Clear();
		}

		bool IList.Contains(object value)
		{
			return Contains((SingleStyleElement)value);
		}

		int IList.IndexOf(object value)
		{
			return IndexOf((SingleStyleElement)value);
		}

		void IList.Insert(int index, object value)
		{
			Insert(index, (SingleStyleElement)value);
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
			Remove((SingleStyleElement)value);
		}

		void IList.RemoveAt(int index)
		{
			RemoveAt( index );
		}

		object IList.this[int index]
		{
			get
			{
				return this[index];
			}
			set
			{
				this[index] = (SingleStyleElement)value;
			}
		}

		public virtual void CopyTo(SingleStyleElement[] array, int index)
		{
			_list.CopyTo(array, index);
		}

		public virtual int Count
		{
			get
			{
				return _list.Count;
			}
		}

		public virtual bool IsSynchronized
		{
			get
			{
				return _list.IsSynchronized;
			}
		}

		public virtual object SyncRoot
		{
			get
			{		
				return _list.SyncRoot;
			}
		}

		void ICollection.CopyTo(Array array, int index)
		{
			// Same array rule as in RowsCollection: the target must be castable to
			// SingleStyleElement[].
			CopyTo((SingleStyleElement[])array, index);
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

		public virtual IEnumerator GetEnumerator()
		{
			return _list.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
	
	/// <summary>
	/// Same forwarding pattern for WorksheetElement items, with the same set of virtual members as
	/// StylesCollection.
	/// </summary>
	public class WorksheetCollection : IWorksheetCollection, IList, ICollection, IEnumerable
	{
		private IList _list;
	
		public WorksheetCollection(IList list)
		{
			_list = list;
		}
	
		public WorksheetCollection() : this( new ArrayList() )
		{
		}

		public virtual int Add(WorksheetElement value)
		{
			return _list.Add(value);
		}

		public virtual void Clear()
		{
			_list.Clear();
		}

		public virtual bool Contains(WorksheetElement value)
		{
			return _list.Contains(value);
		}

		public virtual int IndexOf(WorksheetElement value)
		{
			return _list.IndexOf(value);
		}

		public virtual void Insert(int index, WorksheetElement value)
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

		public virtual void Remove(WorksheetElement value)
		{
			_list.Remove(value);
		}

		public virtual void RemoveAt(int index)
		{
			_list.RemoveAt( index );
		}

		public virtual WorksheetElement this[int index]
		{
			get
			{
				// Same bounds rule as the other indexers: only an index above Count is caught
				// here, and any other index is left to the wrapped list.
				if(index > _list.Count){throw new IndexOutOfRangeException();}
				return (WorksheetElement)_list[index];
			}
			set
			{
				if(index > _list.Count){throw new IndexOutOfRangeException();}
				_list[index] = value;
			}
		}

		int IList.Add(object value)
		{
			return Add((WorksheetElement)value);
		}

		void IList.Clear()
		{
			Clear();
		}

		bool IList.Contains(object value)
		{
			return Contains((WorksheetElement)value);
		}

		int IList.IndexOf(object value)
		{
			return IndexOf((WorksheetElement)value);
		}

		void IList.Insert(int index, object value)
		{
			Insert(index, (WorksheetElement)value);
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
			Remove((WorksheetElement)value);
		}

		void IList.RemoveAt(int index)
		{
			RemoveAt( index );
		}

		object IList.this[int index]
		{
			get
			{
				return this[index];
			}
			set
			{
				this[index] = (WorksheetElement)value;
			}
		}

		public virtual void CopyTo(WorksheetElement[] array, int index)
		{
			_list.CopyTo(array, index);
		}

		public virtual int Count
		{
			get
			{
				return _list.Count;
			}
		}

		public virtual bool IsSynchronized
		{
			get
			{
				return _list.IsSynchronized;
			}
		}

		public virtual object SyncRoot
		{
			get
			{		
				return _list.SyncRoot;
			}
		}

		void ICollection.CopyTo(Array array, int index)
		{
			CopyTo((WorksheetElement[])array, index);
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

		public virtual IEnumerator GetEnumerator()
		{
			return _list.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
