using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    public class DBCompressionTests
    {
        const string ServerKey = @"SOFTWARE\Wow6432Node\BelreRix\miraLix";
        static readonly string DBFile = Path.Combine(Programs.BuildDir, "CWNPFB.CWD");

        static string Isql(string sql)
        {
            string script = Path.GetTempFileName();
            File.WriteAllText(script, sql);
            var psi = new ProcessStartInfo("isql-fb", "-q -user SYSDBA -password DB_PASSWORD_PLACEHOLDER -i " + script)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (var p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        static string RunAndReadLog()
        {
            string log = Path.Combine(Programs.BuildDir, "Logs", "CWS.log");
            long start = File.Exists(log) ? new FileInfo(log).Length : 0;
            Programs.Run("DBCompression.exe", "");
            using (var s = new FileStream(log, FileMode.Open, FileAccess.Read))
            {
                s.Seek(start, SeekOrigin.Begin);
                return new StreamReader(s).ReadToEnd();
            }
        }

        [Fact]
        public void CompressesTheFirebirdDatabaseByBackupAndRestore()
        {
            File.Delete(DBFile);
            Isql("CREATE DATABASE '" + DBFile + "';\nCREATE TABLE T (ID INTEGER, S VARCHAR(2000));\nCOMMIT;\n" +
                 "SET TERM ^;\nEXECUTE BLOCK AS DECLARE I INTEGER = 0; BEGIN WHILE (I < 20000) DO BEGIN INSERT INTO T VALUES (:I, LPAD('', 1000, UUID_TO_CHAR(GEN_UUID()))); I = I + 1; END END^\nSET TERM ;^\n" +
                 "COMMIT;\nDELETE FROM T WHERE ID > 0;\nCOMMIT;\nSELECT COUNT(*) FROM T;\nCOMMIT;\n");
            long before = new FileInfo(DBFile).Length;
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Firebird Project\Firebird Server\Instances"))
            {
                k.SetValue("DefaultInstance", "/usr");
            }
            // A 64-bit process reads the server's settings under Wow6432Node.
            bool created = Registry.LocalMachine.OpenSubKey(ServerKey) == null;
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(ServerKey))
            {
                k.SetValue("DBType", "0");
            }
            try
            {
                string log = RunAndReadLog();
                Assert.Contains("Database compressed.", log);
                Assert.False(File.Exists(Path.Combine(Programs.BuildDir, "CWNPFB.bak")));
                Assert.True(new FileInfo(DBFile).Length < before / 4);
                Assert.Contains("1", Isql("CONNECT '" + DBFile + "';\nSELECT COUNT(*) FROM T;\n"));
            }
            finally
            {
                File.Delete(DBFile);
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Firebird Project", false);
                if (created)
                {
                    Registry.LocalMachine.DeleteSubKeyTree(ServerKey, false);
                }
            }
        }

        [Fact]
        public void LogsAndStopsWhenTheDatabaseFileIsMissing()
        {
            File.Delete(DBFile);
            string log = RunAndReadLog();
            Assert.Contains("The database file does not exists", log);
            Assert.DoesNotContain("Taking backup", log);
        }
    }
}
