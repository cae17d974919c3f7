// Stands in for the layout side of the Crystal Reports engine
// (CrystalDecisions.CrystalReports.Engine.ReportDefinition, Sections, Section, ReportObjects,
// ReportObject, TextObject, ObjectFormat). No .rpt layout is read: a section or text object
// exists from the first time the code looks it up, and keeps what the code sets on it.
using System.Collections.Generic;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDefinition
    {
        private readonly Sections sections = new Sections();

        public Sections Sections { get { return sections; } }
    }

    public class Sections
    {
        private readonly List<Section> items = new List<Section>();

        public Section this[int index]
        {
            get
            {
                while (items.Count <= index)
                    items.Add(new Section("Section" + (items.Count + 1)));
                return items[index];
            }
        }

        internal IList<Section> Items { get { return items; } }
    }

    public class Section
    {
        private readonly ReportObjects reportObjects = new ReportObjects();

        internal Section(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
        public ReportObjects ReportObjects { get { return reportObjects; } }
    }

    public class ReportObjects
    {
        private readonly List<ReportObject> items = new List<ReportObject>();

        public ReportObject this[string name]
        {
            get
            {
                foreach (ReportObject item in items)
                    if (item.Name == name)
                        return item;
                TextObject created = new TextObject(name);
                items.Add(created);
                return created;
            }
        }

        internal IList<ReportObject> Items { get { return items; } }
    }

    public class ReportObject
    {
        private readonly ObjectFormat objectFormat = new ObjectFormat();

        internal ReportObject(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
        public ObjectFormat ObjectFormat { get { return objectFormat; } }
    }

    public class TextObject : ReportObject
    {
        internal TextObject(string name) : base(name)
        {
            Text = "";
        }

        public string Text { get; set; }
    }

    public class ObjectFormat
    {
        public bool EnableSuppress { get; set; }
    }
}
