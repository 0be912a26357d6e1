namespace SsrsAddIn.Model
{
    /// <summary>
    /// One deployment target of a report project: a configuration's name, server URL and folder.
    /// </summary>
    public class ReportProjectConfig
    {
        public string Name { get; set; }

        public string TargetServerURL { get; set; }

        public string TargetFolder { get; set; }
    }
}
