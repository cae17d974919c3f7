/*
 * Holds the event-argument types raised while exporting a grid and a small element model that
 * renders CSV text. TableElement owns a RowsCollection and each RowElement owns a CellsCollection.
 * Rendering runs top-down: the table renders each row in order, each row renders its cells
 * separated by ColumnDelimiter and ends with RowDelimiter, and each cell writes its value with
 * embedded double quotes doubled and, by default, wrapped in quotes. The three collections wrap a
 * plain ArrayList and forward every IList member to it; in the typed collections the explicit
 * interface members cast object arguments to the element type. The event-argument classes only
 * carry values fixed at construction.
 */
using System;
using System.Collections;
using System.Text;

namespace Telerik.WinControls.UI.Export.ExcelML
{
    /// <summary>
    /// Read-only bundle for cell formatting handlers: the cell's row and column position in the
    /// grid, the grid row type, the grid cell itself, and a cell element and a style element. All
    /// six values come from the constructor and none has a setter.
    /// </summary>
    public class ExcelCellFormattingEventArgs : EventArgs
    {
        int gridColumnIndex;
        int gridRowIndex;
        Type gridRowInfoType;
        GridViewCellInfo gridViewCellInfo;
        CellElement excelCellElement;
        SingleStyleElement excelStyleElement;

        public int GridColumnIndex
        {
            get { return gridColumnIndex; }
        }

        public int GridRowIndex
        {
            get { return gridRowIndex; }
        }

        public Type GridRowInfoType
        {
            get { return gridRowInfoType; }
        }

        public GridViewCellInfo GridCellInfo
        {
            get { return gridViewCellInfo; }
        }

        public CellElement ExcelCellElement
        {
            get { return excelCellElement; }
        }

        public SingleStyleElement ExcelStyleElement
        {
            get { return excelStyleElement; }
        }

        /// <summary>
        /// Takes the row index before the column index, while the field declarations list the
        /// column first, so callers must pass them in this order.
        /// </summary>
        public ExcelCellFormattingEventArgs(int gridRowIndex, int gridColumnIndex, Type gridRowInfoType,
			GridViewCellInfo gridViewCellInfo, CellElement excelCellElement, SingleStyleElement excelStyleElement)
        {
            this.gridRowIndex = gridRowIndex;
            this.gridColumnIndex = gridColumnIndex;
            this.excelCellElement = excelCellElement;
            this.excelStyleElement = excelStyleElement;
            this.gridViewCellInfo = gridViewCellInfo;
            this.gridRowInfoType = gridRowInfoType;
        }

    }
}

namespace Telerik.WinControls.UI.Export.ExcelML
{
    /// <summary>
    /// Carries a table element and a sheet index, both fixed by the constructor and exposed only
    /// through getters.
    /// </summary>
    public class ExcelTableCreatedEventArgs : EventArgs
    {
        TableElement excelTableElement;
        int sheetIndex;

        public TableElement ExcelTableElement
        {
            get { return excelTableElement; }
        }

        public int SheetIndex
        {
            get { return sheetIndex; }
        }

        public ExcelTableCreatedEventArgs(TableElement excelTableElement, int sheetIndex)
        {
            this.excelTableElement = excelTableElement;
            this.sheetIndex = sheetIndex;
        }
    }
}

namespace Telerik.WinControls.UI.Export.ExcelML
{
    /// <summary>
    /// Pairs a grid row with a row element; neither can be replaced after construction.
    /// </summary>
    public class ExcelRowFormattingEventArgs : EventArgs
    {
        GridViewRowInfo gridViewRowInfo;
        RowElement excelRowElement;

        public GridViewRowInfo GridViewRowInfo
        {
            get { return gridViewRowInfo; }
        }

        public RowElement ExcelRowElement
        {
            get { return excelRowElement; }
        }

        public ExcelRowFormattingEventArgs(GridViewRowInfo gridViewRowInfo, RowElement excelRowElement)
        {
            this.gridViewRowInfo = gridViewRowInfo;
            this.excelRowElement = excelRowElement;
        }
    }
}

namespace Telerik.WinControls.UI.Export.CSV
{
    /// <summary>
    /// Leaf of the CSV model that renders one field. Value may be null, which renders as an empty
    /// field.
    /// </summary>
    public class CellElement : ElementBase
    {
        private string _value;
        private bool encloseDataWithQuotes;

        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public bool EncloseDataWithQuotes
        {
            get { return encloseDataWithQuotes; }
            set { encloseDataWithQuotes = value; }
        }

        /// <summary>
        /// Quoting is on by default, so a new cell renders wrapped in double quotes until
        /// EncloseDataWithQuotes is set to false.
        /// </summary>
        public CellElement()
        {
            encloseDataWithQuotes = true;
        }

        /// <summary>
        /// Writes the opening quote, the escaped value and the closing quote, then lets the base
        /// class render anything else. With quoting on, the value say "hi" becomes "say ""hi""";
        /// with quoting off it becomes say ""hi"", because quotes inside the value are doubled
        /// either way.
        /// </summary>
        protected override void RenderChildElements(StringBuilder sb)
        {
            if (encloseDataWithQuotes)
                sb.Append("\"");

            sb.Append(EscapeQuotesInValue());

            if (encloseDataWithQuotes)
                sb.Append("\"");

            base.RenderChildElements(sb);
        }

        /// <summary>
        /// Copies the value character by character, writing an extra double quote before each
        /// double quote. A null Value is treated as an empty string, so the result is never null.
        /// </summary>
        private string EscapeQuotesInValue()
		{
            StringBuilder stringBuilder = new StringBuilder();
            string str = this.Value ?? string.Empty;

            int num = 0;
            while (num < str.Length)
			{
				char ch = str[num];
				if (ch == '"')
				{
					stringBuilder.Append('"');
				}
				stringBuilder.Append(ch);
				num++;
			}

            return stringBuilder.ToString();
        }
    }

    /// <summary>
    /// Typed list of cells backed by an ArrayList. The typed members take CellElement, while the
    /// explicit IList members cast object arguments, so adding anything that is not a CellElement
    /// through IList throws InvalidCastException.
    /// </summary>
    public class CellsCollection : IList
    {
        IList _list;

        public CellsCollection()
        {
            _list = new ArrayList();
        }

        public int Add(CellElement value)
        {
            return this._list.Add((object)value);
        }

        public bool Contains(CellElement value)
        {
            return this._list.Contains((object)value);
        }

        public int IndexOf(CellElement value)
        {
            return this._list.IndexOf((object)value);
        }

        public void Insert(int index, CellElement value)
        {
            this._list.Insert(index, (object)value);
        }

        public void Remove(CellElement value)
        {
            this._list.Remove((object)value);
        }

        /// <summary>
        /// Only an index greater than Count is rejected here with IndexOutOfRangeException; any
        /// other invalid index reaches the ArrayList, which raises ArgumentOutOfRangeException. The
        /// getter uses 'as', so a stored null comes back as null.
        /// </summary>
        public CellElement this[int index]
        {
            get
            {
                if (index > this._list.Count)
                    throw new IndexOutOfRangeException();
                return this._list[index] as CellElement;
            }
            set
            {
                if (index > this._list.Count)
                    throw new IndexOutOfRangeException();
                this._list[index] = (object)value;
            }
        }

        int IList.Add(object value)
        {
            return this.Add((CellElement)value);
        }

        public void Clear()
        {
            this._list.Clear();
        }

        bool IList.Contains(object value)
        {
            return this.Contains((CellElement)value);
        }

        int IList.IndexOf(object value)
        {
            return this.IndexOf((CellElement)value);
        }

        void IList.Insert(int index, object value)
        {
            this.Insert(index, (CellElement)value);
        }

        public bool IsFixedSize
        {
            get { return this._list.IsFixedSize; }
        }

        public bool IsReadOnly
        {
            get { return this._list.IsReadOnly; }
        }

        void IList.Remove(object value)
        {
            this.Remove((CellElement)value);
        }

        public void RemoveAt(int index)
        {
            this._list.RemoveAt(index);
        }

        /// <summary>
        /// Routes through the typed indexer, so the same bound check applies, and setting a value
        /// that is not a CellElement throws InvalidCastException.
        /// </summary>
        object IList.this[int index]
        {
            get
            {
                return this[index];
            }
            set
            {
                this[index] = (CellElement)value;
            }
        }

        public void CopyTo(Array array, int index)
        {
            this._list.CopyTo(array, index);
        }

        public int Count
        {
            get { return this._list.Count; }
        }

        public bool IsSynchronized
        {
            get { return this._list.IsSynchronized; }
        }

        public object SyncRoot
        {
            get { return this._list.SyncRoot; }
        }

        public IEnumerator GetEnumerator()
        {
            return this._list.GetEnumerator();
        }
    }
}

namespace Telerik.WinControls.UI.Export.CSV
{
    /// <summary>
    /// Untyped element list returned as InnerElements by rows and tables. The IElement overloads
    /// and the object overloads both write straight into the same ArrayList, so the object path
    /// does no type check.
    /// </summary>
    internal class ElementsCollection : IElementsCollection
    {
        IList _list;

        public ElementsCollection()
        {
            _list = new ArrayList();
        }

        public int Add(IElement value)
        {
            return this._list.Add((object)value);
        }

        public bool Contains(IElement value)
        {
            return this._list.Contains((object)value);
        }

        public int IndexOf(IElement value)
        {
            return this._list.IndexOf((object)value);
        }

        public void Insert(int index, IElement value)
        {
            this._list.Insert(index, (object)value);
        }

        public void Remove(IElement value)
        {
            this._list.Remove((object)value);
        }

        /// <summary>
        /// This bound check rejects every index from Count upward, so an index equal to Count also
        /// throws IndexOutOfRangeException; negative indices still reach the ArrayList. The
        /// getter's hard cast throws InvalidCastException for a stored non-IElement.
        /// </summary>
        public IElement this[int index]
        {
            get
            {
                if (index > this._list.Count - 1)
                    throw new IndexOutOfRangeException();
                return (IElement)this._list[index];
            }

            set
            {
                if (index > this._list.Count - 1)
                    throw new IndexOutOfRangeException();

                this._list[index] = (object)value;
            }
        }

        public int Add(object value)
        {
            return this._list.Add(value);
        }

        public void Clear()
        {
            this._list.Clear();
        }

        public bool Contains(object value)
        {
            return this._list.Contains(value);
        }

        public int IndexOf(object value)
        {
            return this._list.IndexOf(value);
        }

        public void Insert(int index, object value)
        {
            this._list.Insert(index, value);
        }

        public bool IsFixedSize
        {
            get { return this._list.IsFixedSize; }
        }

        public bool IsReadOnly
        {
            get { return this._list.IsReadOnly; }
        }

        public void Remove(object value)
        {
            this._list.Remove(value);
        }

        public void RemoveAt(int index)
        {
            this._list.RemoveAt(index);
        }

        /// <summary>
        /// Goes through the typed indexer, so setting a value that is not an IElement throws
        /// InvalidCastException.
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

        public void CopyTo(Array array, int index)
        {
            this._list.CopyTo(array, index);
        }

        public int Count
        {
            get { return this._list.Count; }
        }

        public bool IsSynchronized
        {
            get { return this._list.IsSynchronized; }
        }

        public object SyncRoot
        {
            get { return this._list.SyncRoot; }
        }

        public IEnumerator GetEnumerator()
        {
            return this._list.GetEnumerator();
        }
    }
}

namespace Telerik.WinControls.UI.Export.CSV
{
    /// <summary>
    /// One CSV line: its cells joined by ColumnDelimiter and ended by RowDelimiter. Both delimiters
    /// start as null, which StringBuilder.Append writes as nothing, so a row rendered before they
    /// are set has its fields run together on one line.
    /// </summary>
    public class RowElement : ElementBase
    {
        private string rowDelimiter;
        private string columnDelimiter;

        CellsCollection cells;

        public string RowDelimiter
        {
            get { return rowDelimiter; }
            set { rowDelimiter = value; }
        }

        public string ColumnDelimiter
        {
            get { return columnDelimiter; }
            set { columnDelimiter = value; }
        }

        /// <summary>
        /// The collection is created on first read of Cells, not in the constructor.
        /// </summary>
        public CellsCollection Cells
        {
            get
            {
                if (this.cells == null)
                    this.cells = new CellsCollection();
                return this.cells;
            }
        }
        public RowElement()
		{
		}

        /// <summary>
        /// Returns a new empty collection on every read, so nothing added through it is kept.
        /// </summary>
        public override IElementsCollection InnerElements
        {
            get
            {
                return new ElementsCollection();
            }
        }

        /// <summary>
        /// Renders every cell, puts ColumnDelimiter between neighbours but not after the last, then
        /// appends RowDelimiter once. Cells a and b with "," and a line break as delimiters give
        /// "a","b" followed by the line break; a row with no cells writes nothing, not even the row
        /// delimiter.
        /// </summary>
        protected override void RenderChildElements(StringBuilder sb)
        {
            if (cells.Count > 0)
            {
                for (int i = 0; i < Cells.Count; i++)
                {
                    Cells[i].Render(sb);

                    if (i < this.cells.Count - 1)
                        sb.Append(this.ColumnDelimiter);

                }
                sb.Append(this.RowDelimiter);

            }
            base.RenderChildElements(sb);
        }
    }
}

namespace Telerik.WinControls.UI.Export.CSV
{
    /// <summary>
    /// Typed row list with the same shape as CellsCollection, plus a CopyTo that takes a RowElement
    /// array for IRowsCollection.
    /// </summary>
    public class RowsCollection : IRowsCollection
    {
        IList _list;

        public RowsCollection()
        {
            _list = new ArrayList();
        }

        public int Add(RowElement value)
        {
            return this._list.Add((object)value);
        }

        public bool Contains(RowElement value)
        {
            return this._list.Contains((object)value);
        }

        public int IndexOf(RowElement value)
        {
            return this._list.IndexOf((object)value);
        }

        public void Insert(int index, RowElement value)
        {
            this._list.Insert(index, (object)value);
        }

        public void Remove(RowElement value)
        {
            this._list.Remove((object)value);
        }

        /// <summary>
        /// Same bound rule as the cell collection: only indices above Count throw
        /// IndexOutOfRangeException here, and 'as' returns null for a stored null.
        /// </summary>
        public RowElement this[int index]
        {
            get
            {
                if (index > this._list.Count)
                    throw new IndexOutOfRangeException();
                return this._list[index] as RowElement;
            }
            set
            {
                if (index > this._list.Count)
                    throw new IndexOutOfRangeException();
                this._list[index] = (object)value;
            }
        }

        void IRowsCollection.CopyTo(RowElement[] array, int index)
        {
            this.CopyTo(array, index);
        }

        public void CopyTo(RowElement[] array, int index)
        {
            this._list.CopyTo(array, index);
        }

        int IList.Add(object value)
        {
            return this.Add((RowElement)value);
        }

        public void Clear()
        {
            this._list.Clear();
        }

        bool IList.Contains(object value)
        {
            return this.Contains((RowElement)value);
        }

        int IList.IndexOf(object value)
        {
            return this.IndexOf((RowElement)value);
        }

        void IList.Insert(int index, object value)
        {
            this.Insert(index, (RowElement)value);
        }

        public bool IsFixedSize
        {
            get { return this._list.IsFixedSize; }
        }

        public bool IsReadOnly
        {
            get { return this._list.IsReadOnly; }
        }

        void IList.Remove(object value)
        {
            this.Remove((RowElement)value);
        }

        public void RemoveAt(int index)
        {
            this._list.RemoveAt(index);
        }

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

        public void CopyTo(Array array, int index)
        {
            this._list.CopyTo(array, index);
        }

        public int Count
        {
            get { return this._list.Count; }
        }

        public bool IsSynchronized
        {
            get { return this._list.IsSynchronized; }
        }

        public object SyncRoot
        {
            get { return this._list.SyncRoot; }
        }

        public IEnumerator GetEnumerator()
        {
            return this._list.GetEnumerator();
        }
    }
}

namespace Telerik.WinControls.UI.Export.CSV
{
    /// <summary>
    /// Root of the CSV model. Rendering produces every row in insertion order, each already ending
    /// with its own row delimiter, so the table adds no separators of its own.
    /// </summary>
    public class TableElement : ElementBase
    {
        RowsCollection _rows;

        public RowsCollection Rows
        {
            get
            {
                if (this._rows == null)
                    this._rows = new RowsCollection();
                return this._rows;
            }
        }

        public override IElementsCollection InnerElements
        {
            get
            {
                return new ElementsCollection();
            }
        }

        /// <summary>
        /// Uses the ArrayList enumerator, so adding rows to Rows during rendering makes it throw
        /// InvalidOperationException.
        /// </summary>
        protected override void RenderChildElements(StringBuilder sb)
        {
            foreach (RowElement csvRowElement in Rows)
            {
                csvRowElement.Render(sb);
            }

            base.RenderChildElements(sb);
        }

        public TableElement()
		{
		}
    }


}
