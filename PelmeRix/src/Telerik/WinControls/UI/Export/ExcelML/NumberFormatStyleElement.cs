/*
 * Describes an ExcelML NumberFormat element whose ss:Format attribute comes from the chosen
 * DisplayFormatType. When the element writes its attributes, AppendAttributes converts FormatType
 * through ConvertFormatTypesToString and places the result in Attributes before the base class
 * runs. Start and end tags are supplied to ElementBase, with a {0} placeholder left for it to
 * fill. FormatString is read only for the MediumTime type, where it replaces the named format.
 */
using System;
using System.Text;

namespace Telerik.WinControls.UI.Export.ExcelML
{
    [Serializable]
    public class NumberFormatStyleElement : ElementBase
    {
        #region ** fields

        /// <summary>
        /// Starts as the enum's default value until FormatType is set.
        /// </summary>
        private DisplayFormatType _formatType;
        /// <summary>
        /// Empty by default, so MediumTime writes the named format unless a custom string is set.
        /// </summary>
        private string _formatString = string.Empty;
        #endregion

        #region ** object model

        public NumberFormatStyleElement()
        {
        }

        /// <summary>
        /// Sets the format type of the style
        /// </summary>
        public DisplayFormatType FormatType
        {
            // Any value is accepted here. Values that the switch does not list are written as
            // "General", and None writes no attribute at all.
            set
            {
                this._formatType = value;
            }
            get
            {
                return this._formatType;
            }
        }

        /// <summary>
        /// Gets or sets the _format string of the number style element.
        /// </summary>
        public string FormatString
        {
            // Only the MediumTime conversion reads this value. For every other format type it has
            // no effect on the output.
            set
            {
                this._formatString = value;
            }
            get
            {
                return this._formatString;
            }
        }

        protected override string StartTag
        {
            get 
            { 
                return "<NumberFormat{0}>"; 
            }
        }

        protected override string EndTag
        {
            get 
            { 
                return "</NumberFormat>"; 
            }
        }
        
        #endregion

        /// <summary>
        /// Converts a <see cref="Telerik.WinControls.UI.Export.ExcelML.DisplayFormatType"/>
        /// value to a string used by the ss:Format xml attribute of 
        /// the Excel file.
        /// </summary>
        protected virtual string ConvertFormatTypesToString(DisplayFormatType formatType)
        {
            // Most types map to Excel's named formats. Text maps to "@", and the two date-time
            // types map to explicit patterns instead of names.
            switch (formatType)
            {
                case DisplayFormatType.None:
                    {
                        return "General";
                    }
                case DisplayFormatType.Text:
                    {
                        return "@";
                    }
                case DisplayFormatType.Fixed:
                    {
                        return "Fixed";
                    }
                case DisplayFormatType.Standard:
                    {
                        return "Standard";
                    }
                case DisplayFormatType.Percent:
                    {
                        return "Percent";
                    }
                case DisplayFormatType.Scientific:
                    {
                        return "Scientific";
                    }
                case DisplayFormatType.GeneralDate:
                    {
                        return "General Date";
                    }
                case DisplayFormatType.ShortDate:
                    {
                        return "Short Date";
                    }
                case DisplayFormatType.MediumDate:
                    {
                        return "Medium Date";
                    }
                case DisplayFormatType.LongDate:
                    {
                        return "Long Date";
                    }
                case DisplayFormatType.ShortDateTime:
                    {
                        return "m/d/yyyy h:mm";
                    }
                case DisplayFormatType.LongDateTime:
                    {
                        return "dddd, mmmm dd, yyyy h:mm:ss AM/PM";
                    }
                case DisplayFormatType.Currency:
                    {
                        return "Currency";
                    }
                case DisplayFormatType.LongTime:
                    {
                        return "Long Time";
                    }
                case DisplayFormatType.MediumTime:
                    {
                        // A set FormatString is written as given; with the default empty string
                        // Excel's named Medium Time format is written.
                        return string.IsNullOrEmpty(this._formatString) ? "Medium Time" : this._formatString;
                    }
                // Any enum value without its own case falls back to "General".
                default:
                    {
                        return "General";
                    }
            }
        }

        protected override void AppendAttributes(StringBuilder sb)
        {
            // For None no ss:Format attribute is added, so Excel applies its default. For example,
            // FormatType = Percent adds ss:Format = "Percent".
            if (this._formatType != DisplayFormatType.None)
            {
                this.Attributes.Add("ss:Format", ConvertFormatTypesToString(this.FormatType));
            }
            // The attribute is added before this base call, so it is already in Attributes when
            // the base class receives sb.
            base.AppendAttributes(sb);
        }
    }
}
