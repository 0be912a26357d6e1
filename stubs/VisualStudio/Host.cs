// The stand-in for the Visual Studio host, not the real one. It reads an add-in's .AddIn file,
// loads the assembly that the file names, creates the class it names and plays the host around
// it: OnConnection, the command bars' buttons, QueryStatus and Exec of the add-in's commands for
// the files selected in Solution Explorer, OnDisconnection, the bars again.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using EnvDTE;
using Extensibility;

namespace VisualStudio
{
    public class Host
    {
        public Dte Dte { get; private set; }

        public AddIn AddIn { get; private set; }

        private object _addInObject;

        private HashSet<Form> _windows = new HashSet<Form>();

        /// <summary>Loads the add-in that the .AddIn file registers, for the report project given.</summary>
        public Host(string addInFile, string projectFile)
        {
            XmlDocument registration = new XmlDocument();
            registration.Load(addInFile);
            XmlNamespaceManager ns = new XmlNamespaceManager(registration.NameTable);
            ns.AddNamespace("a", "http://schemas.microsoft.com/AutomationExtensibility");
            string assembly = registration.SelectSingleNode("/a:Extensibility/a:Addin/a:Assembly", ns).InnerText;
            string className = registration.SelectSingleNode("/a:Extensibility/a:Addin/a:FullClassName", ns).InnerText;

            string assemblyPath = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(addInFile)), assembly);
            _addInObject = Assembly.LoadFrom(assemblyPath).CreateInstance(className);
            AddIn = new AddIn
            {
                ProgID = className,
                Name = registration.SelectSingleNode("/a:Extensibility/a:Addin/a:FriendlyName", ns).InnerText
            };
            Dte = new Dte(projectFile);
            Application.Idle += (sender, e) => _windows.UnionWith(Application.OpenForms.Cast<Form>());
        }

        /// <summary>
        /// Disposes the windows that the add-in opened, as the host does when it ends. Under Mono a
        /// closed message box stays owned by its dialog until disposed, and finalized at exit it fails.
        /// </summary>
        public void CloseWindows()
        {
            foreach (Form window in _windows)
                window.Dispose();
        }

        public void Connect()
        {
            Array custom = new object[0];
            ((IDTExtensibility2)_addInObject).OnConnection(Proxies.Wrap(Dte), ext_ConnectMode.ext_cm_AfterStartup, Proxies.Wrap(AddIn), ref custom);
        }

        public void Disconnect(ext_DisconnectMode mode)
        {
            Array custom = new object[0];
            ((IDTExtensibility2)_addInObject).OnDisconnection(mode, ref custom);
        }

        public vsCommandStatus QueryStatus(string commandName)
        {
            vsCommandStatus status = 0;
            object commandText = null;
            ((IDTCommandTarget)_addInObject).QueryStatus(commandName, vsCommandStatusTextWanted.vsCommandStatusTextWantedNone, ref status, ref commandText);
            return status;
        }

        /// <summary>Runs the command as a menu click does; returns whether the add-in handled it.</summary>
        public bool Exec(string commandName)
        {
            object varIn = null;
            object varOut = null;
            bool handled = false;
            ((IDTCommandTarget)_addInObject).Exec(commandName, vsCommandExecOption.vsCommandExecOptionDoDefault, ref varIn, ref varOut, ref handled);
            return handled;
        }

        public void PrintBars()
        {
            foreach (CommandBar bar in Dte.CommandBars.Items)
            {
                Console.WriteLine(bar.Name + ": " + string.Join(", ", bar.Controls.Items.Select(Describe)));
                foreach (Popup popup in bar.Controls.Items.OfType<Popup>())
                    Console.WriteLine(bar.Name + " > " + popup.Caption + ": " + string.Join(", ", popup.CommandBar.Controls.Items.Select(Describe)));
            }
        }

        static string Describe(Control control)
        {
            Button button = control as Button;
            return button == null ? control.Caption : button.Caption + " (" + button.Style + (button.HasFace ? ", face pasted" : "") + ")";
        }

        /// <summary>Usage: VisualStudio.exe ADDIN-FILE REPORT-PROJECT [SELECTED-FILE ...]; with no file selected, the project is.</summary>
        [STAThread]
        public static void Main(string[] args)
        {
            Host host = new Host(args[0], args[1]);
            host.Dte.ToolWindows.SolutionExplorer.Select(args.Length > 2 ? args.Skip(2).ToArray() : new[] { args[1] });
            host.Connect();
            Console.WriteLine("Loaded " + host.AddIn.Name);
            host.PrintBars();
            foreach (Command command in host.Dte.Commands.Items.ToList())
            {
                vsCommandStatus status = host.QueryStatus(command.Name);
                Console.WriteLine("QueryStatus " + command.Name + ": " + string.Join(", ", Enum.GetValues(typeof(vsCommandStatus)).Cast<vsCommandStatus>().Where(flag => flag != 0 && status.HasFlag(flag))));
                if (status.HasFlag(vsCommandStatus.vsCommandStatusEnabled) && !status.HasFlag(vsCommandStatus.vsCommandStatusInvisible))
                    Console.WriteLine("Exec " + command.Name + ": handled = " + host.Exec(command.Name));
            }
            host.Disconnect(ext_DisconnectMode.ext_dm_HostShutdown);
            Console.WriteLine("Unloaded");
            host.PrintBars();
            host.CloseWindows();
        }
    }
}
