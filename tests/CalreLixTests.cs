using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BelreRix;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The console's side of the plug-in contract, recording what the BrowseReporter plug-in
    /// hands it.
    /// </summary>
    class RecordingConsole : InterfaceApplication
    {
        public FlowLayoutPanel Panel;
        public ToolStrip Strip;
        public string Tag;
        public readonly List<string> Logs = new List<string>();
        public readonly List<string> Messages = new List<string>();

        public void AddCommandsInfo(FlowLayoutPanel flpCommands, ToolStrip tsCommands, string strTag)
        {
            Panel = flpCommands;
            Strip = tsCommands;
            Tag = strTag;
        }

        public void SendToConsole(string strMessage)
        {
            Messages.Add(strMessage);
        }

        public void SendLogToConsole(string strLog, int intLogType, bool bLogTime)
        {
            Logs.Add(strLog);
        }

        public void SendMessage(string strMessage)
        {
            Messages.Add(strMessage);
        }
    }

    /// <summary>
    /// The BrowseReporter plug-in (Addins\VelleRia.dll) as the console loads it: the registration
    /// check the console makes before loading it is passed over here (an unregistered install
    /// runs here), so each test begins behind it, with the plug-in created as the console does.
    /// </summary>
    public class CalreLixTests
    {
        /// <summary>
        /// Loads the plug-in the way CWPluginManager does (Assembly.LoadFile of
        /// Addins\VelleRia.dll, CalreLix.BRAddin cast to the new contract), initialises it and
        /// selects the PC group 1 in the console tree.
        /// </summary>
        static InterfaceAddinNew LoadAddin(RecordingConsole console)
        {
            Assembly asm = Assembly.LoadFile(Path.Combine(Programs.BuildDir, "Addins", "VelleRia.dll"));
            InterfaceAddinNew addin = (InterfaceAddinNew)Activator.CreateInstance(asm.GetType("CalreLix.BRAddin"));
            InterfaceApplication app = console;
            addin.InitializeAddin(ref app, 1, true);
            addin.LocalCultureInfo(new CultureInfo("en-US"));
            addin.FromConsole(0, 1, 1, 0, "Everyone", 0, "", new TreeView(), new TreeView(), 0, 0, "", "", "", "");
            return addin;
        }

        /// <summary>
        /// Clicks a menu entry and returns the form it opened; the form is disposed once it is
        /// shown (the upload window refuses a plain Close while uploads are outstanding).
        /// </summary>
        static Form OpenFromMenu(ToolStripItem item)
        {
            Form opened = null;
            Timer timer = new Timer();
            timer.Interval = 500;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.Modal)
                    {
                        opened = opened ?? f;
                        f.Dispose();
                    }
                }
            };
            timer.Start();
            try
            {
                item.PerformClick();
            }
            finally
            {
                timer.Dispose();
            }
            return opened;
        }

        [Fact]
        public void ConsoleLoadsThePluginAndItsMenuOpensEachScreen()
        {
            RecordingConsole console = new RecordingConsole();
            LoadAddin(console);

            Assert.Equal("2", console.Tag);
            MenuStrip menu = console.Panel.Controls.OfType<MenuStrip>().Single();
            var screens = new Dictionary<string, string>
            {
                { "mnuReportOptions", "frmReportOptions" },
                { "mnuTrackingScheduler", "frmURLScheduler" },
                { "mnuUploadStatus", "frmUploadStatus" },
                { "mnuEmailConfiguration", "frmEmailConfiguration" },
                { "mnuCopySettings", "frmCopySettings" },
                { "mnuSelectCategory", "frmSelectCategory" },
                { "mnuSetGrade", "frmsetGrade" },
            };
            foreach (var screen in screens)
            {
                Form form = OpenFromMenu(menu.Items[screen.Key]);
                Assert.True(form != null, screen.Key + " opened nothing: " + string.Join(" | ", console.Logs));
                Assert.Equal(screen.Value, form.GetType().Name);
            }
            // The toolstrip offers the same screens.
            Assert.Equal(screens.Count, console.Strip.Items.Count);
        }
    }
}
