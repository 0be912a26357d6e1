/*
 * Lists the items currently selected in Solution Explorer, each wrapped in a SolutionExplorerItem;
 * an empty selection gives an empty list.
 */
using EnvDTE;
using EnvDTE80;
using System.Collections.Generic;

namespace SsrsAddIn
{
    static class SolutionExplorer
    {
        internal static List<SolutionExplorerItem> GetSelectedItems()
        {
            List<SolutionExplorerItem> items = new List<SolutionExplorerItem>();
            UIHierarchy solutionExplorer = My.VisualStudioApp.ToolWindows.SolutionExplorer;

            // The host returns the selection as an object array of hierarchy items.
            foreach (UIHierarchyItem selectedItem in (object[])solutionExplorer.SelectedItems)
                items.Add(new SolutionExplorerItem(selectedItem));

            return items;
        }
    }
}
