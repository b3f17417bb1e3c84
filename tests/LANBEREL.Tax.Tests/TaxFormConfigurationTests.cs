/*
 * Starts the tax module once for the whole class, with a mocked DAL and unit-of-work service, and
 * then resolves the module's form services from its container. The tests check those services
 * against declarations built as XML strings. The static Started field runs Start when the class is
 * first used, so every test resolves from one shared container through Resolve. Xml wraps a body
 * in a UTF-8 declaration header and returns it as a stream. Vat builds a declaration with a given
 * form version and body, which the tests feed to the schema checker, the cameral check service and
 * the form facade.
 */
using System.IO;
using System.Linq;
using System.Text;
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.CameralCheckModel.Enums;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.FormInfrastructure.Talmetra;
using LANBEREL.Tax.LogicLayer.ControlChecks;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Module;
using LANBEREL.Tests;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;

namespace LANBEREL.Tax.Tests
{
    /// <summary>
    /// The tax forms' configuration, schemas, dictionaries and parameter map as the tax module
    /// reads them after its start.
    /// </summary>
    public class TaxFormConfigurationTests
    {
        /// <summary>
        /// This is initialised once, before the class is first used, so every test here resolves
        /// its services from this one container.
        /// </summary>
        private static readonly ModuleStart Started = Start();

        /// <summary>
        /// The module's start; the control checks' proxies and map, which the module registers after
        /// the attachments dialog factory that Mono can't make without WPF, are registered as the
        /// module registers them.
        /// </summary>
        private static ModuleStart Start()
        {
            // DefaultValue.Mock makes the mocks answer unset members of interface type with
            // further mocks, so the module's start can walk into the DAL and the unit of work
            // without setups.
            var start = ModuleStart.MainShell().WithInfrastructureSettings().WithFormChecks()
                .Keep(new Mock<ITaxDalFacade> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(new Mock<ITaxUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Initialize(typeof(TaxModule));
            // This registration is made after Initialize, on the same container. The type is
            // looked up by name with throwOnError true, so a class that can't be found fails here
            // with an exception rather than passing a null type to RegisterType.
            start.Container.RegisterType(typeof(ICheckProxyFactory), typeof(TaxModule).Assembly.GetType("LANBEREL.Tax.Module.Factories.CheckProxyFactory", true), null, null);
            // The checks info is registered as an instance, so every resolve of
            // IControlChecksInfo, including the one in the last test, returns this same object
            // built from the loaded XML and the container.
            start.Container.RegisterInstance<IControlChecksInfo>(new ControlChecksInfoLogic(ControlChecksInfoXml.Load(), start.Container));
            return start;
        }

        private static T Resolve<T>()
        {
            return Started.Container.Resolve<T>();
        }

        private static MemoryStream Xml(string xml)
        {
            // The header is prepended before encoding, so the stream holds the whole document and
            // starts at position zero for the first reader.
            return new MemoryStream(Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>" + xml));
        }

        private static string Vat(string version, string body)
        {
            // Only the form version and the body vary between calls. The file identifier attribute
            // is written exactly as here so that the schema test can strip it with a plain string
            // Replace.
            return "<Файл ИдФайл=\"NO_NDS_7701_7701_7701234567770101001_20210420_1\" ВерсПрог=\"1\" ВерсФорм=\"" + version + "\">" +
                   "<Документ КНД=\"1151001\" ДатаДок=\"20.04.2021\" Период=\"21\" ОтчетГод=\"2021\" КодНО=\"7701\" НомКорр=\"0\" ПоМесту=\"214\">" +
                   "<СвНП><НПЮЛ НаимОрг=\"ООО Ромашка\" ИННЮЛ=\"7701234567\" КПП=\"770101001\"/></СвНП><Подписант ПрПодп=\"1\"/>" + body + "</Документ></Файл>";
        }

        [Fact]
        public void VatDeclaration_IsCheckedAgainstItsSchema_AndItsControlRatios()
        {
            var talmetra = Resolve<ITaxTalmetraService>();
            // The same declaration is checked twice. As built it must give no errors; with its
            // file identifier attribute removed it must give at least one.
            Assert.Empty(talmetra.Check(Xml(Vat("5.08", "<НДС/>"))).Errors);
            Assert.NotEmpty(talmetra.Check(Xml(Vat("5.08", "<НДС/>").Replace("ИдФайл=\"NO_NDS_7701_7701_7701234567770101001_20210420_1\"", ""))).Errors);

            // The content is written into the document's Content stream, and Knd is set so that
            // HasCheckFor can find checks for the form by its code.
            var document = new DocumentEntity(false, null) { Knd = "1151001" };
            var content = Encoding.UTF8.GetBytes(Vat("5.08", "<НДС><СумУплНА КодОпер=\"1011705\" СумИсчисл=\"100\" СумИсчислОтгр=\"60\" СумИсчислОпл=\"50\" СумИсчислНА=\"0\"/></НДС>"));
            document.Content.Write(content, 0, content.Length);
            var checks = Resolve<ICameralCheckService>();
            Assert.True(checks.HasCheckFor(document));
            // Single fails the test if check 1.3 is missing or reported more than once. The
            // amounts in the body are chosen so that this check must come out as Error.
            var ratio = checks.Check(document).Single(r => r.CheckNumber == "1.3");
            Assert.Equal(ControlCheckStatus.Error, ratio.CheckStatus);
        }

        [Fact]
        public void DocumentNames_ComeFromTheFormsConfigurationAndTheDictionaries()
        {
            var names = Resolve<IDocumentInfoFactory>();

            Assert.Equal("Опись документов", names.GetInventoryName());
            Assert.Equal("Налоговая декларация по НДС", names.GetName(new DocumentEntity(false, null) { Knd = "1151001", Version = 5.08m }));
            var request = new DocumentEntity(false, null) { ContentType = DocumentContentType.RequestDoc };
            // A request document has no Knd. The expected name is FriendlyName of its content
            // type, so the assertion follows the enum's own text.
            Assert.Equal(request.ContentType.FriendlyName(), names.GetName(request));
        }

        [Fact]
        public void FormName_LeavesTheDocumentsStreamOpenForTheNextReader()
        {
            var forms = Resolve<IFormSchemasFacade>();
            var declaration = Xml(Vat("5.08", "<НДС/>"));

            // The result is ignored: the call is made so that DetectForm then reads the same
            // stream, which it can't do if GetFormName closed or disposed it.
            forms.GetFormName(declaration);

            Assert.Equal("1151001", forms.DetectForm(declaration).KND);
        }

        [Fact]
        public void SectionsOfTheVatDeclaration_TakeTheDeclarationsReportingInfo()
        {
            var vat = Resolve<IFormSchemasFacade>().GetFormInfo("1151001", 5.08m);

            Assert.NotNull(vat.ReportingInfo);
            Assert.NotEmpty(vat.Includs);
            // Assert.Same checks reference identity, so each section must hold the declaration's
            // ReportingInfo object itself, not an equal copy.
            Assert.All(vat.Includs, section => Assert.Same(vat.ReportingInfo, section.ReportingInfo));
        }

        [Fact]
        public void FormsOfTheConfiguration_HaveTheirSchemas_TheirTaxTypes_TheirChecks_AndThePowerOfAttorneyItsForm()
        {
            var forms = Resolve<IFormSchemasFacade>();

            Assert.NotEmpty(forms.GetAllInfosForCreating(null));
            // Every configured form must have a schema, but only forms with CanCreatedByUser set
            // are required to carry a tax type.
            foreach (var form in forms.GetFormsInfo())
                Assert.NotNull(forms.GetXSD(form));
            foreach (var form in forms.GetFormsInfo().Where(f => f.CanCreatedByUser))
                Assert.NotEmpty(form.TaxType());
            var vat = forms.GetFormInfo("1151001", 5.08m);
            Assert.Equal(new[] { "NO", "NDS" }, new[] { vat.TaxType(), vat.TaxSubType() });
            // Each of the four forms, taken at its version, maps to its type and subtype joined by
            // a space, compared in the same order as the forms.
            Assert.Equal(new[] { "SR ZPRUSN", "UT ENVD1", "UT ENVD2", "ON OPDOCNO" },
                new[] { forms.GetFormInfo("1150001", 5.02m), forms.GetFormInfo("1111021", 5.03m), forms.GetFormInfo("1112021", 5.03m), forms.GetFormInfo("1165034", 5.03m) }
                    .Select(form => form.TaxType() + " " + form.TaxSubType()));
            Assert.True(Resolve<IControlChecksInfo>().HasCheckFor("1152017", "5.05"));
            // A minimal document with only a file id, a form version and a KND must pass
            // CheckProcuration with no errors.
            Assert.Empty(Resolve<ITaxTalmetraService>().CheckProcuration(Xml("<Файл ИдФайл=\"1\" ВерсФорм=\"5.02\"><Документ КНД=\"1167005\"/></Файл>")).Errors);
        }
    }
}
