using System;
using System.Threading;
using System.Windows.Forms;
using FBtoSQL;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The migration window against the local Firebird. The SQL Server target cannot run here:
    /// the registry names one on a closed port, so the run ends at the target check (after the
    /// code's 60 second connect timeout).
    /// </summary>
    public class FBtoSQLTests : IDisposable
    {
        static readonly string[] Names = { "DBType", "SQLAuthentication", "SQLDBName", "cwSQLServer" };
        readonly RegistryKey key;
        readonly object[] saved;

        public FBtoSQLTests()
        {
            key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\BelreRix\miraLix", true)
                ?? Registry.LocalMachine.CreateSubKey(@"SOFTWARE\BelreRix\miraLix");
            saved = Array.ConvertAll(Names, n => key.GetValue(n));
            key.SetValue("DBType", "1");
            key.SetValue("SQLAuthentication", "1");
            key.SetValue("SQLDBName", "CWNPSQL");
            key.SetValue("cwSQLServer", new Encrypt.crypto().EncryptString("1|127.0.0.1,1|sa|pw"));
            key.Flush();
        }

        public void Dispose()
        {
            // The values the installed programs had before the test.
            for (int i = 0; i < Names.Length; i++)
            {
                if (saved[i] == null) key.DeleteValue(Names[i], false); else key.SetValue(Names[i], saved[i]);
            }
            key.Close();
            Sql("DELETE FROM COMPUTER_TABLE WHERE COMPUTER_ID = 9001");
            Sql("DELETE FROM USER_TABLE WHERE USER_ID = 9001");
            Sql("DELETE FROM GROUP_TABLE WHERE GROUP_ID IN (9001, 9002)");
        }

        static object Sql(string sql, params object[] values)
        {
            return CwDb.Scalar(sql, values);
        }

        static void SeedSource()
        {
            Sql("INSERT INTO GROUP_TABLE (GROUP_ID, GROUP_NAME, GROUP_TYPE, PARENT_ID) VALUES (9001, @p0, 1, 0)", "Migrated computers");
            Sql("INSERT INTO GROUP_TABLE (GROUP_ID, GROUP_NAME, GROUP_TYPE, PARENT_ID) VALUES (9002, @p0, 0, 0)", "Migrated users");
            Sql("INSERT INTO COMPUTER_TABLE (COMPUTER_ID, COMPUTER_NAME, GROUP_ID) VALUES (9001, @p0, 9001)", "PC-9001");
            Sql("INSERT INTO USER_TABLE (USER_ID, USER_NAME, GROUP_ID) VALUES (9001, @p0, 9002)", "user9001");
        }

        static string Status(Form form)
        {
            return form.Controls.Find("lblStatus", true)[0].Text;
        }

        /// <summary>
        /// Shows the tool's window as Program.Main does, sets the options and presses the given
        /// buttons; returns the window once Migrate is enabled again.
        /// </summary>
        static frmMigrate RunWindow(params string[] buttons)
        {
            var shown = new ManualResetEvent(false);
            frmMigrate form = null;
            braleMexTests.uiWork.Add(() =>
            {
                form = new frmMigrate();
                form.Shown += (s, e) => shown.Set();
                form.ShowDialog();
            });
            Assert.True(shown.WaitOne(20000));
            form.Invoke(new Action(() =>
            {
                ((CheckBox)form.Controls.Find("chkAPTrackingData", true)[0]).Checked = true;
                foreach (string b in buttons)
                {
                    ((Button)form.Controls.Find(b, true)[0]).PerformClick();
                }
            }));
            Assert.True(BelreRixServer.PumpUntil(() => (bool)form.Invoke(new Func<bool>(() => form.Controls.Find("btnMigrate", true)[0].Enabled)), 120000));
            Thread.Sleep(400);
            return form;
        }

        static void Close(Form form)
        {
            form.Invoke(new Action(form.Close));
        }

        [Fact]
        public void MigrationPreparesTheFirebirdSideAndStopsAtTheUnreachableTarget()
        {
            SeedSource();
            // A row from before: the migration makes its id map anew, empty, with its procedures.
            Sql("INSERT INTO MIGRATIONTABLE (FB_CUID) VALUES (9001)");
            frmMigrate form = RunWindow("btnMigrate");
            try
            {
                Assert.Equal("Unable to connect to the SQL Server database.", Status(form));
                Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM MIGRATIONTABLE")));
                Assert.Equal(4, Convert.ToInt32(Sql("SELECT COUNT(*) FROM RDB$PROCEDURES WHERE RDB$PROCEDURE_NAME IN ('SET_PROFILE_OBJECT_MIGRATION', 'SET_PROFILE_DETAILS_MIGRATION', 'SET_ALERT_DETAILS_MIGRATION', 'SET_ALERT_OBJECT_MIGRATION')")));
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void StopEndsTheMigrationBeforeTheNextStep()
        {
            SeedSource();
            frmMigrate form = RunWindow("btnMigrate", "btnStop");
            try
            {
                Assert.Equal("Migration stopped.", Status(form));
            }
            finally
            {
                Close(form);
            }
        }
    }
}
