// Stands in for CrystalDecisions.CrystalReports.Engine.ReportDocument and ReportClass of the
// Crystal Reports runtime: a report that holds the data tables, parameter values and text
// objects the code hands it, and renders them plainly (see ReportRenderer).
using System.ComponentModel;
using System.Data;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : Component
    {
        private readonly ReportDefinition reportDefinition = new ReportDefinition();
        private readonly DataDefinition dataDefinition = new DataDefinition();
        private readonly Database database = new Database();
        private readonly PrintOptions printOptions = new PrintOptions();

        public ReportDefinition ReportDefinition { get { return reportDefinition; } }
        public DataDefinition DataDefinition { get { return dataDefinition; } }
        public Database Database { get { return database; } }
        public PrintOptions PrintOptions { get { return printOptions; } }
        public ParameterFields ParameterFields { get { return dataDefinition.ParameterFields; } }
        public Rows Rows { get { return new Rows(database.Tables[0].Data); } }

        // A DataSet fills the report's tables in order; a single table fills the first.
        public void SetDataSource(object dataSource)
        {
            DataSet ds = dataSource as DataSet;
            if (ds != null)
            {
                for (int i = 0; i < ds.Tables.Count; i++)
                    database.Tables[i].SetDataSource(ds.Tables[i]);
            }
            else
            {
                database.Tables[0].SetDataSource(dataSource);
            }
        }

        public void SetParameterValue(string name, object val)
        {
            ParameterField field = ParameterFields[name];
            field.CurrentValues.Clear();
            ParameterDiscreteValue value = new ParameterDiscreteValue();
            value.Value = val;
            field.CurrentValues.Add(value);
        }

        public void ExportToDisk(ExportFormatType formatType, string fileName)
        {
            try
            {
                System.IO.File.WriteAllText(fileName, ReportRenderer.Render(this, formatType));
            }
            catch (System.IO.IOException ex)
            {
                throw new EngineException("Cannot write the report to " + fileName + ": " + ex.Message);
            }
            catch (System.UnauthorizedAccessException ex)
            {
                throw new EngineException("Cannot write the report to " + fileName + ": " + ex.Message);
            }
        }

        // Unloads the report: the data it was given goes.
        public void Close()
        {
            database.Tables.Items.Clear();
        }

        // The name the rendering is headed with.
        internal virtual string Title { get { return GetType().Name; } }
    }

    public class ReportClass : ReportDocument
    {
        public virtual string ResourceName { get { return null; } set { } }
        public virtual bool NewGenerator { get { return true; } set { } }
        public virtual string FullResourceName { get { return null; } set { } }

        internal override string Title
        {
            get { return string.IsNullOrEmpty(ResourceName) ? GetType().Name : ResourceName; }
        }
    }
}
