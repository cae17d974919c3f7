using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    /// <summary>
    /// DBCompression compresses the CWNPFB.CWD beside it; the tests install it in a folder of
    /// their own, so the shared database in build/ stays untouched.
    /// </summary>
    public class DBCompressionTests
    {
        const string ServerKey = @"SOFTWARE\Wow6432Node\BelreRix\miraLix";
        const string FirebirdKey = @"SYSTEM\CurrentControlSet\Services\FirebirdServerDefaultInstance";
        static readonly string Dir = Path.Combine(Path.GetTempPath(), "dbcompression");
        static readonly string DBFile = Path.Combine(Dir, "CWNPFB.CWD");

        static string Run(string file, string args)
        {
            var psi = new ProcessStartInfo(file, args)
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

        static string Isql(string sql)
        {
            string script = Path.GetTempFileName();
            File.WriteAllText(script, sql);
            return Run("isql-fb", "-q -user SYSDBA -password DB_PASSWORD_PLACEHOLDER -i " + script);
        }

        /// <summary>
        /// Installs DBCompression with the given database (or none) in its own folder, runs it
        /// and returns its log.
        /// </summary>
        static string InstallAndRun(string database)
        {
            if (Directory.Exists(Dir))
            {
                Directory.Delete(Dir, true);
            }
            Directory.CreateDirectory(Path.Combine(Dir, "Firebird", "bin"));
            foreach (string f in new[] { "DBCompression.exe", "EvnoLor.dll" })
            {
                File.Copy(Path.Combine(Programs.BuildDir, f), Path.Combine(Dir, f));
            }
            if (database != null)
            {
                File.Copy(database, DBFile);
            }
            Run("ln", "-s /usr/bin/gbak " + Path.Combine(Dir, "Firebird", "bin", "gbak.exe"));
            RegistryKey fb = Registry.LocalMachine.CreateSubKey(FirebirdKey);
            object instance = fb.GetValue("DefaultInstance");
            fb.SetValue("DefaultInstance", (Dir + "/Firebird/bin/firebird.exe").Replace('/', '\\'));
            fb.Flush();
            // A 64-bit process reads the server's settings under Wow6432Node.
            bool created = Registry.LocalMachine.OpenSubKey(ServerKey) == null;
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(ServerKey))
            {
                k.SetValue("DBType", "0");
            }
            try
            {
                Run("mono", Path.Combine(Dir, "DBCompression.exe"));
                return File.ReadAllText(Path.Combine(Dir, "Logs", "CWS.log"));
            }
            finally
            {
                if (instance == null) fb.DeleteValue("DefaultInstance", false); else fb.SetValue("DefaultInstance", instance);
                fb.Close();
                if (created)
                {
                    Registry.LocalMachine.DeleteSubKeyTree(ServerKey, false);
                }
            }
        }

        [Fact]
        public void CompressesTheFirebirdDatabaseByBackupAndRestore()
        {
            string db = Path.Combine(Path.GetTempPath(), "dbcompression.fdb");
            File.Delete(db);
            Isql("CREATE DATABASE '" + db + "';\nCREATE TABLE T (ID INTEGER, S VARCHAR(2000));\nCOMMIT;\n" +
                 "SET TERM ^;\nEXECUTE BLOCK AS DECLARE I INTEGER = 0; BEGIN WHILE (I < 20000) DO BEGIN INSERT INTO T VALUES (:I, LPAD('', 1000, UUID_TO_CHAR(GEN_UUID()))); I = I + 1; END END^\nSET TERM ;^\n" +
                 "COMMIT;\nDELETE FROM T WHERE ID > 0;\nCOMMIT;\n");
            long before = new FileInfo(db).Length;
            try
            {
                string log = InstallAndRun(db);
                Assert.Contains("Database compressed.", log);
                Assert.False(File.Exists(Path.Combine(Dir, "CWNPFB.bak")));
                Assert.True(new FileInfo(DBFile).Length < before / 4);
                Assert.Contains("1", Isql("CONNECT '" + DBFile + "';\nSELECT COUNT(*) FROM T;\n"));
            }
            finally
            {
                File.Delete(db);
            }
        }

        [Fact]
        public void LogsAndStopsWhenTheDatabaseFileIsMissing()
        {
            string log = InstallAndRun(null);
            Assert.Contains("The database file does not exists", log);
            Assert.DoesNotContain("Taking backup", log);
        }
    }
}
