/*
 * Checks that a report project keeps only the configurations that name both a target server URL
 * and a target folder.
 */
using System.Linq;
using Xunit;

namespace SsrsAddIn.Tests
{
    public class ReportProjectTests
    {
        [Fact]
        public void ConfigurationsWithoutServerUrlOrFolderAreLeftOut()
        {
            // Each row gives a configuration name, a server URL and a folder, and null leaves a
            // value out.
            string project = Fixtures.ReportProject(
                new[] { "Debug", "http://localhost/ReportServer", "Reports" },
                new[] { "NoUrl", null, "Reports" },
                new[] { "NoFolder", "http://localhost/ReportServer", null },
                new[] { "Release", "http://server/ReportServer", "Production" });

            ReportProject reportProject = new ReportProject(project);

            // NoUrl and NoFolder are dropped, and the remaining keys keep their order from the
            // project file.
            Assert.Equal(new[] { "Debug", "Release" }, reportProject.Configurations.Keys.ToArray());
            Assert.Equal("http://server/ReportServer", reportProject.Configurations["Release"].TargetServerURL);
            Assert.Equal("Production", reportProject.Configurations["Release"].TargetFolder);
        }
    }
}
