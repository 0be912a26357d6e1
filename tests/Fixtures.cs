using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using SsrsAddIn.UI;
using Xunit;

// The dialogs share one WinForms thread state and the add-in keeps its host in static members.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SsrsAddIn.Tests
{
    static class Fixtures
    {
        /// <summary>
        /// Writes a report project with the configurations given as (name, server URL, folder),
        /// where null leaves that option out, and the report Sales.rdl beside it.
        /// </summary>
        internal static string ReportProject(params string[][] configurations)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            XElement project = new XElement("Project", new XElement("Configurations",
                configurations.Select(c => new XElement("Configuration", new XElement("Name", c[0]), new XElement("Options",
                    c[1] == null ? null : new XElement("TargetServerURL", c[1]),
                    c[2] == null ? null : new XElement("TargetFolder", c[2]))))));
            project.Save(Path.Combine(folder, "Reports.rptproj"));
            File.WriteAllText(Path.Combine(folder, "Sales.rdl"), "<Report><Body /></Report>");
            return Path.Combine(folder, "Reports.rptproj");
        }

        /// <summary>
        /// Makes the call, which opens modal windows, and plays the user: at each tick of a timer
        /// the next step gets the topmost window; with no step left, the window is closed. A step
        /// runs after the tick returns, so that a window it opens gets ticks too.
        /// </summary>
        internal static void Drive(Action call, params Action<Form>[] steps)
        {
            Queue<Action<Form>> next = new Queue<Action<Form>>(steps);
            List<Form> seen = new List<Form>();
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                if (top == null)
                    return;
                seen.Add(top);
                top.BeginInvoke(next.Count > 0 ? next.Dequeue() : f => f.Close(), top);
            };
            timer.Start();
            try
            {
                call();
            }
            finally
            {
                timer.Dispose();
                // Under Mono a closed message box stays owned by the dialog until it is disposed.
                foreach (Form box in seen.Where(f => !(f is ReportPublisherForm)))
                    box.Dispose();
            }
        }

        internal static void Click(Form form, string button)
        {
            ((Button)form.Controls[button]).PerformClick();
        }

        /// <summary>The text of a message box, as Mono's message box form keeps it.</summary>
        internal static string MessageText(Form box)
        {
            return (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
        }

        internal static string ReportUrl(Form dialog)
        {
            return (string)((LinkLabel)dialog.Controls["uxLinkLabel"]).Links[0].LinkData;
        }

        internal static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
