// Stands in for CrystalDecisions.Shared of the Crystal Reports runtime: parameter fields and
// their values, the export and paper settings, and the request context of the report cache.
using System.Collections.Generic;

namespace CrystalDecisions.Shared
{
    public interface IParameterField
    {
        string Name { get; }
        ParameterValues CurrentValues { get; }
    }

    public class ParameterField : IParameterField
    {
        private readonly ParameterValues currentValues = new ParameterValues();

        public ParameterField()
        {
        }

        internal ParameterField(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
        public ParameterValues CurrentValues { get { return currentValues; } }
    }

    // A report's parameters, by name or position; a parameter exists from its first lookup.
    public class ParameterFields
    {
        private readonly List<ParameterField> items = new List<ParameterField>();

        public ParameterField this[string name]
        {
            get
            {
                foreach (ParameterField item in items)
                    if (item.Name == name)
                        return item;
                ParameterField created = new ParameterField(name);
                items.Add(created);
                return created;
            }
        }

        public ParameterField this[int index]
        {
            get
            {
                while (items.Count <= index)
                    items.Add(new ParameterField("Parameter" + (items.Count + 1)));
                return items[index];
            }
        }

        internal IList<ParameterField> Items { get { return items; } }
    }

    public class ParameterValues : List<ParameterValue>
    {
    }

    public abstract class ParameterValue
    {
    }

    public class ParameterDiscreteValue : ParameterValue
    {
        public object Value { get; set; }
    }

    public class ExportOptions
    {
    }

    public class RequestContext
    {
    }

    public enum ExportFormatType
    {
        NoFormat = 0,
        PortableDocFormat = 5,
        Excel = 6,
    }

    public enum PaperSize
    {
        DefaultPaperSize = 0,
        PaperLetter = 1,
        PaperA4 = 9,
    }

    public enum PaperOrientation
    {
        DefaultPaperOrientation = 0,
        Portrait = 1,
        Landscape = 2,
    }
}
