using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;
using Extensibility;
using Microsoft.VisualStudio.CommandBars;
using VisualStudio;
using Xunit;

namespace SsrsAddIn.Tests
{
    /// <summary>The add-in loaded once, as Visual Studio loads it, by the host stand-in.</summary>
    public class LoadedAddIn
    {
        public Host Host { get; private set; }

        public string Project { get; private set; }

        public LoadedAddIn()
        {
            // The two configurations give the dialog distinct values to switch between, which the
            // Exec fact checks one after the other.
            Project = Fixtures.ReportProject(
                new[] { "Debug", "http://localhost:1/ReportServer", "Reports" },
                new[] { "Release", "http://localhost:2/ReportServer", "Production" });
            // The registration file must sit beside the test assembly, since it is looked up in
            // the base directory.
            Host = new Host(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SsrsAddIn.AddIn"), Project);
            // A command of the same name left over from an earlier session.
            Host.Dte.Commands.Items.Add(new VisualStudio.Command(Host.Dte.Commands, ConnectTests.CommandName, "Publish Report"));
            // A failure shows a message box, which Drive closes; the add-in then throws.
            Fixtures.Drive(Host.Connect);
        }
    }

    public class ConnectTests : IClassFixture<LoadedAddIn>
    {
        /// <summary>
        /// The host names a command ProgID + "." + name, so this is the full name that QueryStatus
        /// and Exec must be given.
        /// </summary>
        internal const string CommandName = "SsrsAddIn.Connect.DeployReport";

        private Host _host;

        private string _project;

        private string _report;

        public ConnectTests(LoadedAddIn addIn)
        {
            _host = addIn.Host;
            _project = addIn.Project;
            // Sales.rdl is the report that ReportProject writes beside the project file.
            _report = Path.Combine(Path.GetDirectoryName(addIn.Project), "Sales.rdl");
        }

        [Fact]
        public void LoadPutsAButtonFirstInThreeBarsAndUnloadRemovesIt()
        {
            Bars bars = _host.Dte.CommandBars;
            VisualStudio.CommandBar[] withButton = { ((Popup)bars["MenuBar"].Controls["Build"]).CommandBar, bars["Item"], bars["Easy MDI Document Window"] };
            // Single holds only if connecting removed the planted command of the same name, since
            // AddNamedCommand2 refuses a name already present.
            VisualStudio.Command command = _host.Dte.Commands.Items.Single();

            foreach (VisualStudio.CommandBar bar in withButton)
            {
                // Index 0 means the button must come before every control the bar already had,
                // such as Build Solution under the Build menu.
                VisualStudio.Button button = Assert.IsType<VisualStudio.Button>(bar.Controls.Items[0]);
                Assert.Same(command, button.Command);
                Assert.Equal("Publish Report", button.Caption);
                Assert.Equal(MsoButtonStyle.msoButtonIconAndCaption, button.Style);
                Assert.True(button.HasFace);
            }

            _host.Disconnect(ext_DisconnectMode.ext_dm_UISetupComplete);
            Assert.All(withButton, bar => Assert.IsType<VisualStudio.Button>(bar.Controls.Items[0]));

            _host.Disconnect(ext_DisconnectMode.ext_dm_HostShutdown);
            Assert.Empty(_host.Dte.Commands.Items);
            Assert.All(withButton, bar => Assert.DoesNotContain(bar.Controls.Items, c => c is VisualStudio.Button));
        }

        [Fact]
        public void TheCommandShowsOnlyForOneSelectedRdlFile()
        {
            VisualStudio.SolutionExplorer explorer = _host.Dte.ToolWindows.SolutionExplorer;
            // A shown command is supported and enabled; a hidden one adds Invisible to the same
            // two flags, so it stays supported.
            vsCommandStatus shown = vsCommandStatus.vsCommandStatusSupported | vsCommandStatus.vsCommandStatusEnabled;
            vsCommandStatus hidden = shown | vsCommandStatus.vsCommandStatusInvisible;

            explorer.Select(_report);
            Assert.Equal(shown, _host.QueryStatus(CommandName));
            // The extension's case must not matter, so Sales.RDL counts as a report file too.
            explorer.Select(Path.ChangeExtension(_report, ".RDL"));
            Assert.Equal(shown, _host.QueryStatus(CommandName));
            // Two reports selected at once, and then the project alone, must each hide the
            // command.
            explorer.Select(_report, Path.Combine(Path.GetDirectoryName(_report), "Other.rdl"));
            Assert.Equal(hidden, _host.QueryStatus(CommandName));
            explorer.Select(_project);
            Assert.Equal(hidden, _host.QueryStatus(CommandName));
        }

        [Fact]
        public void ExecOpensTheDialogOnTheFirstTargetAndAnotherTargetFillsItsOwn()
        {
            List<string[]> shown = new List<string[]>();
            int height = 0;
            bool handled = false;
            // The selection is set here so that this fact does not depend on what another fact
            // left selected.
            _host.Dte.ToolWindows.SolutionExplorer.Select(_report);

            // The single step gets the dialog that Exec opens; closing it with the Close button
            // lets Exec return, and only then is handled set.
            Fixtures.Drive(() => handled = _host.Exec(CommandName), dialog =>
            {
                shown.Add(Fields(dialog));
                ((ComboBox)dialog.Controls["uxTargetComboBox"]).SelectedIndex = 1;
                shown.Add(Fields(dialog));
                // The width grows by 100 and the height is asked to be 400, but the assertion
                // below expects 282, so the dialog must not take that height.
                dialog.Size = new Size(dialog.Width + 100, 400);
                height = dialog.Height;
                Fixtures.Click(dialog, "uxCloseButton");
            });

            Assert.True(handled);
            string folder = Path.GetDirectoryName(_report);
            Assert.Equal(new[] { "Sales.rdl", folder, "Debug", "http://localhost:1/ReportServer", "Reports", "http://localhost:1/ReportServer?/Reports/Sales" }, shown[0]);
            Assert.Equal(new[] { "Sales.rdl", folder, "Release", "http://localhost:2/ReportServer", "Production", "http://localhost:2/ReportServer?/Production/Sales" }, shown[1]);
            Assert.Equal(282, height);
        }

        static string[] Fields(Form dialog)
        {
            string[] names = { "uxReportFileTextBox", "uxLocalFolderTextBox", "uxTargetComboBox", "uxTargetUrlTextBox", "uxTargetFolderTextBox" };
            // This gives the five field texts in dialog order, then the URL held by the link
            // label's first link.
            return names.Select(name => dialog.Controls[name].Text).Concat(new[] { Fixtures.ReportUrl(dialog) }).ToArray();
        }
    }
}
