// Part of the stand-in for the Visual Studio host, not the real one: the plain classes that the
// proxies of Proxies.cs play the host's objects with. Each holds only what the add-in calls, and
// what the host itself needs to show and select.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.VisualStudio.CommandBars;

namespace VisualStudio
{
    [Plays(typeof(EnvDTE80.DTE2))]
    public class Dte
    {
        public Commands Commands { get; private set; }

        public Bars CommandBars { get; private set; }

        public ToolWindows ToolWindows { get; private set; }

        public Dte(string projectFile)
        {
            // The stub starts with no commands, unlike the real host, which also lists its own
            // built-in commands.
            Commands = new Commands();
            CommandBars = new Bars();
            ToolWindows = new ToolWindows(new SolutionExplorer(new Project(projectFile)));
        }
    }

    [Plays(typeof(EnvDTE.AddIn))]
    public class AddIn
    {
        public string ProgID { get; set; }

        public string Name { get; set; }
    }

    [Plays(typeof(EnvDTE80.Commands2))]
    public class Commands
    {
        public List<Command> Items = new List<Command>();

        /// <summary>Enumerates a copy, so that a command may be deleted inside the loop.</summary>
        public IEnumerator GetEnumerator()
        {
            return Items.Select(Proxies.Wrap).ToList().GetEnumerator();
        }

        /// <summary>Names the command ProgID.Name; a name that exists already is refused.</summary>
        public Command AddNamedCommand2(AddIn addIn, string name, string buttonText, string tooltip, bool msoButton, object bitmap,
            object[] contextUIGUIDs, int status, int styleFlags, EnvDTE80.vsCommandControlType controlType)
        {
            // Only the name and button text are kept; the bitmap, status, style flags and control
            // type are ignored here, while the real host uses them, for example for the command's
            // icon and initial state.
            string fullName = addIn.ProgID + "." + name;
            if (Items.Any(c => c.Name == fullName))
                throw new ArgumentException("A command named '" + fullName + "' already exists.");
            Command command = new Command(this, fullName, buttonText);
            Items.Add(command);
            return command;
        }
    }

    [Plays(typeof(EnvDTE.Command))]
    public class Command
    {
        private Commands _owner;

        private List<Button> _buttons = new List<Button>();

        public string Name { get; private set; }

        public string ButtonText { get; private set; }

        public Command(Commands owner, string name, string buttonText)
        {
            _owner = owner;
            Name = name;
            ButtonText = buttonText;
        }

        /// <summary>Puts a button for the command at the 1-based position of the bar.</summary>
        public object AddControl(CommandBar owner, int position)
        {
            Button button = new Button(this, owner);
            owner.Controls.Items.Insert(Math.Min(position - 1, owner.Controls.Items.Count), button);
            _buttons.Add(button);
            return button;
        }

        /// <summary>Removes the command and every button made from it.</summary>
        public void Delete()
        {
            _owner.Items.Remove(this);
            foreach (Button button in _buttons)
                button.Bar.Controls.Items.Remove(button);
        }
    }

    [Plays(typeof(Microsoft.VisualStudio.CommandBars.CommandBars))]
    public class Bars
    {
        /// <summary>
        /// Only these three bars exist, each with a single control, where the real host has many
        /// bars and controls.
        /// </summary>
        public List<CommandBar> Items = new List<CommandBar>
        {
            new CommandBar("MenuBar", new Popup("Build", new CommandBar("Build", new Control("Build Solution")))),
            new CommandBar("Item", new Control("Open")),
            new CommandBar("Easy MDI Document Window", new Control("Close")),
        };

        public CommandBar this[object name]
        {
            get
            {
                CommandBar bar = Items.FirstOrDefault(b => b.Name == (string)name);
                if (bar == null)
                    throw new ArgumentException("No command bar is named '" + name + "'.");
                return bar;
            }
        }
    }

    [Plays(typeof(Microsoft.VisualStudio.CommandBars.CommandBar))]
    public class CommandBar
    {
        public string Name { get; private set; }

        public Controls Controls { get; private set; }

        public CommandBar(string name, params Control[] controls)
        {
            Name = name;
            Controls = new Controls { Items = controls.ToList() };
        }
    }

    [Plays(typeof(CommandBarControls))]
    public class Controls
    {
        public List<Control> Items;

        /// <summary>The control with that caption, or null.</summary>
        public Control this[object caption]
        {
            get { return Items.FirstOrDefault(c => c.Caption == (string)caption); }
        }
    }

    [Plays(typeof(CommandBarControl))]
    public class Control
    {
        public string Caption { get; private set; }

        public Control(string caption)
        {
            Caption = caption;
        }
    }

    [Plays(typeof(CommandBarPopup))]
    public class Popup : Control
    {
        public CommandBar CommandBar { get; private set; }

        public Popup(string caption, CommandBar commandBar) : base(caption)
        {
            CommandBar = commandBar;
        }
    }

    [Plays(typeof(CommandBarButton))]
    public class Button : Control
    {
        public Command Command { get; private set; }

        public CommandBar Bar { get; private set; }

        public MsoButtonStyle Style { get; set; }

        public bool HasFace { get; private set; }

        public Button(Command command, CommandBar bar) : base(command.ButtonText)
        {
            Command = command;
            Bar = bar;
        }

        /// <summary>Takes the button's face from the image on the clipboard.</summary>
        public void PasteFace()
        {
            if (!System.Windows.Forms.Clipboard.ContainsImage())
                throw new InvalidOperationException("The clipboard holds no image.");
            // Only a flag is set; the clipboard's image is not copied onto the button as the real
            // host does.
            HasFace = true;
        }
    }

    [Plays(typeof(EnvDTE80.ToolWindows))]
    public class ToolWindows
    {
        public SolutionExplorer SolutionExplorer { get; private set; }

        public ToolWindows(SolutionExplorer solutionExplorer)
        {
            SolutionExplorer = solutionExplorer;
        }
    }

    [Plays(typeof(EnvDTE.UIHierarchy))]
    public class SolutionExplorer
    {
        private object[] _selectedItems = new object[0];

        public Project Project { get; private set; }

        public SolutionExplorer(Project project)
        {
            Project = project;
        }

        public object SelectedItems
        {
            get { return _selectedItems; }
        }

        /// <summary>Selects the files: the project file as the project, any other as an item of it.</summary>
        public void Select(params string[] files)
        {
            _selectedItems = files.Select(f => Path.GetFullPath(f) == Project.FullName
                ? new HierarchyItem(Project)
                : new HierarchyItem(new ProjectItem(Path.GetFullPath(f), Project))).ToArray();
        }
    }

    [Plays(typeof(EnvDTE.UIHierarchyItem))]
    public class HierarchyItem
    {
        public object Object { get; private set; }

        public HierarchyItem(object item)
        {
            Object = item;
        }
    }

    [Plays(typeof(EnvDTE.Project))]
    public class Project
    {
        public string FullName { get; private set; }

        public string FileName
        {
            get { return FullName; }
        }

        public Properties Properties
        {
            get { return new Properties(); }
        }

        public Project(string file)
        {
            FullName = Path.GetFullPath(file);
        }
    }

    /// <summary>A report project has no "OpenedURL" property, nor any other the add-in reads.</summary>
    [Plays(typeof(EnvDTE.Properties))]
    public class Properties
    {
        public IEnumerator GetEnumerator()
        {
            return new object[0].GetEnumerator();
        }
    }

    [Plays(typeof(EnvDTE.ProjectItem))]
    public class ProjectItem
    {
        private string _file;

        public Project ContainingProject { get; private set; }

        public Project SubProject
        {
            get { return null; }
        }

        public ProjectItem(string file, Project project)
        {
            _file = file;
            ContainingProject = project;
        }

        public string get_FileNames(short index)
        {
            return _file;
        }
    }
}
