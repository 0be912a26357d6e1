/*
 * Wraps a Solution Explorer hierarchy item, passing the UIHierarchyItem members through to it and
 * adding FullFileName and Project. Both work from the wrapped item's Object: a solution, a project
 * or a project item. Solutions and projects with no project behind them give a null Project.
 */
using System;
using EnvDTE;
using EnvDTE80;

namespace SsrsAddIn
{
    class SolutionExplorerItem : UIHierarchyItem
    {
        private UIHierarchyItem _baseItem;

        public SolutionExplorerItem(UIHierarchyItem baseItem)
        {
            _baseItem = baseItem;
        }

        internal string FullFileName
        {
            get
            {
                return GetFilePath(_baseItem.Object);
            }
        }
        
        /// <summary>
        /// Resolves the path by object kind. A solution gives its .sln path. A web project gives
        /// its FullPath property plus a trailing backslash, and any other project gives its project
        /// file. A project item that holds a subproject resolves through that project; otherwise
        /// its first file name is used.
        /// </summary>
        static string GetFilePath(object o)
        {
            if (o is Solution)
            {
                Solution solution = (Solution)o;
                return solution.FullName;
            }
            else if (o is Project)
            {
                Project project = (Project)o;
                if (IsWebProject(project))
                {
                    return project.Properties.Item("FullPath").Value.ToString() + @"\";
                }
                else
                {
                    return project.FullName;
                }
            }
            else if (o is ProjectItem)
            {
                ProjectItem projectItem = (ProjectItem)o;
                if (projectItem.SubProject != null)
                {
                    return GetFilePath(projectItem.SubProject);
                }
                return projectItem.get_FileNames(0);
            }
            else
            {
                // Any other kind of selected object ends the lookup with an exception.
                throw new NullReferenceException("Full path not found for the selected item");
            }
        }

        public Project Project
        {
            get
            {
                return GetProject(_baseItem.Object);
            }
        }

        /// <summary>
        /// Projects return themselves and project items their containing project; anything else,
        /// such as the solution, gives null.
        /// </summary>
        private Project GetProject(object o)
        {
            if (o is Project) return (Project)o ;
            else if (o is ProjectItem) return GetProject((ProjectItem)o);
            else return null;
        }

        Project GetProject(ProjectItem item)
        {
            return item.ContainingProject;
        }

        /// <summary>
        /// A project is treated as a web project when it has a property named "OpenedURL".
        /// </summary>
        static bool IsWebProject(Project project)
        {
            foreach (Property property in project.Properties)
            {
                if (property.Name == "OpenedURL")
                {
                    return true;
                }
            }
            return false;
        }

        public UIHierarchyItems Collection
        {
            get { return _baseItem.Collection; }
        }

        public DTE DTE
        {
            get { return _baseItem.DTE; }
        }

        public bool IsSelected
        {
            get { return _baseItem.IsSelected; }
        }

        public string Name
        {
            get { return _baseItem.Name; }
        }

        public object Object
        {
            get { return _baseItem.Object; }
        }

        public void Select(vsUISelectionType How)
        {
            _baseItem.Select(How);
        }

        public UIHierarchyItems UIHierarchyItems
        {
            get { return _baseItem.UIHierarchyItems; }
        }

       
    }
}
