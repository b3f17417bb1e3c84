/*
 * Tests check the Archiver's zip packing and unpacking against a temporary folder that each test
 * instance creates and Dispose deletes recursively. Because xUnit makes a new instance per test,
 * each test gets its own folder. The tests cover a round trip through memory and through
 * SharpZipLib, the overwrite rule when unpacking to a folder, and the rejection of an entry that
 * climbs out of the target and of data that only looks like a zip.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using TORDALOR.Utility.Common.Archiving;
using Xunit;

namespace LANBEREL.Repository.Tests
{
    public class ArchivingTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "archiving-" + Guid.NewGuid().ToString("N"));
        private readonly Archiver _archiver = new Archiver();

        public ArchivingTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void PackedFilesComeBackFromTheZip()
        {
            using (var zip = _archiver.GetZip("report.xml", new MemoryStream(Encoding.UTF8.GetBytes("<Файл/>"))))
            {
                Assert.True(_archiver.IsZip(zip));
                Assert.False(_archiver.IsRAR(zip));
                // Each reader starts again from position 0 because the check or read before it
                // moved the stream's position.
                zip.Position = 0;
                var entries = _archiver.UnpackToMemory(zip);
                Assert.Equal(new[] { "report.xml" }, entries.Keys.ToArray());
                Assert.Equal("<Файл/>", new StreamReader(entries["report.xml"], Encoding.UTF8).ReadToEnd());
                entries["report.xml"].Dispose();

                // The same archive read entry by entry with SharpZipLib.
                zip.Position = 0;
                var input = new ZipInputStream(zip);
                Assert.Equal("report.xml", input.GetNextEntry().Name);
                Assert.Equal("<Файл/>", Encoding.UTF8.GetString(input.ReadAllBytesFromStream(true)));
                // Passing true to ReadAllBytesFromStream closes the underlying stream as well, so
                // zip is no longer readable when the using block disposes it.
                Assert.False(zip.CanRead);
            }
        }

        [Fact]
        public void UnpackToDirectoryKeepsOrReplacesExistingFiles()
        {
            var source = Path.Combine(_dir, "src");
            var target = Path.Combine(_dir, "out");
            Directory.CreateDirectory(source);
            File.WriteAllText(Path.Combine(source, "a.txt"), "new");
            File.WriteAllText(Path.Combine(source, "b.txt"), "bee");
            Directory.CreateDirectory(target);
            File.WriteAllText(Path.Combine(target, "a.txt"), "old");

            using (var zip = _archiver.GetZip(new[] { Path.Combine(source, "a.txt"), Path.Combine(source, "b.txt") }))
            {
                // Without the overwrite flag, an existing a.txt makes the unpack throw and leaves
                // the old content. With true, a.txt is replaced and b.txt is written too.
                Assert.ThrowsAny<IOException>(() => _archiver.UnpackToDirectory(zip, target));
                Assert.Equal("old", File.ReadAllText(Path.Combine(target, "a.txt")));

                zip.Position = 0;
                _archiver.UnpackToDirectory(zip, target, true);
                Assert.Equal("new", File.ReadAllText(Path.Combine(target, "a.txt")));
                Assert.Equal("bee", File.ReadAllText(Path.Combine(target, "b.txt")));
            }
        }

        [Fact]
        public void EntriesOutsideTheTargetAndDamagedArchivesAreRejected()
        {
            var zip = new MemoryStream();
            // IsStreamOwner set to false keeps the MemoryStream open after the zip writer is
            // disposed, so it can be rewound and read.
            using (var output = new ZipOutputStream(zip) { IsStreamOwner = false })
            {
                output.PutNextEntry(new ZipEntry("../escaped.txt"));
                var data = Encoding.ASCII.GetBytes("x");
                output.Write(data, 0, data.Length);
            }
            zip.Position = 0;
            var target = Path.Combine(_dir, "out");
            // An entry named with a parent-directory step must be refused with
            // InvalidDataException, and no file may appear beside the target folder.
            Assert.Throws<InvalidDataException>(() => _archiver.UnpackToDirectory(zip, target));
            Assert.False(File.Exists(Path.Combine(_dir, "escaped.txt")));

            // The data begins the way a zip does but is no archive. IsZip must say false, and
            // UnpackToMemory must throw InvalidOperationException.
            var damaged = new MemoryStream(Encoding.ASCII.GetBytes("PK this is not an archive"));
            Assert.False(_archiver.IsZip(damaged));
            damaged.Position = 0;
            Assert.Throws<InvalidOperationException>(() => _archiver.UnpackToMemory(damaged));
        }
    }
}
