/*
 * Static registry of the add-in's commands, keyed by AppCommandName. The static constructor builds
 * every command on first access, and each one registers with the host, so the first access must
 * come after My.Init. GetCommandEnum maps the host's full command name back to its enum value.
 */
using System;
using System.Collections.Generic;

namespace SsrsAddIn
{
    class AppCommands 
    {
        static Dictionary<AppCommandName, AppCommand> _dict;

        static AppCommands()
        {
            try
            {
                _dict = new Dictionary<AppCommandName, AppCommand>();
                InitCommand(AppCommandName.DeployReport, "Publish Report", "Publish selected report", "NOTE05.png");
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                throw ex;
            }

        }

        static void InitCommand(AppCommandName name, string caption, string tooltip, string imageName)
        {
            try
            {
                // Dictionary.Add throws if the same name is initialised twice.
                _dict.Add(name, new AppCommand(name, tooltip, caption, imageName));
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                throw ex;
            }
        }

        public static Dictionary<AppCommandName, AppCommand>  Commands 
        {
            get { return _dict;}
        }

        /// <summary>
        /// Strips the prog ID and the following dot, then parses the rest, e.g.
        /// "SsrsAddIn.Connect.DeployReport" gives DeployReport. A name matching no enum member
        /// makes Enum.Parse throw.
        /// </summary>
        public static AppCommandName GetCommandEnum(string commandName)
        {
            if (commandName.StartsWith(My.MY_PROG_ID))
                commandName = commandName.Substring(My.MY_PROG_ID.Length + 1);

            return (AppCommandName)Enum.Parse(typeof(AppCommandName), commandName);
        }
     }
}
