/*
 * Provides a property attribute that holds one boolean fixed at construction. It also provides a
 * type converter that shows a symbology object in designer grids by its runtime type name, or
 * "(None)" for null, while staying expandable so the object's own properties can still be edited
 * beneath it.
 */
namespace Telerik.WinControls.UI
{
    using System;

    [AttributeUsage(AttributeTargets.Property)]
    [System.ComponentModel.Description("The RadSortOrderAttribute is an attribute which specifies the sort order for properties inside RadPropertyGrid.")]
    public class RadCheckBoxThreeStateAttribute : Attribute
    {
        private bool value;

        public RadCheckBoxThreeStateAttribute(bool value)
        {
            this.value = value;
        }

        public bool Value
        {
            get
            {
                return this.value;
            }
        }
    }

    public class BarcodeSymbologyConverter : System.ComponentModel.ExpandableObjectConverter
    {
        public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Only conversion to string is handled here. For example, a non-null value of a class
        /// named Code39 shows as "Code39", taken from GetType().Name without its namespace. Other
        /// destination types fall through to ExpandableObjectConverter.
        /// </summary>
        public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                if (value != null)
                {
                    return value.GetType().Name;
                }
                else
                {
                    return "(None)";
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

}
