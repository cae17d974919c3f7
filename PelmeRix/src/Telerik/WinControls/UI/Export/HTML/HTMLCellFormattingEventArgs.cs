/*
 * Passes one exported grid cell to a formatting handler: its row and column indexes, the row info
 * type, the grid cell info, the HTML cell element being built and the cell's value. Everything is
 * read-only except CancelConditionalFormatting, which a handler can set.
 */
using System;

namespace Telerik.WinControls.UI.Export.HTML
{
    public class HTMLCellFormattingEventArgs : EventArgs
    {
        int gridColumnIndex;
        int gridRowIndex;
        Type gridRowInfoType;
        GridViewCellInfo gridViewCellInfo;

        CellElement htmlCellElement;
        object innerCellValue;
        /// <summary>
        /// Starts false as a field default; the DefaultValue attribute on the property only
        /// describes that default and does not set it.
        /// </summary>
        bool cancelConditionalFormatting;

        public int GridColumnIndex
        {
            get { return this.gridColumnIndex; }
        }

        public int GridRowIndex
        {
            get { return this.gridRowIndex; }
        }

        public Type GridRowInfoType
        {
            get { return this.gridRowInfoType; }
        }

        public GridViewCellInfo GridCellInfo
        {
            get { return this.gridViewCellInfo; }
        }

        public CellElement HTMLCellElement
        {
            get
            {
                return this.htmlCellElement;
            }
        }

        /// <summary>
        /// Cancels the export conditional formatting logic.
        /// </summary>
        [System.ComponentModel.DefaultValue( false)]
        public bool CancelConditionalFormatting
        {
            get
            {
                return this.cancelConditionalFormatting;
            }
            set
            {
                this.cancelConditionalFormatting = value;
            }
        }

        /// <summary>
        /// Gets the inner cell value.
        /// </summary>
        public object InnerCellValue
        {
            get
            {
                return this.innerCellValue;
            }
        }

        /// <summary>
        /// Takes the row index before the column index, the reverse of the field declaration order,
        /// so callers must keep that order. The cancel flag is not a parameter and always starts
        /// false.
        /// </summary>
        public HTMLCellFormattingEventArgs(int gridRowIndex, int gridColumnIndex, Type gridRowInfoType, GridViewCellInfo gridViewCellInfo, CellElement htmlCellElement, object innerCellValue)
        {
            this.gridRowIndex = gridRowIndex;
            this.gridColumnIndex = gridColumnIndex;

            this.gridViewCellInfo = gridViewCellInfo;

            this.htmlCellElement = htmlCellElement;
            this.innerCellValue = innerCellValue;

            this.gridRowInfoType = gridRowInfoType;
        }
    }
}
