/*
 * Builds a new SQLite database per test by piping the schema script access_db.sql into the sqlite3
 * tool, then points DataDirectory at its folder. It also mimics CRM.exe's base directory and
 * culture. The assembly attribute runs tests one at a time, since DataDirectory, the thread
 * culture and Ui.Messages are shared by the whole process.
 */
using System;
using System.Diagnostics;
using System.IO;
using Dalreria.Data;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CRM.Tests
{
    /// <summary>
    /// A fresh database made from CRM/data/access_db.sql in a temp folder, as DataDirectory.
    /// </summary>
    public class TestDb : IDisposable
    {
        public readonly string Folder;

        public TestDb()
        {
            // A GUID folder name keeps each instance's database apart from every other.
            Folder = Path.Combine(Path.GetTempPath(), "crm-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            string sql = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "access_db.sql");
            ProcessStartInfo psi = new ProcessStartInfo("sqlite3", "\"" + Path.Combine(Folder, "access_db.config") + "\"");
            psi.UseShellExecute = false;
            psi.RedirectStandardInput = true;
            psi.RedirectStandardOutput = true;
            using (Process p = Process.Start(psi))
            {
                p.StandardInput.Write(File.ReadAllText(sql));
                p.StandardInput.Close();
                // Standard output is drained before WaitForExit, so a full pipe cannot stall
                // sqlite3.
                p.StandardOutput.ReadToEnd();
                p.WaitForExit();
            }
            AppDomain.CurrentDomain.SetData("DataDirectory", Folder);
            // as in CRM.exe's domain, the base directory ends with a separator (the test host's does not)
            AppDomainSetup setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(AppDomain.CurrentDomain);
            if (!setup.ApplicationBase.EndsWith("/"))
                setup.ApplicationBase += "/";
            // as Program.Main does
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("zh-CN");
        }

        public IDataProvider Dp
        {
            get { return DatabaseProvider.GetInstance(); }
        }

        public void Dispose()
        {
            // Delete failures, such as a file still held open, are ignored, so disposing never
            // throws.
            try { Directory.Delete(Folder, true); } catch { }
        }
    }
}
