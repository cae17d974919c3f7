using System.Data;
using EvnoLor;
using Xunit;

namespace Tests
{
    public class EvnoLorTests
    {
        [Fact]
        public void ExecuteQueries_WritesAndReadsThroughTheLocalFirebird()
        {
            var db = new ExecuteQueries();
            Assert.True(db.dbOpen());
            db.dbClose();
            Assert.Equal(0, gwConfig.g_chkdbFBorSQL);

            db.ExecuteQuery("UPDATE DATABASE_SELECTION_TABLE SET SQL_REG_DETAILS = 'evnolor-test' WHERE DB_ID = 1");
            Assert.Equal("evnolor-test", db.ExecuteScalarQuery("SELECT SQL_REG_DETAILS FROM DATABASE_SELECTION_TABLE WHERE DB_ID = 1"));
            DataSet ds = db.FillDataSet("SELECT DB_TYPE FROM DATABASE_SELECTION_TABLE WHERE DB_ID = 1");
            Assert.Equal(0, System.Convert.ToInt32(ds.Tables[0].Rows[0][0]));
            db.ExecuteQuery("UPDATE DATABASE_SELECTION_TABLE SET SQL_REG_DETAILS = NULL WHERE DB_ID = 1");
        }
    }
}
