using System;
using System.IO;
using System.Linq;
using Xunit;

namespace LANBEREL.Shell.Tests
{
    /// <summary>
    /// The views of all programs (main program with its modules, admin program, users shell) against what their code
    /// asks of them: every region shown in is hosted, every view navigated to is registered, every resource read is
    /// defined, every binding names a member of its view model and, where it binds two-way, one with a public setter,
    /// every command a view model offers (a command property or a key of its command dictionaries: Commands,
    /// NodeCommands, ContextMenuCommands, ...) is bound or run by code, every form (UI element) it sets is shown, and so are
    /// every dialog request it raises and every input its bound commands' CanExecute reads, every list shows its rows,
    /// from a member something sets, as more than their type name, and no button outside a list's rows hands its command
    /// a selection that the command uses before testing it for null. With
    /// VIEWS_REPORT set to a path, the whole list is written there as well. The views still being filled keep their
    /// findings in ViewsCheckOpen.txt (kind | view | text, one a line): any other finding fails, and so does a listed
    /// one that is no longer found.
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
            var open = File.ReadAllLines(Path.Combine(root, "tests", "LANBEREL.Shell.Tests", "ViewsCheckOpen.txt"))
                .Where(l => l.Trim().Length > 0).ToList();
            var found = check.Findings.Select(f => f.Kind + " | " + f.View + " | " + f.Text).ToList();
            var unexpected = found.Except(open).ToList();
            var gone = open.Except(found).ToList();
            Assert.True(unexpected.Count == 0 && gone.Count == 0,
                "not listed as open:\n" + string.Join("\n", unexpected) + "\nlisted but no longer found:\n" + string.Join("\n", gone) + "\n\n" + report);
        }
    }
}
