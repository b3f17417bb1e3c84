/*
 * Runs the cameral check service over a statement document to see which control ratios a format
 * gets and how a broken ratio or an unknown check class is reported. Statement writes a
 * one-element XML into a DocumentEntity. Check mocks the version lookup, form detection and check
 * proxies, and wires them through one Unity container that both the control-check logic and the
 * in-code proxies read. The results are then gathered into an array.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.CameralCheckModel.Enums;
using LANBEREL.CameralCheckModel.Services;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.LogicLayer.ControlChecks;
using LANBEREL.Tax.LogicLayer.Services;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;

namespace LANBEREL.Tax.Tests
{
    public class TaxControlCheckTests
    {
        private const string Knd = "1150095";

        /// <summary>
        /// line120 goes into the СумСтрВзнУмНал attribute and line110 into ОбщСумНалПатУм. ПрНП is
        /// fixed at 1, and the passing result's CheckNumber names it.
        /// </summary>
        private static IDocument Statement(string line120, string line110)
        {
            var document = new DocumentEntity(false, null) { Knd = Knd };
            var xml = "<Файл ИдФайл=\"UT_UVUMNALPNS\"><Документ КНД=\"" + Knd + "\"><УвУмНалСумСтрВзн><СумСтрВзнУмНал СумСтрВзнУмНал=\"" + line120 +
                      "\" ОбщСумНалПатУм=\"" + line110 + "\" ПрНП=\"1\"/></УвУмНалСумСтрВзн></Документ></Файл>";
            var bytes = Encoding.UTF8.GetBytes(xml);
            document.Content.Write(bytes, 0, bytes.Length);
            return document;
        }

        /// <summary>
        /// A null map loads the program's own check list through ControlChecksInfoXml.Load. The
        /// format only shapes the schema resource name, and that name is what ties the document to
        /// a list entry.
        /// </summary>
        private static ICameralCheckResult[] Check(IDocument document, ControlChecksInfoXml map = null, string format = "UT_UVUMNALPNS_1_243_00_05_01_01")
        {
            var search = new Mock<ISearchParamEngineService>();
            // The version is returned as the string "5,01", while GetFormInfo is set up only for
            // the decimal 5.01m.
            search.Setup(s => s.GetParamValue(It.IsAny<Stream>(), TaxParamNames.DocVersion)).Returns("5,01");
            var form = new Mock<IFormInfo>();
            form.Setup(f => f.SchemaResource).Returns("Schemas/" + format + ".xsd");
            var schemas = new Mock<IFormSchemasFacade>();
            schemas.Setup(s => s.DetectForm(It.IsAny<Stream>())).Returns(form.Object);
            schemas.Setup(s => s.GetFormInfo(Knd, 5.01m)).Returns(form.Object);
            var container = new UnityContainer();
            var proxies = new Mock<ICheckProxyFactory>();
            proxies.Setup(f => f.GetInCodeCheck(It.IsAny<string>(), It.IsAny<IEnumerable<string>>()))
                .Returns<string, IEnumerable<string>>((name, transforms) => new InCodeCheckProxy(name, transforms, container));
            container.RegisterInstance(schemas.Object);
            container.RegisterInstance(proxies.Object);

            var service = new CameralCheckService(new ControlChecksInfoLogic(map ?? ControlChecksInfoXml.Load(), container), search.Object,
                new DocumentRepresentationService(schemas.Object, search.Object), new Mock<ITaxDalFacade>().Object, container, new Mock<ITaxUoWService>().Object);
            // ToArray runs the checks at once, so the tests call Single or Empty on a fixed array.
            return service.Check(document).ToArray();
        }

        [Fact]
        public void DocumentOfAFormat_PassesItsControlRatios()
        {
            // 50 is exactly half of 101 rounded down, so the ratio holds right at its limit.
            var result = Check(Statement("50", "101")).Single();

            Assert.Equal(ControlCheckStatus.Success, result.CheckStatus);
            Assert.Equal("Признак налогоплательщика=1", result.CheckNumber);
        }

        [Fact]
        public void BrokenControlRatio_IsReportedAsAnError()
        {
            // Line 120 may reach only half of line 110, rounded down: 101 / 2 = 50.
            var result = Check(Statement("51", "101")).Single();

            Assert.Equal(ControlCheckStatus.Error, result.CheckStatus);
        }

        [Fact]
        public void CheckMissingFromTheProgram_GivesAnErrorResult()
        {
            var map = new ControlChecksInfoXml();
            // The map's only entry matches the default format and names an in-code check class
            // that does not exist; the service turns this into an error result instead of
            // throwing.
            map.ControlChecks.Add(new DeclarationCheckInfo { Format = "UT_UVUMNALPNS_1_243_00_05_01_01" });
            map.ControlChecks[0].InCodeChecks.Add(new CheckInCodeInfo { CheckClassName = "LANBEREL.Tax.LogicLayer.NoSuchCheck" });

            var result = Check(Statement("50", "101"), map).Single();

            Assert.Equal(ControlCheckStatus.Error, result.CheckStatus);
            Assert.Equal("Тип проверки не найден в системе", result.ResultDescription);
        }

        [Fact]
        public void DocumentOfAFormatWithoutChecks_GivesNoResults()
        {
            // A format that has no entry in the loaded list gives no results at all, even for
            // values that break the ratio in the test above.
            Assert.Empty(Check(Statement("51", "101"), format: "NO_UNKNOWN_1_000_00_05_01_01"));
        }
    }
}
