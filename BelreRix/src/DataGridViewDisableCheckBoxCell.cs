/*
 * Draws a DataGridView check box cell whose box always has the disabled look, with the Enabled
 * flag choosing between the checked and the unchecked disabled box. Clone carries that flag into
 * copies of the cell.
 */
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing;

namespace BelreRix
{
    public class DataGridViewDisableCheckBoxCell : DataGridViewCheckBoxCell
    {
        /// <summary>
        /// Backing field for Enabled; it starts as false, so a new cell paints the unchecked
        /// disabled box until the flag is set.
        /// </summary>
        private bool enabledValue;
        public bool Enabled
        {
            get
            {
                return enabledValue;
            }
            set
            {
                enabledValue = value;
            }
        }

        // Override the Clone method so that the Enabled property is copied.
        public override object Clone()
        {
            // The base Clone creates an instance of this cell's runtime type, which is why the
            // cast holds; without the next line the copy would start with Enabled false.
            DataGridViewDisableCheckBoxCell cell =
                (DataGridViewDisableCheckBoxCell)base.Clone();
            cell.Enabled = Enabled;
            return cell;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Background and border are painted here instead of by the base class; Value and
            // formattedValue are never read, so the drawn box reflects Enabled only.
            SolidBrush cellBackground = new SolidBrush(cellStyle.BackColor);
            graphics.FillRectangle(cellBackground, cellBounds);
            cellBackground.Dispose();
            PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);

            Rectangle buttonArea = cellBounds;
            Rectangle buttonAdjustment = this.BorderWidths(advancedBorderStyle);
            buttonArea.X += buttonAdjustment.X;
            buttonArea.Y += buttonAdjustment.Y;
            buttonArea.Height -= buttonAdjustment.Height;
            buttonArea.Width -= buttonAdjustment.Width;
            // Top-left of the box is 7 pixels up and left of the cell centre, e.g. a cell at X=10
            // with Width=40 gives X=10+20-7=23.
            Point checkBoxLocation = new Point(cellBounds.X + (cellBounds.Width / 2) - 7, cellBounds.Y + (cellBounds.Height / 2) - 7);
            if (enabledValue)
            {
                System.Windows.Forms.CheckBoxRenderer.DrawCheckBox(graphics, checkBoxLocation, System.Windows.Forms.VisualStyles.CheckBoxState.CheckedDisabled);
            }
            else
            {
                System.Windows.Forms.CheckBoxRenderer.DrawCheckBox(graphics, checkBoxLocation, System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedDisabled);
            }
        }
    }
}
