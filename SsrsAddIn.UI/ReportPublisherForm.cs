/*
 * Publishes one RDL file to a report-server target chosen from a dictionary of named
 * configurations. DeployReport checks the file extension and hands the file to one shared form,
 * whose Deploy fills the file fields and target list, then shows the dialog modally. Choosing a
 * target copies its folder and server URL into read-only boxes and builds a browser link through
 * Engine.GetReportUrl. Publish passes the combined local path, URL and folder to Engine.Deploy.
 * The form's text boxes hold the state between these steps, and any publishing error goes to
 * ExceptionHandler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using SsrsAddIn.Model;
using System.Diagnostics;
using SsrsAddIn.UI.Properties;

static class ExceptionHandler
{
    public static void Handle(Exception ex)
    {
        string messageBoxText = "Error occured in ";

        // Frame 1 is the method that called Handle, such as uxPublishButton_Click, so the message
        // names where the error was caught rather than Handle itself.
        System.Reflection.MethodBase mb = new StackFrame(1).GetMethod();
        messageBoxText += "\n";
        messageBoxText = messageBoxText + mb.DeclaringType.FullName + "." + mb.Name;
        messageBoxText += "\n\n";
        messageBoxText += ex.Message;
        messageBoxText += "\n\n";
        messageBoxText += ex.StackTrace;

        MessageBox.Show(messageBoxText, Application.ProductName, MessageBoxButtons.OK);
    }
}

namespace SsrsAddIn.UI
{
    public partial class ReportPublisherForm : Form
    {
        /// <summary>
        /// A single form instance is reused for every DeployReport call; Deploy resets _result and
        /// the target fields for each dialog.
        /// </summary>
        static ReportPublisherForm _default = new ReportPublisherForm();

        public ReportPublisherForm()
        {
            // Designer outputs
            InitializeComponent();

            uxLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(uxLinkLabel_LinkClicked);
        }

        void uxLinkLabel_LinkClicked(object sender, 
            LinkLabelLinkClickedEventArgs e) 
        {
            // Opens the report URL stored in the clicked link.
            string url = e.Link.LinkData.ToString();
            System.Diagnostics.Process.Start(url);
        }

        #region Fixed window height
        // Note: keep window height at 282.
        private void ReportPublisherForm_Resize(object sender, EventArgs e)
        {
            // All three resize handlers force the same height, so dragging the border changes only
            // the width.
            this.Height = 282;
        }
        private void ReportPublisherForm_ResizeBegin(object sender, EventArgs e)
        {
            this.Height = 282;
        }
        private void ReportPublisherForm_ResizeEnd(object sender, EventArgs e)
        {
            this.Height = 282;
        }
        #endregion

        private void uxPublishButton_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // The bool stored here is what Deploy returns after the dialog closes. If this
                // call throws, _result keeps its earlier value, so a success earlier in the same
                // dialog still counts.
                _result = Engine.Deploy(LocalReportFileFullName, WebServiceUrl, TargetFolder);
                MessageBox.Show("Report successfully deployed", Text, MessageBoxButtons.OK);
            }
            catch (Exception exc)
            {
                ExceptionHandler.Handle(exc);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private string LocalReportFileFullName 
        {
            // Rebuilds the path that the setter split. For example, "C:\r\a.rdl" is stored as
            // folder "C:\r" and name "a.rdl", then combined back to "C:\r\a.rdl".
            get { return Path.Combine(LocalFolder, LocalReportFileName); }
            set 
            {
                LocalReportFileName = Path.GetFileName(value);
                LocalFolder = Path.GetDirectoryName(value);
            }
        }

        private string LocalReportFileName 
        {
            get { return uxReportFileTextBox.Text; }
            set { uxReportFileTextBox.Text = value; }
        }

        private string LocalFolder
        {
            get { return uxLocalFolderTextBox.Text; }
            set { uxLocalFolderTextBox.Text = value; }
        }

        private string WebServiceUrl
        {
            get { return uxTargetUrlTextBox.Text; }
            set { uxTargetUrlTextBox.Text = value; }
        }
        private string TargetFolder
        {
            get { return uxTargetFolderTextBox.Text; }
            set { uxTargetFolderTextBox.Text = value; }
        }

        private string ReportUrl
        {
            set
            {
                uxLinkLabel.Text = "Click here to open the report in a browser window.";
                uxLinkLabel.Links.Clear();
                // Characters 6 to 9 of the text, the word "here", become the clickable part. The
                // URL is stored as LinkData, which uxLinkLabel_LinkClicked reads.
                uxLinkLabel.Links.Add(6, 4, value);
            }
        }

        private void uxTargetComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            string selectedTarget = uxTargetComboBox.SelectedItem.ToString();

            // Only keys present in _configs update the fields, so an item without a configuration
            // leaves the previous values shown.
            if (_configs.ContainsKey(selectedTarget))
            {
                ReportProjectConfig config = _configs[selectedTarget];
                TargetFolder = config.TargetFolder;
                WebServiceUrl = config.TargetServerURL;
                // The link is built from LocalReportFileFullName, so the file fields must be set
                // before a target is selected, as Deploy does.
                ReportUrl = Engine.GetReportUrl(LocalReportFileFullName, WebServiceUrl, TargetFolder);
            }

        }

        #region Deployment

        Dictionary<string, ReportProjectConfig> _configs;
        bool _result = false;
        public static bool DeployReport(string reportFile, Dictionary<string, ReportProjectConfig> configs)
        {
            string extension = Path.GetExtension(reportFile);

            // The test ignores case, so ".rdl" and ".RDL" pass but ".rdlc" does not. A rejected
            // file returns false without showing the form.
            if (!extension.ToUpper().EndsWith("RDL"))
            {
                MessageBox.Show("This command works only on RDL files", "Report Publisher", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            else
                return _default.Deploy(reportFile, configs);
        }

        internal bool Deploy(string reportFile, Dictionary<string, ReportProjectConfig> configs)
        {
            // The SelectedIndexChanged handler reads _configs, so it must be assigned before the
            // combo box index is set.
            _configs = configs;
            LocalReportFileFullName = reportFile;
            uxTargetComboBox.Items.Clear();

            foreach (string config in configs.Keys)
                uxTargetComboBox.Items.Add(config);

            // Setting the index raises SelectedIndexChanged, which fills the URL, folder and link
            // before the dialog opens. With no targets, they stay empty.
            TargetFolder = WebServiceUrl = uxLinkLabel.Text = string.Empty;
            uxLinkLabel.Links.Clear();
            if (configs.Count > 0)
                uxTargetComboBox.SelectedIndex = 0;

            // Reset before showing the dialog, so closing without a successful publish returns
            // false.
            _result = false;
            // This call blocks until the dialog closes; the Close button's Cancel result or Escape
            // closes it.
            ShowDialog();

            return _result;
        }
        #endregion
    }
}
