/*
 * Checks the automatic creation of an inventory for a requirement. The builder factory's chain
 * runs in this order: GetBuilderByKndAndVersion, Initialize, FillFromDocument on the requirement
 * read from an in-memory UTF-8 stream, then GetResult. The result's data stream is loaded back as
 * XML so its recipient and file name can be compared with the requirement's. A second test reads
 * the factory's map directly and asks for a source and target pair that the map lacks.
 */
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml.Linq;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.LogicLayer.Enums;
using LANBEREL.Tax.LogicLayer.Procuration.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation;
using Moq;
using Xunit;

namespace LANBEREL.Tax.Tests
{
    public class AutoCreationMapTests
    {
        /// <summary>
        /// The asserts look for two values here: the sending office code 7701, and the file name
        /// whose stem must reappear in the inventory.
        /// </summary>
        private const string Requirement =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?><Файл ИдФайл=\"REQ\" ВерсФорм=\"5.01\"><Документ КНД=\"1184002\">" +
            "<СвОтпрДок><ОтпрНО КодНО=\"7701\" НаимНО=\"ИФНС\"/></СвОтпрДок>" +
            "<ИнфСообДок><ИмяФайл>1165013_x.xml</ИмяФайл></ИнфСообДок></Документ></Файл>";

        [Fact]
        public void InventoryForRequirement_IsFilledFromTheRequirement()
        {
            var search = new TaxSearchParamEngineService();
            search.Activate();
            // DefaultValue.Mock makes members the test leaves unset return mocks instead of null,
            // so the builder can walk the connection past the three values set below.
            var connection = new Mock<IConnection> { DefaultValue = DefaultValue.Mock };
            connection.SetupGet(c => c.IsCeo).Returns(true);
            connection.SetupGet(c => c.CeoCertificate).Returns((X509Certificate2)null);
            connection.SetupGet(c => c.Company).Returns(Mock.Of<ICompany>(c => c.InnString == "7701000000"));
            var factory = new AutoCreationBuilderFactory(search, null, null, new Mock<IVariableResources>().Object, new Mock<IProcurationService>().Object);

            var result = factory.GetBuilderByKndAndVersion("1184002", "5.01", "1165013_x.xml", "ON_DOCNPNO_NEW", connection.Object, new Mock<ITaxRoute>().Object)
                .Initialize(InventoryType.ByDocumentsInventory)
                .FillFromDocument(new MemoryStream(Encoding.UTF8.GetBytes(Requirement)), "1165013_x.xml")
                .GetResult();

            Assert.Equal(AutoGenerationStatus.Success, result.Status);
            var inventory = XDocument.Load(result.DataStream);
            Assert.Equal("7701", inventory.Descendants("СвПолДок").Single().Element("ОтпрНО").Attribute("КодНО").Value);
            // The file name loses its extension on the way through: "1165013_x.xml" in the
            // requirement becomes "1165013_x" in the inventory.
            Assert.Equal("1165013_x", inventory.Descendants("ИмяФайл").Single().Value);
        }

        [Fact]
        public void SourceOutsideTheMap_GivesNoTransform()
        {
            // The factory is made with every dependency null and only its map is read, so a map
            // lookup must not touch any of them.
            var map = new AutoCreationBuilderFactory(null, null, null, null, null).AutoCreationMap;

            Assert.Null(map.GetTransform("1184002", "5.01", "1110018", "5.01", new AutoCreationEnvironment()));
        }
    }
}
