using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.CameralCheckModel.Enums;
using LANBEREL.CameralCheckModel.Services;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.LogicLayer.ControlChecks;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.ControlChecks.CheckObject.InCodeChecks.Implementation;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;

namespace LANBEREL.Tax.Tests
{
    public class TaxInCodeChecksTests
    {
        // The program's path, as in ZemndChecksTests: the schema gives the format, the document is
        // deserialized, and InCodeCheckProxy resolves and runs the check class by name.
        private static List<ICameralCheckResult> Run(string format, Type checkType, string xml)
        {
            var form = new Mock<IFormInfo>();
            form.Setup(f => f.SchemaResource).Returns("Schemas/" + format + ".xsd");
            var schemas = new Mock<IFormSchemasFacade>();
            schemas.Setup(f => f.DetectForm(It.IsAny<Stream>())).Returns(form.Object);
            var document = new Mock<IDocument>();
            document.Setup(d => d.Content).Returns(new MemoryStream(Encoding.UTF8.GetBytes(xml)));
            var searchParams = new Mock<ISearchParamEngineService>();
            var env = new ControlRelationsEnvironment(new DocumentRepresentationService(schemas.Object, searchParams.Object), null, null, searchParams.Object, null);
            env.SetDocument(document.Object);
            var check = new InCodeCheckProxy(checkType.AssemblyQualifiedName, new string[0], new UnityContainer());
            return check.Execute(env, document.Object, new IDocument[0]).ToList();
        }

        private static ControlCheckStatus Status(IEnumerable<ICameralCheckResult> results, string number)
        {
            return results.Single(r => r.CheckNumber == number).CheckStatus;
        }

        [Fact]
        public void Akctabak_CorrectDeclarationWithTwoOperations_PassesAnnexChecks()
        {
            // Product 450 with operations 10001 and 10006, each matched by its own annex 1 row.
            var xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><Файл><Документ Период=\"01\"><АкцТабак>" +
                      "<РасчАкц><РасчАкцПТ КодПТ=\"450\"><АкцизПУ КодПок=\"40001\" СумАкциз=\"5800\"/>" +
                      "<ОперПТРФ КодПок=\"10001\" ОбъемПТ=\"100\" ИсчислАкциз=\"5000\" АкцизПУ=\"5000\"/>" +
                      "<ОперПТРФ КодПок=\"10006\" ОбъемПТ=\"20\" ИсчислАкциз=\"800\" АкцизПУ=\"800\"/></РасчАкцПТ></РасчАкц>" +
                      "<РасчАкцСП КодПТ=\"450\" КодПок=\"10001\" СумАкцизПТ=\"5000\" ОбъемРеалВсего=\"100\"/>" +
                      "<РасчАкцСП КодПТ=\"450\" КодПок=\"10006\" СумАкцизПТ=\"800\" ОбъемРеалВсего=\"20\"/>" +
                      "</АкцТабак></Документ></Файл>";
            var results = Run("NO_AKCTABAK_1_168_00_05_01_01", typeof(NO_AKCTABAK_1_168_00_05_01_01_Check), xml);

            Assert.Equal(ControlCheckStatus.Success, Status(results, "2.9"));   // excise per matching pair
            Assert.Equal(ControlCheckStatus.Success, Status(results, "2.25"));  // 5000 + 800 on 40001
            Assert.Equal(ControlCheckStatus.Success, Status(results, "2.26"));  // total not negative
            Assert.Equal(ControlCheckStatus.Success, Status(results, "3.3"));   // no export rows
        }

        [Fact]
        public void Usn_ReductionOnLine050_PassesCheck14()
        {
            // 020 = 500 with no tax computed in section 2.1: line 050 is expected to be 500.
            var xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><Файл><Раздел1_1 Стр020=\"500\" Стр050=\"500\"/>" +
                      "<Документ><УСН><РасчНал1/></УСН></Документ></Файл>";
            var results = Run("NO_USN_1_030_00_05_04_01", typeof(NO_USN_1_030_00_05_04_01_Check), xml);

            Assert.Equal(ControlCheckStatus.Success, Status(results, "1.4"));
        }
    }
}
