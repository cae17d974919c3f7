/*
 * Defines cancelable event arguments for a barcode value change, which carries strings, and a
 * symbology change, which carries ISymbology. Each holds the old and new value as passed in.
 * Because both derive from CancelEventArgs, a handler can set Cancel to veto the change.
 */
namespace Telerik.WinControls.UI
{
    using System.ComponentModel;
    using Telerik.WinControls.UI.Barcode.Symbology;

    public class BarcodeValueChangingEventArgs : CancelEventArgs
    {
        private string oldValue;
        private string newValue;

        public BarcodeValueChangingEventArgs(string oldValue, string newValue)
        {
            this.oldValue = oldValue;
            this.newValue = newValue;
        }

        public string OldValue
        {
            get { return this.oldValue; }
            set { this.oldValue = value; }
        }

        /// <summary>
        /// Both values have public setters, so a handler may overwrite them after construction
        /// instead of only reading them.
        /// </summary>
        public string NewValue
        {
            get { return this.newValue; }
            set { this.newValue = value; }
        }
    }

    public class BarcodeSymbologyChangingEventArgs : CancelEventArgs
    {
        private ISymbology oldValue;
        private ISymbology newValue;

        public BarcodeSymbologyChangingEventArgs(ISymbology oldValue, ISymbology newValue)
        {
            this.oldValue = oldValue;
            this.newValue = newValue;
        }

        public ISymbology OldValue
        {
            get { return this.oldValue; }
            set { this.oldValue = value; }
        }

        public ISymbology NewValue
        {
            get { return this.newValue; }
            set { this.newValue = value; }
        }
    }
}
