/*
 * Shows a message box naming the method that called Handle, the exception message and its stack
 * trace, with the add-in name as its title.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace SsrsAddIn
{
    static class ExceptionHandler
    {
        public static void Handle(Exception ex)
        {
            string strEx = "Error occured in ";
            // Frame 1 is the caller of Handle, not Handle itself.
            MethodBase method = new StackFrame(1).GetMethod();
        
            strEx += "\n";
            strEx += method.DeclaringType.FullName + "." + method.Name;
            strEx += "\n\n";
            strEx += ex.Message;
            strEx += "\n\n";
            strEx += ex.StackTrace;

            // Reads My.AddIn, so this needs My.Init to have run.
            MessageBox.Show(strEx, My.AddIn.Name, MessageBoxButtons.OK);
        }
    }
}
