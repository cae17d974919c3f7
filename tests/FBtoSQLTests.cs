using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using FBtoSQL;
using FirebirdSql.Data.FirebirdClient;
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
        const string Firebird = "User=SYSDBA;Password=DB_PASSWORD_PLACEHOLDER;Database=CWNPFB;DataSource=localhost;Port=3050;Pooling=false";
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
            using (var con = new FbConnection(Firebird))
            using (var cmd = new FbCommand(sql, con))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                }
                con.Open();
                return cmd.ExecuteScalar();
            }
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

        static void WaitFor(Func<bool> condition)
        {
            var sw = Stopwatch.StartNew();
            while (!condition() && sw.ElapsedMilliseconds < 120000)
            {
                Thread.Sleep(100);
            }
            Assert.True(condition());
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
            WaitFor(() => (bool)form.Invoke(new Func<bool>(() => form.Controls.Find("btnMigrate", true)[0].Enabled)));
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
            frmMigrate form = RunWindow("btnMigrate");
            try
            {
                Assert.Equal("Unable to connect to the SQL Server database.", Status(form));
                Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM RDB$RELATIONS WHERE RDB$RELATION_NAME = 'MIGRATIONTABLE'")));
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void TheGroupTablesAreMigratedAfterTheGroups()
        {
            Action[] steps = null;
            braleMexTests.uiWork.Add(() => { using (var form = new frmMigrate()) steps = form.MigrationSteps(); });
            WaitFor(() => steps != null);
            string[] names = Array.ConvertAll(steps, s => s.Method.DeclaringType.Name + "." + s.Method.Name);
            int i = Array.IndexOf(names, "clsGroupTable.InsertGroupTables");
            Assert.True(i > 0);
            Assert.Equal("clsGroupTable.UpdateTriggerTables", names[i - 1]);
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
