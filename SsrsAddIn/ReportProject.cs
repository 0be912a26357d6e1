/*
 * Reads a report project XML file and collects its deployment configurations into a dictionary
 * keyed by configuration name. A configuration is kept only if both its target server URL and its
 * target folder are non-empty.
 */
using System.Xml;
using System.Collections.Generic;
using SsrsAddIn.Model;

namespace SsrsAddIn
{
    class ReportProject
    {
        Dictionary<string,ReportProjectConfig> _configs;

        string _projectFile = "";

        public ReportProject(string projectFile)
        {
            _projectFile = projectFile;
            ParseProjectFile();
        }

        void ParseProjectFile()
        {
            XmlDocument xmlProject = new XmlDocument();
            // With no resolver, the loader does not fetch external DTDs or entities named in the
            // file.
            xmlProject.XmlResolver = null;

            xmlProject.Load(_projectFile);
            // The path is absolute, so the document root must be Project; if no node matches, the
            // dictionary stays empty.
            XmlNodeList xmlConfigs = xmlProject.SelectNodes("/Project/Configurations/Configuration");
            _configs = new Dictionary<string, ReportProjectConfig>();
            foreach (XmlNode xmlConfig  in  xmlConfigs)
            {
                ReportProjectConfig config = new ReportProjectConfig();
                config.Name = GetChild(xmlConfig, "Name");
                config.TargetServerURL = GetChild(xmlConfig, "Options/TargetServerURL");
                config.TargetFolder = GetChild(xmlConfig, "Options/TargetFolder");
                // Both values are non-null because GetChild returns "" when a value is missing. A
                // repeated configuration name makes Add throw.
                if (config.TargetFolder.Length > 0 & config.TargetServerURL.Length > 0)
                    _configs.Add(config.Name, config);
            }
        }

        /// <summary>
        /// Returns the inner text only when exactly one node matches the path; zero or several
        /// matches give "".
        /// </summary>
        string GetChild(XmlNode node, string child) 
        {
            string childValue = "";
            XmlNodeList childNodes = node.SelectNodes(child);
            if (childNodes.Count == 1) childValue = childNodes[0].InnerText;
            return childValue;
        }

        public Dictionary<string, ReportProjectConfig> Configurations 
        {
            get { return _configs; }
        }



    }
}
