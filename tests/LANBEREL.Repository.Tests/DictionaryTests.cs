/*
 * Tests check dictionary loading through SerializableDictionaryService over a
 * DictionariesRepository rooted at a fresh temporary store, and through the separate
 * DictionaryReader. Built-in dictionaries such as OKCM load with no files present and cannot be
 * edited. SONO instead comes from a Dictionaries folder inside the store, which the tests create
 * and fill only when they need it. Lookups, code and text search, editing and saving, and failures
 * for unknown or absent dictionaries are covered.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using LANBEREL.DictionaryRepository;
using Xunit;

namespace LANBEREL.Repository.Tests
{
    public class DictionaryTests : IDisposable
    {
        private readonly string _store = Path.Combine(Path.GetTempPath(), "dictionaries-" + Guid.NewGuid().ToString("N"));

        public DictionaryTests()
        {
            Directory.CreateDirectory(_store);
        }

        public void Dispose()
        {
            Directory.Delete(_store, true);
        }

        /// <summary>
        /// Each call builds a new service, so after a save the file is read again by a service that
        /// did not make the edit.
        /// </summary>
        private SerializableDictionaryService NewService()
        {
            return new SerializableDictionaryService(new DictionariesRepository(_store));
        }

        [Fact]
        public void ACountryIsLookedUpByItsCode()
        {
            var countries = NewService().GetDictionaryByName("OKCM.xml");
            // Service entries use string keys, while DictionaryReader records use numeric keys, as
            // the comparison with 643 below shows.
            var russia = countries.EntriesCollection.Single(e => e.Key == "643");
            Assert.Equal("РОССИЯ", russia.Label);
            Assert.Equal("RU", russia[DictionaryPartKey.Abbriviation]);
            // A code that is not present gives no entry rather than an exception.
            Assert.Null(countries.EntriesCollection.FirstOrDefault(e => e.Key == "999"));

            var record = new DictionaryReader().GetRecords("OKCM").Single(r => r.Key == 643);
            Assert.Equal("РОССИЯ", record.Label);
            Assert.Equal("RU", record.Abbreviation);
        }

        [Fact]
        public void AFormNameIsLookedUpByItsKnd()
        {
            Assert.Equal("Налоговая декларация по налогу на прибыль организаций", FormInfrastructure.Dictionary.NameByKnd("1151006"));
            Assert.Equal("Запрос налогоплательщика", FormInfrastructure.Dictionary.NameByKndAndVersion("1166101", 5.04m));
            // An unknown KND gives an empty string, not null and not an exception.
            Assert.Equal("", FormInfrastructure.Dictionary.NameByKnd("1999999"));
        }

        [Fact]
        public void ShippedPribevioDocCodesAndLicenseTypesLoad()
        {
            var docCodes = NewService().GetDictionaryByName("IdentyDocCodePRIBEVIO.xml");
            // Entries keep their file order: 7, 9, 10, 12, 23 is not sorted as strings, where "10"
            // would come before "7".
            Assert.Equal(new[] { "7", "9", "10", "12", "23" }, docCodes.EntriesCollection.Select(e => e.Key).ToArray());
            // A known dictionary with no records gives an empty sequence, while an unknown name
            // throws ArgumentNullException.
            Assert.Empty(new DictionaryReader().GetRecords("LicenseType"));
        }

        [Fact]
        public void SearchMatchesCodePrefixesAndLabelText()
        {
            var service = NewService();

            // A digit query matches key prefixes, so "7" returns 77 and 78. A text query matches
            // part of a label and gives one country here, and a code that does not exist matches
            // nothing.
            Assert.Equal(new[] { "77", "78" }, service.SearchElements("RegionCode.xml", "7").Select(e => e.Key).ToArray());
            Assert.Equal(new[] { "112" }, service.SearchElements("OKCM.xml", "белар").Select(e => e.Key).ToArray());
            Assert.Empty(service.SearchElements("OKCM.xml", "999"));
        }

        [Fact]
        public void UnknownAndMissingDictionariesFail()
        {
            var service = NewService();

            var unknown = Assert.ThrowsAny<Exception>(() => service.GetDictionaryByName("Nothing.xml"));
            // The error for an unknown dictionary names the file that was asked for.
            Assert.Contains("Nothing.xml", unknown.Message);
            // SONO lives in the file store, which has no Dictionaries folder yet.
            Assert.Equal("SONO.xml", Assert.Throws<DictionaryLoadException>(() => service.GetDictionaryByName("SONO.xml")).ElementName);
            Assert.Throws<ArgumentNullException>(() => new DictionaryReader().GetRecords("Nothing"));
        }

        [Fact]
        public void FileStoreDictionariesAreEditedAndResourceOnesAreNot()
        {
            var folder = Path.Combine(_store, "Dictionaries");
            Directory.CreateDirectory(folder);
            // The smallest SONO file has one entry, and it uses the same XML namespace as the
            // other dictionary files.
            File.WriteAllText(Path.Combine(folder, "SONO.xml"),
                "<Dictionary xmlns=\"http://www.quavomex.ru/Schema/dictionary\"><Entry Key=\"7701\"><Label>ИФНС № 1</Label></Entry></Dictionary>");
            var service = NewService();

            // The copy for edit gets a new entry, and SaveDictionary writes it back, so a later
            // load lists 7701 and then the added 7702.
            var sono = service.GetDictionaryForEdit("SONO.xml");
            sono.AddEntry("7702", "ИФНС № 2");
            service.SaveDictionary("SONO.xml", sono);

            var saved = NewService().GetDictionaryByName("SONO.xml");
            Assert.Equal(new[] { "7701", "7702" }, saved.EntriesCollection.Select(e => e.Key).ToArray());

            // For a built-in dictionary, CanEditDictionary is false, GetDictionaryForEdit throws,
            // and the repository refuses a save even of an empty stream.
            Assert.False(service.CanEditDictionary("OKCM.xml"));
            Assert.ThrowsAny<Exception>(() => service.GetDictionaryForEdit("OKCM.xml"));
            Assert.ThrowsAny<Exception>(() => new DictionariesRepository(_store).SaveDictionary("OKCM.xml", new MemoryStream()));
        }

        [Fact]
        public void AnEmptyGroupLoadsWithoutChildren()
        {
            var folder = Path.Combine(_store, "Dictionaries");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "SONO.xml"),
                "<Dictionary xmlns=\"http://www.quavomex.ru/Schema/dictionary\"><Group Key=\"77\"><Label>Москва</Label></Group></Dictionary>");

            // A group with a label but no children loads with GroupsCollection set to null, not
            // empty, so callers must check for null.
            var group = NewService().GetDictionaryByName("SONO.xml").GroupsCollection.Single();
            Assert.Equal("Москва", group.Label);
            Assert.Null(group.GroupsCollection);
        }

        [Fact]
        public void ReaderTakesNamespacedEntriesAndTheirKnownParts()
        {
            var xml = "<Dictionary xmlns=\"http://www.quavomex.ru/Schema/dictionary\">" +
                      "<Entry Key=\"21\"><Label>Паспорт</Label><Extra>x</Extra><Note>a</Note><Note>b</Note></Entry>" +
                      "<Group><Entry Key=\"1\"><Label>inner</Label></Entry></Group>" +
                      "</Dictionary>";
            // Only top-level Entry elements become records, and the Entry nested in a Group is
            // skipped. The unknown Extra element is ignored, and of two Note elements the last one
            // wins.
            var record = new DictionaryReader().GetRecords(new MemoryStream(Encoding.UTF8.GetBytes(xml))).Single();
            // The key is read as an unsigned number, which is why a key of -1 must fail.
            Assert.Equal(21u, record.Key);
            Assert.Equal("Паспорт", record.Label);
            Assert.Equal("b", record.Note);

            var badKey = "<Dictionary xmlns=\"http://www.quavomex.ru/Schema/dictionary\"><Entry Key=\"-1\" /></Dictionary>";
            // ToList enumerates every record inside the lambda, so any parsing done while
            // enumerating happens within the assertion.
            Assert.ThrowsAny<Exception>(() => new DictionaryReader().GetRecords(new MemoryStream(Encoding.UTF8.GetBytes(badKey))).ToList());
        }
    }
}
