/*
 * Checks that FilePathBuilder, given a storage folder that does not exist yet, creates that folder
 * and builds a document path inside it. It also checks that the path ends in .xml, although the
 * file name passed in ends in .txt.
 */
using System;
using System.IO;
using LANBEREL.Fsgs.DAL.Implementation.Utility;
using Xunit;

namespace LANBEREL.Fsgs.Tests
{
    public class FsgsStorageTests
    {
        [Fact]
        public void FilePaths_AGivenStorageFolderIsUsedAndMadeWhenItIsMissing()
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            try
            {
                var path = new FilePathBuilder(folder).GetPathForDocument("Company", "report.txt", new DateTime(2024, 3, 1));

                Assert.StartsWith(folder, path);
                Assert.EndsWith("report.xml", path);
                Assert.True(Directory.Exists(folder));
            }
            finally
            {
                // The folder name is a fresh GUID, and this block deletes it even when an
                // assertion fails.
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }
    }
}
