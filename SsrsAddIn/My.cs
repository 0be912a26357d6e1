/*
 * Static holder for the host state the add-in shares: the Visual Studio application, the add-in
 * instance, the toolbar and the options window. Init must be called before Commands, CommandBars
 * or AddIn are used, because they read these fields, which start as null. MY_PROG_ID is set once
 * in the static constructor.
 */
using Microsoft.VisualStudio.CommandBars;
using EnvDTE80;
using EnvDTE;
using System.Reflection;
using System.IO;

namespace SsrsAddIn
{
    static class My
    {
        private static DTE2 _visualStudioApp = null;

        public static readonly string MY_PROG_ID;

        private static AddIn _addIn = null;

        private static CommandBar _commandBar = null;

        private static Window _optionsWindow = null;

        static My()
        {
            Assembly a = Assembly.GetExecutingAssembly();
            // For an assembly file named SsrsAddIn.dll this gives "SsrsAddIn.Connect", the prefix
            // the host puts on command names.
            MY_PROG_ID = Path.GetFileNameWithoutExtension(a.Location) + ".Connect";
        }

        public static DTE2 VisualStudioApp
        {
            get { return My._visualStudioApp; }
        }

        public static Commands2 Commands
        {
            get
            {
                // The "as" cast yields null rather than throwing if the host object is not a
                // Commands2.
                return VisualStudioApp.Commands as Commands2;
            }
        }

        public static CommandBars CommandBars
        {
            get
            {
                return VisualStudioApp.CommandBars as CommandBars;
            }
        }

        public static AddIn AddIn
        {
            get { return My._addIn; }
        }

        /// <summary>
        /// Null until toolbar setup stores a bar here; toolbar buttons are added to this bar.
        /// </summary>
        public static CommandBar CommandBar
        {
            get { return My._commandBar; }
            set { My._commandBar = value; }
        }

        public static Window OptionsWindow
        {
            get { return My._optionsWindow; }
            set { My._optionsWindow = value; }
        }

        public static void Init(DTE2 vsApp, AddIn addIn)
        {
            My._visualStudioApp = vsApp;
            My._addIn = addIn;
        }
    }
}
