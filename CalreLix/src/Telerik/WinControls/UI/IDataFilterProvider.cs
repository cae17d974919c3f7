/*
 * Contract between a data filter and the control it filters: the source, its property descriptors,
 * applying a filter expression string and refreshing bound properties.
 */
using System.ComponentModel;

namespace Telerik.WinControls.UI
{
    public interface IDataFilterProvider
    {
        object SourceControl { get; set; }

        PropertyDescriptorCollection PropertyDescriptors { get; set; }

        void ApplyFilter(string expression);

        void UpdateBoundProperties();
    }
}
