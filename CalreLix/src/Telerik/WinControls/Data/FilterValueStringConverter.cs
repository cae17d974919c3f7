/*
 * Runs the base StringConverter conversions with the current thread's culture set to
 * InvariantCulture, so any formatting that reads the thread culture produces the same text under
 * every user locale. Both methods save the current culture, swap in the invariant one, call the
 * base method, and restore the saved culture in finally, even if the base call throws.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;

namespace Telerik.WinControls.Data
{
    public class FilterValueStringConverter : StringConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            CultureInfo originalCulture = Thread.CurrentThread.CurrentCulture;
            object result = null;
            try
            {
                // Only the thread culture is swapped. The culture argument is still passed
                // unchanged to the base call.
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                result = base.ConvertTo(context, culture, value, destinationType);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = originalCulture;
            }

            return result;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            CultureInfo originalCulture = Thread.CurrentThread.CurrentCulture;
            object result = null;
            try
            {
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                result = base.ConvertFrom(context, culture, value);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = originalCulture;
            }
            return result;
        }
    }
}
