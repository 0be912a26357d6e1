/*
 * Registers one add-in command with the Visual Studio command service and places buttons for it on
 * the menu bar, a context menu or the add-in toolbar. The constructor deletes any command already
 * registered under the same full name before adding it again. Both the constructor and
 * CreateToolStripItem go through My, so My.Init must have run first. Errors are shown through
 * ExceptionHandler and then rethrown to the caller.
 */
using System;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;
using System.Drawing;
using System.Windows.Forms;

namespace SsrsAddIn
{
    class AppCommand
    {
        private string _name;

        private string _fullName;

        private string _imageName;

        private string _tooltip;

        private string _caption;

        private Command _command;

        public AppCommand(AppCommandName name, string toolTip, string caption, string imageName)
        {
            try
            {
                _name = name.ToString();
                // The host names the command by prefixing the short name with the prog ID, e.g.
                // "SsrsAddIn.Connect" + "." + "DeployReport" gives
                // "SsrsAddIn.Connect.DeployReport", and the loop below matches on that form.
                _fullName = My.MY_PROG_ID + "." + _name;
                _imageName = imageName;
                _tooltip = toolTip;
                _caption = caption;

                object[] contextUIGUIDs = new object[] { };

                // Any command left under this full name is removed first, so the AddNamedCommand2
                // call below registers it fresh.
                foreach (Command cmd in My.Commands)
                {
                    if (cmd.Name == _fullName) cmd.Delete();
                }

                // The command is registered under the short name; its status flags start as
                // supported and enabled, and it shows picture and text.
                _command = My.Commands.AddNamedCommand2(My.AddIn, _name, _caption, _tooltip, true, 4, ref contextUIGUIDs, (int)vsCommandStatus.vsCommandStatusSupported + (int)vsCommandStatus.vsCommandStatusEnabled, (int)vsCommandStyle.vsCommandStylePictAndText, vsCommandControlType.vsCommandControlTypeButton);

            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Adds a button for the command to the target chosen by type, sets its style and pastes
        /// the embedded image as its face, then returns the button. For MenuBarItem, menuName is a
        /// popup under "MenuBar"; for ContextMenuItem it is a command bar name; for ToolbarButton
        /// it is ignored and My.CommandBar is used. position is the index within that bar.
        /// </summary>
        public CommandBarButton CreateToolStripItem(ToolStripItemType type, string menuName, bool showText, int position)
        {
            CommandBarButton cmdBtn;
            CommandBar menu;
            CommandBarPopup menuBarPopup;

            try
            {
                cmdBtn = null;
                menu = null;
                menuBarPopup = null;

                switch (type)
                {
                    case ToolStripItemType.MenuBarItem:
                        // Select MenuBar and then find the named popup
                        menu = My.CommandBars["MenuBar"];
                        menuBarPopup = menu.Controls[menuName] as CommandBarPopup;
                        cmdBtn = _command.AddControl(menuBarPopup.CommandBar, position) as CommandBarButton;
                        break;
                    case ToolStripItemType.ContextMenuItem:
                        // Retrieve the named context menu, e.g. "Item" which is the context menu for files
                        menu = My.CommandBars[menuName];                        
                        cmdBtn = _command.AddControl(menu, position) as CommandBarButton;
                        break;
                    case ToolStripItemType.ToolbarButton:
                        cmdBtn = _command.AddControl(My.CommandBar, position) as CommandBarButton;
                        break;
                }

                // Menu bar items always get icon and caption, whatever showText says.
                if (showText || type == ToolStripItemType.MenuBarItem)
                    cmdBtn.Style = MsoButtonStyle.msoButtonIconAndCaption;
                else
                    cmdBtn.Style = MsoButtonStyle.msoButtonIcon;

                // Null when no embedded resource has this name; the button then keeps its default
                // face.
                Image image = Helper.GetImageResource(_imageName);

                if (image != null)
                {
                    try
                    {
                        // PasteFace reads its picture from the clipboard, so the image is placed
                        // there first, replacing what the clipboard held. A failure is only
                        // printed, and the button is still returned.
                        Clipboard.Clear();
                        Clipboard.SetImage(image);
                        cmdBtn.PasteFace();
                    }
                    catch (Exception ex)
                    {
                        System.Diagnostics.Debug.Print(ex.Message);
                    }
                }
                return cmdBtn;
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.Handle(ex);
                throw ex;
            }
        }

        public Command Command
        {
            get { return _command; }
        }
    }
}
