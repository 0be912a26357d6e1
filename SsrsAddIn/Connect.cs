using System;
using Extensibility;
using EnvDTE;
using EnvDTE80;
using System.Resources;
using System.Collections.Generic;
using Microsoft.VisualStudio.CommandBars;
using SsrsAddIn.UI;

namespace SsrsAddIn
{

    /// <summary>The object for implementing an Add-in.</summary>
    /// <seealso class='IDTExtensibility2' />
    public class Connect : IDTExtensibility2, IDTCommandTarget
    {
        /// <summary>Implements the constructor for the Add-in object. Place your initialization code within this method.</summary>
        public Connect()
        {

        }

        DTE2 _applicationObject;
        AddIn _addInInstance;

        private void DeleteMenuItems()
        {
            foreach (AppCommand appCmd in AppCommands.Commands.Values)
            {
                // Removes each registered command from the host, which also removes the menu and
                // context-menu controls that were created from it.
                appCmd.Command.Delete();
            }
        }

        private void DeleteToolbar()
        {
            Microsoft.VisualStudio.CommandBars.CommandBar myToolBar;

            try
            {
                // The indexer can throw when no bar has this name, so the lookup sits inside the
                // try and any failure is ignored.
                myToolBar = My.CommandBars[Constants.ToolbarName];
                if (myToolBar != null)
                {
                    myToolBar.Delete();
                }
            }
            catch { }
        }

        /// <summary>Implements the OnConnection method of the IDTExtensibility2 interface. Receives notification that the Add-in is being loaded.
        /// </summary>
        public void OnConnection(object application, ext_ConnectMode connectMode, object addInInst, ref Array custom)
        {
            // All connection work is delegated to OnConnection_NEW; the connect mode and custom
            // array are not used there.
            OnConnection_NEW(application, connectMode, addInInst, ref custom);
        }

        private void OnConnection_NEW(object application, ext_ConnectMode connectMode, object addInInst, ref Array custom)
        {
            InitAddIn(application, connectMode, addInInst);
        }

        private void Execute(string commandName, ref bool handled)
        {
            // Enum.Parse throws for a name with no AppCommandName member.
            AppCommandName commandEnum = AppCommands.GetCommandEnum(commandName);
            switch (commandEnum)
            {
                case AppCommandName.DeployReport:
                    Engine.DeployReports();
                    handled = true;
                    break;
                default:
                    break;
            }

        }

        private void InitAddIn(object application, ext_ConnectMode connectMode, object addInInst)
        {
            // My must be initialised before InitMenuItems, because the AppCommands static
            // constructor reads My.Commands and My.AddIn when first touched.
            My.Init((DTE2)application, (AddIn)addInInst);

            InitMenuItems();
        }

        private void DisposeAddIn()
        {
            DeleteMenuItems();
        }

        private void InitOptionsWindow()
        {
            try
            {
                object dummy = null;

                string toolWindow_CLS_ID = "{B3B0ADB6-70D8-4c11-B87B-F0E58B05CA81}";

                Windows2 windows = (Windows2)My.VisualStudioApp.Windows;
                System.Reflection.Assembly curAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                string caption = "Options";
                string guid = My.MY_PROG_ID + ".ToolWindow";
                // The tool window is created from this assembly's location, using the control
                // class id given above.
                My.OptionsWindow = windows.CreateToolWindow2(My.AddIn, curAssembly.Location, guid, caption, toolWindow_CLS_ID, ref dummy);

                // Hide window initially
                My.OptionsWindow.Visible = false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void InitToolbar()
        {
            try
            {
                // Creates the toolbar only once per session and reuses an existing bar with the
                // same name before adding a new one.
                if (My.CommandBar == null)
                {
                    My.CommandBar = My.CommandBars[Constants.ToolbarName];
                    if (My.CommandBar == null)
                    {
                        My.CommandBar = My.CommandBars.Add(Constants.ToolbarName,
                                                           MsoBarPosition.msoBarTop, null, false);
                    }
                    My.CommandBar.Visible = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void InitMenuItems()
        {
            try
            {
                // The first access to AppCommands runs its static constructor, which registers the
                // command with the host.
                AppCommand deployCommand = AppCommands.Commands[AppCommandName.DeployReport];
                // Position 1 puts the item at the top of the Build menu.
                deployCommand.CreateToolStripItem(ToolStripItemType.MenuBarItem, "Build", showText: true, position: 1);
                // "Item" is the context menu shown for files in Solution Explorer.
                deployCommand.CreateToolStripItem(ToolStripItemType.ContextMenuItem, "Item", showText: true, position: 1);
                deployCommand.CreateToolStripItem(ToolStripItemType.ContextMenuItem, "Easy MDI Document Window", showText: true, position: 1);
 
            }
            catch (Exception ex)
            {
                // The error is shown to the user and then rethrown, so a failure here aborts
                // loading the add-in.
                ExceptionHandler.Handle(ex);
                throw ex;
            }
        }

        private void QueryStatus(string commandName, ref bool enabled, ref bool hidden)
        {
            AppCommandName commandEnum = AppCommands.GetCommandEnum(commandName);
            List<SolutionExplorerItem> items;

            switch (commandEnum)
            {
                case AppCommandName.DeployReport:
                    // The command starts hidden and is shown only when exactly one selected item
                    // has a file name ending in RDL, compared case-insensitively.
                    enabled = true;
                    hidden = true;
                    items = SolutionExplorer.GetSelectedItems();
                    // An item whose object is not a solution, project or project item makes
                    // FullFileName throw, so such a selection fails the query instead of hiding
                    // the command.
                    if (items != null && items.Count == 1 && System.IO.Path.GetExtension(items[0].FullFileName).ToUpper().EndsWith("RDL"))
                        hidden = false;
                    break;
                default:
                    break;
            }
        }

        private void OnConnection_OLD(object application, ext_ConnectMode connectMode, object addInInst, ref Array custom)
        {
            _applicationObject = (DTE2)application;
            _addInInstance = (AddIn)addInInst;

            if (connectMode == ext_ConnectMode.ext_cm_UISetup)
            {
                // An empty context list means the command is not tied to any particular UI
                // context.
                object[] contextGUIDS = new object[] { };
                Commands2 commands = (Commands2)_applicationObject.Commands;
                string btnCaption;

                try
                {
                    ResourceManager resourceManager = new ResourceManager("SsrsAddIn.CommandBar", System.Reflection.Assembly.GetExecutingAssembly());
                    System.Globalization.CultureInfo cultureInfo = new System.Globalization.CultureInfo(_applicationObject.LocaleID);
                    // The resource key is the two-letter language code followed by "Build", for
                    // example "deBuild" for German.
                    string resourceName = cultureInfo.TwoLetterISOLanguageName +"Build";
                    btnCaption = resourceManager.GetString(resourceName);
                }
                catch
                {
                    //We tried to find a localized version of the word Build, but one was not found.
                    //  Default to the en-US word, which may work for the current culture.
                    btnCaption ="Build";
                }

                Microsoft.VisualStudio.CommandBars.CommandBar menuBarCommandBar = ((Microsoft.VisualStudio.CommandBars.CommandBars)_applicationObject.CommandBars)["MenuBar"];
                // The Build menu is looked up by its localized caption, so the caption must match
                // the host's UI language.
                CommandBarPopup buildPopup = (CommandBarPopup)menuBarCommandBar.Controls[btnCaption];
                try
                {
                    //Add a command to the Commands collection:
                    Command command = commands.AddNamedCommand2(_addInInstance, "SsrsAddIn_Connect_DeployReports", "Publish Reports", "Publish Selected Report", true, 59, ref contextGUIDS, (int)vsCommandStatus.vsCommandStatusSupported + (int)vsCommandStatus.vsCommandStatusEnabled, (int)vsCommandStyle.vsCommandStylePictAndText, vsCommandControlType.vsCommandControlTypeButton);

                    //Add a control for the command to the Build menu:
                    if ((command != null) && (buildPopup != null))
                    {
                        // Index 9 places the button ninth within the Build menu.
                        command.AddControl(buildPopup.CommandBar, 9 /*Is the index that the button will appear in the Build menu*/);
                    }
                }
                catch (ArgumentException e)
                {
                    System.Diagnostics.Debug.Print(e.Message);
                }
            
            }
        }

        /// <summary>Implements the OnDisconnection method of the IDTExtensibility2 interface. Receives notification that the Add-in is being unloaded.</summary>
        /// <param term='disconnectMode'>Describes how the Add-in is being unloaded.</param>
        /// <param term='custom'>Array of parameters that are host application specific.</param>
        /// <seealso class='IDTExtensibility2' />
        public void OnDisconnection(ext_DisconnectMode disconnectMode, ref Array custom)
        {
            // Commands are deleted on every unload except the one that follows the UI-setup pass,
            // so they survive that pass.
            if (disconnectMode != Extensibility.ext_DisconnectMode.ext_dm_UISetupComplete)
            {
                DisposeAddIn();
            }
        }

        /// <summary>Implements the OnAddInsUpdate method of the IDTExtensibility2 interface. Receives notification when the collection of Add-ins has changed.</summary>
        /// <param term='custom'>Array of parameters that are host application specific.</param>
        /// <seealso class='IDTExtensibility2' />		
        public void OnAddInsUpdate(ref Array custom)
        {
        }

        /// <summary>Implements the OnStartupComplete method of the IDTExtensibility2 interface. Receives notification that the host application has completed loading.</summary>
        /// <param term='custom'>Array of parameters that are host application specific.</param>
        /// <seealso class='IDTExtensibility2' />
        public void OnStartupComplete(ref Array custom)
        {
        }

        /// <summary>Implements the OnBeginShutdown method of the IDTExtensibility2 interface. Receives notification that the host application is being unloaded.</summary>
        /// <param term='custom'>Array of parameters that are host application specific.</param>
        /// <seealso class='IDTExtensibility2' />
        public void OnBeginShutdown(ref Array custom)
        {
        }

        /// <summary>Implements the QueryStatus method of the IDTCommandTarget interface. This is called when the command's availability is updated</summary>
        /// <param term='commandName'>The name of the command to determine state for.</param>
        /// <param term='neededText'>Text that is needed for the command.</param>
        /// <param term='status'>The state of the command in the user interface.</param>
        /// <param term='commandText'>Text requested by the neededText parameter.</param>
        /// <seealso class='Exec' />
        public void QueryStatus(string commandName, vsCommandStatusTextWanted neededText, ref vsCommandStatus status, ref object commandText)
        {
            // Only status requests are answered; requests for name or status text leave status
            // unchanged.
            if (neededText == vsCommandStatusTextWanted.vsCommandStatusTextWantedNone)
            {
                bool enabled = true;
                bool hidden = false;
                QueryStatus(commandName, ref enabled, ref hidden);
                // Supported is always set, and Enabled and Invisible are added from the flags, so
                // a hidden command still reports itself as supported.
                status = (vsCommandStatus)((int)vsCommandStatus.vsCommandStatusSupported |
                                            (enabled ? (int)vsCommandStatus.vsCommandStatusEnabled : 0) |
                                            (hidden ? (int)vsCommandStatus.vsCommandStatusInvisible : 0));
            }
        }

        /// <summary>Implements the Exec method of the IDTCommandTarget interface. This is called when the command is invoked.</summary>
        /// <param term='commandName'>The name of the command to execute.</param>
        /// <param term='executeOption'>Describes how the command should be run.</param>
        /// <param term='varIn'>Parameters passed from the caller to the command handler.</param>
        /// <param term='varOut'>Parameters passed from the command handler to the caller.</param>
        /// <param term='handled'>Informs the caller if the command was handled or not.</param>
        /// <seealso class='Exec' />
        public void Exec(string commandName, vsCommandExecOption executeOption, ref object varIn, ref object varOut, ref bool handled)
        {
            handled = false;
            // Only the default execute option runs the command; requests for help or prompting do
            // nothing.
            if (executeOption == vsCommandExecOption.vsCommandExecOptionDoDefault)
            {
                Execute(commandName, ref handled);
            }
        }
    }
}
