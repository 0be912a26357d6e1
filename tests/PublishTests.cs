/*
 * Tests that publishing a report through the Publish Report dialog stores it on a report server
 * running locally, and that bad targets or non-RDL files are turned away. xUnit builds a new
 * instance for each test and disposes it afterwards, so each test gets its own temporary catalog
 * folder and its own server on a free port. Fixtures.Drive takes the call that opens the dialog,
 * then one handler per window, listed in the order the test expects them: the dialog, the message
 * box, then the dialog again to close it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using SsrsAddIn.Model;
using SsrsAddIn.UI;
using Xunit;

namespace SsrsAddIn.Tests
{
    /// <summary>The Publish Report dialog against the report server stand-in.</summary>
    public class PublishTests : IDisposable
    {
        /// <summary>
        /// The server keeps its catalog in this folder, which starts with only a "Reports"
        /// subfolder.
        /// </summary>
        private string _catalog = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        private int _port = Fixtures.FreePort();

        private ReportServer.Server _server;

        /// <summary>
        /// The report under test is Sales.rdl, which sits beside the fixture report project.
        /// </summary>
        private string _report = Path.Combine(Path.GetDirectoryName(Fixtures.ReportProject()), "Sales.rdl");

        public PublishTests()
        {
            // "Reports" exists here and "Missing" does not, which the failure test relies on.
            Directory.CreateDirectory(Path.Combine(_catalog, "Reports"));
            _server = new ReportServer.Server(_port, _catalog);
            _server.Start();
        }

        public void Dispose()
        {
            _server.Stop();
        }

        /// <summary>
        /// Builds a single "Debug" configuration, keyed by its name, that points at this test's
        /// server and the given folder.
        /// </summary>
        Dictionary<string, ReportProjectConfig> Target(string folder)
        {
            ReportProjectConfig config = new ReportProjectConfig { Name = "Debug", TargetServerURL = "http://localhost:" + _port + "/ReportServer", TargetFolder = folder };
            return new Dictionary<string, ReportProjectConfig> { { config.Name, config } };
        }

        [Fact]
        public void PublishStoresTheReportAndItsLinkShowsIt()
        {
            string url = null;
            string message = null;
            bool result = false;

            // The link is read from the dialog before Publish is clicked, and the test downloads
            // it afterwards.
            Fixtures.Drive(() => result = ReportPublisherForm.DeployReport(_report, Target("Reports")),
                dialog => { url = Fixtures.ReportUrl(dialog); Fixtures.Click(dialog, "uxPublishButton"); },
                box => { message = Fixtures.MessageText(box); box.Close(); },
                dialog => Fixtures.Click(dialog, "uxCloseButton"));

            Assert.Equal("Report successfully deployed", message);
            Assert.True(result);
            // The server files the report under the target folder by its name without the ".rdl"
            // extension, with identical bytes.
            Assert.Equal(File.ReadAllBytes(_report), File.ReadAllBytes(Path.Combine(_catalog, "Reports", "Sales")));
            Assert.Equal(File.ReadAllText(_report), new WebClient().DownloadString(url));

            // The next dialog, for a project with no targets, keeps no server of the last one.
            string[] target = null;
            // With an empty configuration dictionary, the dialog opens with blank target fields,
            // so publishing fails and DeployReport returns false.
            Fixtures.Drive(() => result = ReportPublisherForm.DeployReport(_report, new Dictionary<string, ReportProjectConfig>()),
                dialog => { target = new[] { dialog.Controls["uxTargetUrlTextBox"].Text, dialog.Controls["uxTargetFolderTextBox"].Text }; Fixtures.Click(dialog, "uxPublishButton"); },
                box => { message = Fixtures.MessageText(box); box.Close(); },
                dialog => Fixtures.Click(dialog, "uxCloseButton"));

            Assert.Equal(new[] { "", "" }, target);
            Assert.NotEqual("Report successfully deployed", message);
            Assert.False(result);
        }

        [Fact]
        public void PublishToAFolderTheServerLacksStoresNothingAndShowsTheError()
        {
            string message = null;
            bool stillOpen = false;

            Fixtures.Drive(() => ReportPublisherForm.DeployReport(_report, Target("Missing")),
                dialog => Fixtures.Click(dialog, "uxPublishButton"),
                box => { message = Fixtures.MessageText(box); box.Close(); },
                dialog => { stillOpen = dialog is ReportPublisherForm; Fixtures.Click(dialog, "uxCloseButton"); });

            // The message carries the Publish click handler's name as well as the server's error
            // text.
            Assert.Contains("SsrsAddIn.UI.ReportPublisherForm.uxPublishButton_Click", message);
            Assert.Contains("The item '/Missing' cannot be found.", message);
            Assert.True(stillOpen);
            // The catalog still holds only the "Reports" folder, so nothing was stored.
            Assert.Equal(new[] { Path.Combine(_catalog, "Reports") }, Directory.GetFileSystemEntries(_catalog, "*", SearchOption.AllDirectories));
        }

        [Fact]
        public void OnlyRdlFilesAreTaken()
        {
            string message = null;
            // Starts as true so that the later assertion proves DeployReport set it to false.
            bool result = true;

            // Only a message box is handled here, so a non-RDL path is rejected before any dialog
            // appears.
            Fixtures.Drive(() => result = ReportPublisherForm.DeployReport(Path.ChangeExtension(_report, ".txt"), Target("Reports")),
                box => { message = Fixtures.MessageText(box); box.Close(); });

            Assert.Equal("This command works only on RDL files", message);
            Assert.False(result);
        }
    }
}
