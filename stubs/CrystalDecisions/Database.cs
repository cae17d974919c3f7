// Stands in for the data side of the Crystal Reports engine
// (CrystalDecisions.CrystalReports.Engine.Database, Tables, Table, DataDefinition,
// PrintOptions, Rows): the tables the code sets as the report's data, by position.
using System.Collections.Generic;
using System.Data;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class Database
    {
        private readonly Tables tables = new Tables();

        public Tables Tables { get { return tables; } }
    }

    public class Tables
    {
        private readonly List<Table> items = new List<Table>();

        public Table this[int index]
        {
            get
            {
                while (items.Count <= index)
                    items.Add(new Table());
                return items[index];
            }
        }

        internal IList<Table> Items { get { return items; } }
    }

    public class Table
    {
        internal DataTable Data { get; private set; }

        // Takes a DataTable, or the first table of a DataSet.
        public void SetDataSource(object val)
        {
            DataSet ds = val as DataSet;
            if (ds == null && !(val is DataTable))
                throw new DataSourceException("The data source object is invalid.");
            Data = ds != null ? (ds.Tables.Count > 0 ? ds.Tables[0] : null) : (DataTable)val;
        }
    }

    // The records the report prints: the rows of its first table.
    public class Rows
    {
        private readonly DataTable data;

        internal Rows(DataTable data)
        {
            this.data = data;
        }

        public int Count { get { return data == null ? 0 : data.Rows.Count; } }
    }

    public class DataDefinition
    {
        private readonly ParameterFields parameterFields = new ParameterFields();

        public ParameterFields ParameterFields { get { return parameterFields; } }
    }

    public class PrintOptions
    {
        public PaperSize PaperSize { get; set; }
        public PaperOrientation PaperOrientation { get; set; }
    }
}
