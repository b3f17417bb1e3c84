using System;
using System.IO;
using Xunit;

namespace LANBEREL.Shell.Tests
{
    /// <summary>
    /// The views of all programs (main program with its modules, admin program, users shell) against what their code
    /// asks of them: every region shown in is hosted, every view navigated to is registered, every resource read is
    /// defined, every binding names a member of its view model, every command a view model offers is bound. With
    /// VIEWS_REPORT set to a path, the whole list is written there as well.
    /// </summary>
    public class ViewsCheckTests
    {
        [Fact]
        public void ViewsHoldWhatTheirCodeAsks()
        {
            // the test assembly runs from artifacts/bin/LANBEREL.Shell.Tests/release
            var root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", ".."));
            var check = new ViewsCheck(root).Run();
            var report = check.Report();
            var path = Environment.GetEnvironmentVariable("VIEWS_REPORT");
            if (!string.IsNullOrEmpty(path))
                File.WriteAllText(path, report);
            Assert.True(check.Findings.Count == 0, report);
        }
    }
}
