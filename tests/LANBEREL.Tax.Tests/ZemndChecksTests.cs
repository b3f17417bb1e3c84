/*
 * Runs the land-tax declaration checks for formats 5.04 and 5.06, each over one hand-written plot,
 * and asserts the status of selected ratios. Run pins schema detection to the named format and
 * loads the XML into a ControlRelationsEnvironment. It then executes the check class through
 * InCodeCheckProxy with no related documents. Status picks one ratio's result by its number. Both
 * documents share the plot figures: СтКадастрЗУ 1000000.00 with ДоляЗУ 1/2, НалБаза 500000,
 * НалСтав 0.3, СумНалИсчисл 1500, СумЛьг 500 and СумНалУплат 1000. They differ in their totals and
 * in the element that holds the exemption.
 */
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
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.LogicLayer.ControlChecks;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.ControlChecks.CheckObject.InCodeChecks.Implementation;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;

namespace LANBEREL.Tax.Tests
{
    public class ZemndChecksTests
    {
        // The program's path: the document's schema gives the format, DocumentRepresentationService
        // deserializes its Файл, and InCodeCheckProxy resolves and runs the check class by name.
        internal static List<ICameralCheckResult> Run(string format, Type checkType, string xml)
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
            // The check class is found by its assembly-qualified name and is given no arguments
            // and an empty container.
            var check = new InCodeCheckProxy(checkType.AssemblyQualifiedName, new string[0], new UnityContainer());
            // ToList makes the check run once, however often the caller queries its results.
            return check.Execute(env, document.Object, new IDocument[0]).ToList();
        }

        internal static ControlCheckStatus Status(IEnumerable<ICameralCheckResult> results, string number)
        {
            // Single throws if the ratio is missing or reported twice, so each assertion also
            // requires that the ratio was produced exactly once.
            return results.Single(r => r.CheckNumber == number).CheckStatus;
        }

        [Fact]
        public void V504_PlotWithExemption()
        {
            // НалПУ and НалИсчисл are 2400 while the plot's СумНалУплат is 1000. Ratio 1.1
            // therefore fails, while the plot-level ratios asserted below pass.
            var xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><Файл><Документ><ЗемНалНД>" +
                      "<СумПУ НалИсчисл=\"2400\" АвПУКв1=\"0\" АвПУКв2=\"0\" АвПУКв3=\"0\" НалПУ=\"2400\">" +
                      "<РасчПлатЗН ПерСтр=\"0\" СтКадастрЗУ=\"1000000.00\" ДоляЗУ=\"1/2\" НалСтав=\"0.3\">" +
                      "<ОпрНалБаза НалБаза=\"500000\"/>" +
                      "<СумНалИсчисл КолМесВлЗУ=\"12\" Кв=\"1\" СумНалИсчисл=\"1500\" СумНалУплат=\"1000\">" +
                      "<Льгот395 КодНалЛьгот=\"3021000\" СумЛьг=\"500\"/></СумНалИсчисл>" +
                      "</РасчПлатЗН></СумПУ></ЗемНалНД></Документ></Файл>";
            var results = Run("NO_ZEMND_1_075_00_05_04_01", typeof(NO_ZEMND_1_075_00_05_04_01_Check), xml);

            Assert.Equal(ControlCheckStatus.Error, Status(results, "1.1"));          // 2400 != 1000
            Assert.Equal(ControlCheckStatus.Success, Status(results, "1.2"));
            Assert.Equal(ControlCheckStatus.NotPerformed, Status(results, "1.4"));   // no 070/080
            Assert.Equal(ControlCheckStatus.Success, Status(results, "1.10"));
            Assert.Equal(ControlCheckStatus.Success, Status(results, "1.14"));       // no 240 code
            // The product, 500000, equals the НалБаза given in ОпрНалБаза.
            Assert.Equal(ControlCheckStatus.Success, Status(results, "1.18-1.23")); // 1 000 000 × 1/2
            Assert.Equal(ControlCheckStatus.Success, Status(results, "1.24"));
            // 500000 × 0.3 / 100 = 1500, which is the plot's СумНалИсчисл.
            Assert.Equal(ControlCheckStatus.Success, Status(results, "1.25"));
            Assert.Equal(ControlCheckStatus.Success, Status(results, "1.30-1.32"));
        }

        [Fact]
        public void V506_PlotWithExemption()
        {
            // Here НалИсчисл and НалПУ are 1000, equal to СумНалУплат, so ratio 1.1 passes. The
            // exemption sits in Льгот387_2Осв, whose code has a part after a slash.
            var xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><Файл><Документ><ЗемНалНД>" +
                      "<СумПУ НалИсчисл=\"1000\" АвПУКв1=\"0\" АвПУКв2=\"0\" АвПУКв3=\"0\" НалПУ=\"1000\">" +
                      "<РасчПлатЗН КатегорЗем=\"003001000000\" СтКадастрЗУ=\"1000000.00\" ДоляЗУ=\"1/2\" НалСтав=\"0.3\">" +
                      "<ОпрНалБаза НалБаза=\"500000\"/>" +
                      "<СумНалИсчисл КолМесВлЗУ=\"12\" Кв=\"1\" СумНалИсчисл=\"1500\" СумНалУплат=\"1000\">" +
                      "<Льгот387_2Осв КодНалЛьгот=\"3022400/01020304\" СумЛьг=\"500\"/></СумНалИсчисл>" +
                      "</РасчПлатЗН></СумПУ></ЗемНалНД></Документ></Файл>";
            var results = Run("NO_ZEMND_1_075_00_05_06_01", typeof(NO_ZEMND_1_075_00_05_06_01_Check), xml);

            Assert.Equal(ControlCheckStatus.Success, Status(results, "1.1"));
            Assert.Equal(ControlCheckStatus.Success, Status(results, "1.8"));        // code and sum present
            Assert.Equal(ControlCheckStatus.NotPerformed, Status(results, "1.10"));
            // 1000000.00 × 1/2 = 500000, which matches НалБаза as in the 5.04 document.
            Assert.Equal(ControlCheckStatus.Success, Status(results, "1.18-1.23"));
            Assert.Equal(ControlCheckStatus.Success, Status(results, "1.25"));       // 500 000 × 0.3 / 100
            Assert.Equal(ControlCheckStatus.Success, Status(results, "1.34-1.37"));  // 1500 - 500
        }
    }
}
