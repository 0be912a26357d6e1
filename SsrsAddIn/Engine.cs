/*
 * Publishes the reports selected in Solution Explorer. For each selected item it loads the XML
 * project file of its containing project, reads that project's deployment configurations, and
 * hands the item's file path and those configurations to the publisher form. Any failure stops the
 * loop and is passed on to the caller.
 */
using System;
using EnvDTE;
using SsrsAddIn.Model;
using System.Collections.Generic;

namespace SsrsAddIn
{
    static class Engine
    {
        internal static void DeployReports()
        {
            List<SolutionExplorerItem> items = SolutionExplorer.GetSelectedItems(); 
            foreach (SolutionExplorerItem item in items)
            {
                Project project = item.Project;
                // Items without a project, such as the solution node, are skipped.
                if (project != null)
                {
                    try
                    {
                        string projectFile = project.FileName;
                        ReportProject reportProject = new ReportProject(projectFile);
                        Dictionary<string,ReportProjectConfig> configs = reportProject.Configurations;
                        // Called once per selected item, with the configurations of that item's
                        // own project.
                        UI.ReportPublisherForm.DeployReport(item.FullFileName, configs);
                    }
                    catch(Exception ex)
                    {
                        throw ex;
                    }
                }
                
                
            }
        }
    }
}
