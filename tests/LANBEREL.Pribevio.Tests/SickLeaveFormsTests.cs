/*
 * Runs the sheet export, the registry built from a sheet and the 4-ФСС report parameters through
 * the real module, started in the main shell for each test and resolved from its container, so the
 * form configuration and schedules it ships are what the tests see. Sheet content comes from
 * serializing a version 2.00 response row, and the SEDO message 104 is checked by deserializing
 * its XML directly.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.OrgStructureInteraction;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Builders;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Entities.DisabiltySheet;
using LANBEREL.Pribevio.DocumentObjectModel.Sedo;
using LANBEREL.Pribevio.LogicLayer.Activities;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.Module;
using LANBEREL.Pribevio.Module.Factories;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tests;
using Microsoft.Practices.Prism.Events;
using Moq;
using Xunit;
using Eln2 = LANBEREL.Pribevio.DocumentObjectMode.ELN_2_00;
using Registry177 = LANBEREL.Pribevio.DocumentObjectModel.RegistryInfo_1_7_7;

namespace LANBEREL.Pribevio.Tests
{
    /// <summary>
    /// Sick-leave sheets' export and re-import, a registry built from a sheet, the 4-ФСС reporting
    /// schedule and the SEDO message 104, over the form configuration and schedules the program
    /// ships, from the module as its start registers it; the store stays behind its interfaces.
    /// </summary>
    public class SickLeaveFormsTests
    {
        private const string RegNumber = "7701000001";
        private readonly Mock<IPribevioDalFacade> _dal = new Mock<IPribevioDalFacade> { DefaultValue = DefaultValue.Mock };
        private readonly ModuleStart _start;

        public SickLeaveFormsTests()
        {
            // Keep hands the module the store facade, the unit of work and the workers dictionary
            // before Initialize. The facade is the _dal field, so setups made later in a test
            // reach the module's services.
            _start = ModuleStart.MainShell().Keep(_dal.Object).Keep(new Mock<IPribevioUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(Mock.Of<IWorkersDictionary>()).Initialize(typeof(PribevioModule));
        }

        private T Resolve<T>()
        {
            // Resolves the registration for the type with a null name.
            return (T)_start.Container.Resolve(typeof(T), null);
        }

        private static IConnection Connection()
        {
            // Unset members of the connection return recursive mocks; only the registration number
            // and a fresh identifier are fixed.
            var connection = new Mock<IConnection> { DefaultValue = DefaultValue.Mock };
            connection.SetupGet(c => c.RegNumber).Returns(RegNumber);
            connection.SetupGet(c => c.Identifier).Returns(Guid.NewGuid());
            return connection.Object;
        }

        /// <summary>
        /// Returns the XML of a complete row with the given number: SNILS, name, dates and one
        /// treatment period, under the class's registration number.
        /// </summary>
        private static byte[] Sheet(string number)
        {
            var row = new Eln2.ResponseRow
            {
                lnCode = number, snils = "12345678901", surname = "Иванов", name = "Иван", lnDate = new DateTime(2024, 3, 1), birthday = new DateTime(1980, 5, 1),
                emplRegNo = RegNumber, treatPeriods = new[] { new Eln2.TreatFullPeriod { treatPeriod = new Eln2.TreatPeriod { treatDt1 = new DateTime(2024, 3, 1), treatDt2 = new DateTime(2024, 3, 10) } } }
            };
            using (var stream = new MemoryStream())
            {
                // ToArray copies the serialized bytes out before the using block disposes the
                // stream.
                new XmlSerializer(typeof(Eln2.ResponseRow)).Serialize(stream, row);
                return stream.ToArray();
            }
        }

        [Fact]
        public void TwoSheetsExported_ToFilesNamedAsTheImportReadsThem_AreImportedBack()
        {
            var connection = Connection();
            var sheets = new[] { "900000000001", "900000000002" }.Select(number =>
            {
                var sheet = new DisabiltySheetEntity { Version = "2.00", Number = number, Connection = connection };
                var content = Sheet(number);
                sheet.Content.Write(content, 0, content.Length);
                return sheet;
            }).ToArray();
            // Reload is set up to return the sheet it is given, so the export works on these
            // entities and the content written into them.
            Mock.Get(_dal.Object.Repositories.DisabiltySheetRepository)
                .Setup(r => r.Reload(It.IsAny<IDisabiltySheet>(), It.IsAny<LANBEREL.UnitOfWork.IInclude<IDisabiltySheet>[]>()))
                .Returns((IDisabiltySheet s, LANBEREL.UnitOfWork.IInclude<IDisabiltySheet>[] i) => s);
            // A fresh directory per run means the listing below holds only what the export wrote.
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);

            // The given path supplies only the directory: the export names its files itself, one
            // per sheet, and export.xml is not among them.
            Resolve<IPribevioActivitiesSet>().GetExportDisabiltySheetActivity(sheets, Path.Combine(dir, "export.xml")).Run(new Mock<IProgressReport>().Object);

            var files = Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(f => f).ToArray();
            // Each expected name is GETLNINS, the registration number, today's date as yyyy_MM_dd
            // and a five-digit counter starting at 00001, so the sorted names follow the sheets'
            // order.
            Assert.Equal(new[] { "00001", "00002" }.Select(n => string.Format("GETLNINS_{0}_{1:yyyy_MM_dd}_{2}.xml", RegNumber, DateTime.Today, n)), files);
            Assert.All(files, f => Assert.True(LANBEREL.Pribevio.LogicLayer.Constants.Constants.DisabiltySheetNamePattern.IsMatch(f)));
            // Reading a file back needs none of the service's dependencies, so all of them are
            // passed as null.
            var service = new DisabiltySheetService(null, null, null, null, null, null, null, null, null, null, null, null);
            var imported = files.SelectMany(f => service.CreateSheets(File.OpenRead(Path.Combine(dir, f)), q => false)).ToArray();
            Assert.Equal(new[] { "900000000001", "900000000002" }, imported.Select(s => s.lnCode));
            Assert.Equal("Иванов", imported[0].surname);
        }

        [Fact]
        public void RegistryBuiltFromASheet_IsOfTheActualRegistryFormat_NamedByItsCreator()
        {
            _dal.Setup(d => d.Repositories.DocumentRepository.CreateNew()).Returns(() => new DocumentBuilder(new DocumentEntity(false)));

            var document = Resolve<IRegistryCreatedFromElnFactory>().Create(Sheet("900000000001"), Connection(), "2.00");

            // The registry has version 1.7.7 even though the sheet has version 2.00. Its file name
            // is E_, the registration number, today's date and a four-digit counter starting at
            // 0001, and BATCH_NO repeats that file name.
            Assert.Equal("1.7.7", document.Version);
            Assert.Equal(string.Format("E_{0}_{1:yyyy_MM_dd}_0001.xml", RegNumber, DateTime.Today), document.FileName);
            document.Content.Position = 0;
            var registry = (Registry177.ROWSET)new XmlSerializer(typeof(Registry177.ROWSET)).Deserialize(document.Content);
            var row = Assert.Single(registry.ROW);
            Assert.Equal("900000000001", row.LN_CODE);
            Assert.Equal(Registry177.ROWSETROWDOC_TYPE.Item0, row.DOC_TYPE);
            Assert.Equal(document.FileName, row.BATCH_NO);
        }

        [Fact]
        public void RegistryBuiltFromASheet_OfAMan_WritesTheMaleGenderCode()
        {
            _dal.Setup(d => d.Repositories.DocumentRepository.CreateNew()).Returns(() => new DocumentBuilder(new DocumentEntity(false)));

            var document = Resolve<IRegistryCreatedFromElnFactory>().Create(Sheet("900000000001"), Connection(), "2.00");

            document.Content.Position = 0;
            var registry = (Registry177.ROWSET)new XmlSerializer(typeof(Registry177.ROWSET)).Deserialize(document.Content);
            Assert.Equal(Registry177.ROWSETROWGENDER.Item0, Assert.Single(registry.ROW).GENDER);
        }

        [Theory]
        [InlineData(4, "3")]
        [InlineData(10, "9")]
        [InlineData(1, "12")]
        public void ReportParameters_Of4Fss_GiveThePeriodFiledInTheMonth(int month, string period)
        {
            // Each case asks in the middle of a month: month 4 expects period code 3, month 10
            // expects 9, and month 1 expects 12, the last quarter-end month before the request.
            var request = new RequestReportParamsEventArg(ModuleType.Pribevio, "Pribevio4", new DateTime(2024, month, 15));

            // The module answers through its own subscription and writes into the argument object,
            // so the period code is read from request after Publish.
            Resolve<IEventAggregator>().GetEvent<RequestReportParamsEvent>().Publish(request);

            Assert.Equal(period, request.PeriodCode);
        }

        [Fact]
        public void Message104_IsReadWithItsDocumentAndLeaveKinds()
        {
            var xml = "<noticeTerminationRequest xmlns=\"http://www.pribevio.ru/integration/types/sedo/v01\"><row><emplRegNo>" + RegNumber + "</emplRegNo>" +
                      "<holidType>1</holidType><birthday>1980-05-01</birthday><IDType>12</IDType><IDDt>2010-01-01</IDDt><ID3Type>23</ID3Type></row><phone>1</phone></noticeTerminationRequest>";

            // XmlSerializer maps each enum value by its XML text, so 1, 12 and 23 become Item1,
            // Item12 and Item23.
            var message = (NoticeTerminationRequestType)new XmlSerializer(typeof(NoticeTerminationRequestType)).Deserialize(new MemoryStream(Encoding.UTF8.GetBytes(xml)));

            var row = Assert.Single(message.row);
            Assert.Equal(NoticeTerminationRequestTypeRowHolidType.Item1, row.holidType);
            Assert.Equal(IdType1.Item12, row.IDType);
            Assert.Equal(IdType1.Item23, row.ID3Type);
        }
    }
}
