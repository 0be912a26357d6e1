/*
 * Holds the add-in toolbar name and the assembly version read from the assembly's full name.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.VisualStudio.CommandBars;

namespace SsrsAddIn
{
    internal static class Constants
    {
        public const string ToolbarName = "My Add-In Toolbar";

        public static readonly string AssemblyVersion;

        static Constants()
        {
            Assembly a = Assembly.GetExecutingAssembly();
            string[] parts = a.FullName.Split(',');
            AssemblyVersion = parts[1].Substring(9);
        }
    }
}
