/*
 * Tests the form infrastructure on small in-memory XML documents. It covers the search engine that
 * reads parameter values by per-form paths, form detection and file naming through the facade and
 * name creators, and the schema repository's handling of schemas that include each other. It also
 * covers the factory that turns form parameters into naming parameters. Document assembles a form
 * document and Of turns it into a windows-1251 stream matching the encoding it declares, and one
 * engine instance serves every test. FormInfoRepositoryOf replaces the embedded form configuration
 * with a test string, which Read must store before the instance is built.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using LANBEREL.Edo.FormInfrastructure.Entities;
using LANBEREL.Edo.FormInfrastructure.Formservice;
using LANBEREL.Edo.FormInfrastructure.Formservice.Facade;
using LANBEREL.Edo.FormInfrastructure.SearchParam;
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Utility.Collections;
using Xunit;

namespace LANBEREL.FormInfrastructure.Tests
{
    public class FormInfrastructureTests
    {
        // A seller's universal transfer document (form 1115131, version 5.01) and a correction document (1115133).
        static string Document(string knd, string version, string body)
        {
            // Values are inserted unescaped inside single-quoted attributes, and the body is
            // inserted as raw markup, so callers pass only digits and dots for the code and
            // version.
            return "<?xml version='1.0' encoding='windows-1251'?><Файл ИдФайл='F1' ВерсФорм='" + version + "' ВерсПрог='P1'>"
                   + "<Документ КНД='" + knd + "' Функция='СЧФДОП'>" + body + "</Документ></Файл>";
        }

        /// <summary>
        /// A plain string, so each call to Of wraps it in a fresh stream and no test's reading
        /// position carries over to another.
        /// </summary>
        static readonly string Upd = Document("1115131", "5.01", "<СвСчФакт НомерСчФ='42' ДатаСчФ='31.01.2024'/>");

        static MemoryStream Of(string xml)
        {
            // Code page 1251 makes the bytes agree with the encoding the XML declaration names, so
            // the Cyrillic element and attribute names decode as written.
            return new MemoryStream(Encoding.GetEncoding(1251).GetBytes(xml));
        }

        /// <summary>
        /// One engine serves all tests, each of which hands it a new stream.
        /// </summary>
        static readonly EdoSearchParamEngineService Search = new EdoSearchParamEngineService();

        /// <summary>
        /// The expected names in the tests are assembled from these four values. After the form
        /// prefix come sender, recipient, the date as eight digits year-month-day, and the file
        /// name, joined by underscores.
        /// </summary>
        static IParamsCatalog<FormNameCreateParams> NameParams()
        {
            return new ParamsCatalog<FormNameCreateParams>()
                .AddParameter(FormNameCreateParams.FormDate, new DateTime(2024, 1, 31))
                .AddParameter(FormNameCreateParams.DocumentSenderId, "SENDER")
                .AddParameter(FormNameCreateParams.DocumentRecipientId, "RECIPIENT")
                .AddParameter(FormNameCreateParams.DocumentFileName, "F1");
        }

        // The configuration of the forms read from a given XML instead of the embedded one.
        class FormInfoRepositoryOf : EdoFormInfoRepository
        {
            /// <summary>
            /// Read stores the XML here before constructing, and the unknown-creator test expects
            /// its failure from Read itself, so the configuration is read while the instance is
            /// built. Being thread-static, tests running on other threads keep their own XML.
            /// </summary>
            [ThreadStatic] static string _xml;

            /// <summary>
            /// Private, so instances come only through Read, which sets the XML first.
            /// </summary>
            FormInfoRepositoryOf() { }

            public static FormInfoRepositoryOf Read(string xml)
            {
                _xml = xml;
                return new FormInfoRepositoryOf();
            }

            protected override Stream FormInfoXmlStream
            {
                // Each access returns a new stream starting at position zero. The test
                // configurations carry no XML declaration, so the UTF-8 bytes are read as they
                // are.
                get { return new MemoryStream(Encoding.UTF8.GetBytes(_xml)); }
            }
        }

        [Fact]
        public void SearchParam_ValuesOfADocumentAreFoundByTheirPaths()
        {
            var stream = Of(Upd);
            // Moving the position off zero shows that the engine reads from the document's start
            // wherever the caller left the stream, and the last assertion expects the position
            // restored to 7 afterwards.
            stream.Position = 7;

            Assert.Equal("1115131", Search.GetParamValue(stream, TaxParamNames.KND));
            Assert.Equal("5.01", Search.GetParamValue(stream, TaxParamNames.VersForm));
            Assert.Equal("42", Search.GetParamValue(stream, TaxParamNames.DocumentNumber));
            Assert.Equal(7, stream.Position);
        }

        [Fact]
        public void SearchParam_FormCodeAndVersionChooseTheFormsOwnPaths()
        {
            var correction = Document("1115133", "5.01", "<СвКСчФ НомерКСчФ='7' ДатаКСчФ='01.02.2024'/>");
            Assert.Equal("7", Search.GetParamValue(Of(correction), TaxParamNames.DocumentNumber));
            // The correction form, code 1115133 at version 5.01, has its own single path for the
            // document date, pointing at the correction element rather than the invoice one.
            Assert.Equal(new[] { "Файл/Документ/СвКСчФ/@ДатаКСчФ" }, Search.GetParamPathes(Of(correction), TaxParamNames.DocumentDate));

            // Another version of the same form has no paths of its own: the default ones apply.
            var otherVersion = Document("1115133", "5.02", "<СвСчФакт НомерСчФ='8'/>");
            Assert.Equal("8", Search.GetParamValue(Of(otherVersion), TaxParamNames.DocumentNumber));
        }

        [Fact]
        public void SearchParam_AMissingParameterOrUnreadableDocumentGivesNull()
        {
            // An empty body has no invoice element, so the number path matches nothing and null
            // comes back rather than an exception.
            Assert.Null(Search.GetParamValue(Of(Document("1115131", "5.01", "")), TaxParamNames.DocumentNumber));
            // A parameter for which the form defines no path also gives null.
            Assert.Null(Search.GetParamValue(Of(Upd), TaxParamNames.CompId));
            // Truncated XML that cannot be parsed gives null as well.
            Assert.Null(Search.GetParamValue(Of("<Файл ВерсФорм='5.01'><Документ"), TaxParamNames.DocumentNumber));
            // The path overload with a file that does not exist, a fresh GUID name in the temp
            // folder, gives null too.
            Assert.Null(Search.GetParamValue(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml"), TaxParamNames.KND));
        }

        [Fact]
        public void NameCreation_ADetectedFormNamesTheDocument()
        {
            var forms = new GetFormsInfo(new EdoFormInfoRepository());
            // Detection here uses only the search engine and the form list, so the first argument
            // is left null.
            var facade = new FormSchemasFacade(null, Search, forms);

            IFormInfo form = facade.DetectForm(Of(Upd));

            // The key is the configured form for code 1115131 at version 5.01, found from the
            // values the engine reads out of the stream.
            Assert.Equal("ON_NSCHFDOPPR_1_997_01_05_01_03", form.Key);
            // Traced: the form's prefix, then SENDER, RECIPIENT, the eight-digit date and F1, all
            // joined by underscores.
            Assert.Equal("ON_NSCHFDOPPR_SENDER_RECIPIENT_20240131_F1", form.NameCreator.CreateFormName(NameParams()));
        }

        [Fact]
        public void NameCreation_FlagsChangeThePrefixAndAMissingParameterGivesNoName()
        {
            // Taken straight from the embedded configuration, not by detection. Single requires
            // exactly one configured form with this code.
            var form = new EdoFormInfoRepository().GetAll().Single(f => f.KND == "1115133");

            var marked = NameParams()
                .AddParameter(FormNameCreateParams.IsMarkCheckForm, true)
                .AddParameter(FormNameCreateParams.IsTalmetraProsForm, true);
            // With both flags set the MARK suffix is used, not PROS.
            Assert.Equal("ON_NKORSCHFDOPPRMARK_SENDER_RECIPIENT_20240131_F1", form.NameCreator.CreateFormName(marked));
            // The flag here is the string "true" rather than a bool, and the creator still adds
            // the PROS suffix.
            Assert.Equal("ON_NKORSCHFDOPPRPROS_SENDER_RECIPIENT_20240131_F1",
                form.NameCreator.CreateFormName(NameParams().AddParameter(FormNameCreateParams.IsTalmetraProsForm, "true")));

            var noDate = NameParams();
            noDate.RemoveParameter(FormNameCreateParams.FormDate);
            // Without any one required parameter, here the date, the creator returns an empty
            // string instead of throwing.
            Assert.Equal(string.Empty, form.NameCreator.CreateFormName(noDate));
        }

        [Fact]
        public void NameCreation_AnUnknownFormIsNotDetectedAndAFormWithoutItsCreatorGetsTheDefaultOne()
        {
            var facade = new FormSchemasFacade(null, Search, new GetFormsInfo(new EdoFormInfoRepository()));
            // A form code absent from the embedded configuration makes detection return null.
            Assert.Null(facade.DetectForm(Of(Document("1115999", "5.01", ""))));

            // A minimal configuration with a default name creator and check strategy and one
            // reporting entry linked by its code. It has one schema whose inner content comes
            // through the {0} placeholder.
            const string config = "<Schemas xmlns='http://www.quavomex.ru/Schema/edo/configuration'>"
                + "<DefaultConfiguration NameCreator='LANBEREL.Edo.FormInfrastructure.NameCreators.DefaultEdoNameCreator' CheckStrategy='ByShemaCheckStrategy'/>"
                + "<ReportingInfo KND='1115999'><Label>Новая форма</Label></ReportingInfo>"
                + "<Schema Key='NEW' Version='1.00' Schema='NEW.xsd' Form='NEW.xaml' ReportingInfo='1115999'>{0}</Schema></Schemas>";

            // With an empty placeholder the schema names no creator of its own, so the default one
            // applies. The label comes from the reporting entry the schema links to by code.
            var form = FormInfoRepositoryOf.Read(string.Format(config, "")).GetAll().Single();
            Assert.Equal("Новая форма", form.Label);
            // The default creator's name is a fixed prefix followed by a lowercase 36-character
            // GUID.
            Assert.Matches("^EDO_[0-9a-f-]{36}$", form.NameCreator.CreateFormName(NameParams()));

            var unknownCreator = string.Format(config, "<Editor NameCreator='LANBEREL.Edo.FormInfrastructure.NameCreators.NoSuchCreator'/>");
            // A creator type name that cannot be resolved fails while the repository is built.
            // ThrowsAny also accepts types derived from TypeLoadException.
            Assert.ThrowsAny<TypeLoadException>(() => FormInfoRepositoryOf.Read(unknownCreator));
        }

        [Fact]
        public void XsdRepository_SchemasThatIncludeEachOtherAreLoadedOnce()
        {
            // Shared opening of both schemas, left unclosed so each one appends its own
            // attributes.
            const string xs = "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema' elementFormDefault='qualified'";
            var schemas = new Dictionary<string, string>
            {
                { "main.xsd", xs + " xmlns='urn:main' targetNamespace='urn:main'><xs:include schemaLocation='part.xsd'/></xs:schema>" },
                // The included part declares no default namespace and includes the main schema back.
                { "part.xsd", xs + "><xs:include schemaLocation='main.xsd'/><xs:simpleType name='Code'><xs:restriction base='xs:string'/></xs:simpleType></xs:schema>" },
            };
            // Schemas are served from the dictionary by name, so a name not in it would throw
            // KeyNotFoundException.
            var repository = new Data.XsdRepository(name => new MemoryStream(Encoding.UTF8.GetBytes(schemas[name])));

            // Though each schema includes the other, loading ends and yields each schema once.
            var loaded = repository.Load("main.xsd").ToList();

            // The requested schema comes first and is marked main, and the included one follows.
            Assert.Equal(new[] { true, false }, loaded.Select(s => s.IsMain));
            // The part's one simple type is found in its type elements even though the part
            // declares no namespace of its own.
            Assert.Equal("Code", loaded[1].TypesElements.Single().Attribute("name").Value);
        }

        [Fact]
        public void FormNameParams_TheRepresentativeNamesTheSenderWhenThereIsOne()
        {
            var factory = new FormNameParamsFactory();
            var formParams = new ParamsCatalog<object>()
                .AddParameter(FormParams.FormParams.Shared.abonentinn, "500100732259")
                .AddParameter(FormParams.FormParams.Shared.abonentkpp, "500101001");

            // With only the abonent's number and code given, the factory describes the abonent and
            // reports it as an individual.
            var abonent = factory.CreateParams(formParams);
            Assert.Equal(true, abonent.GetParameter(FormNameCreateParams.IsIndividual));
            Assert.Equal("500100732259", abonent.GetParameter(FormNameCreateParams.Inn));

            // A representative of the legal law type now takes the abonent's place. Its number is
            // used, it is not an individual, and its code stays null because none was given.
            formParams.AddParameter(FormParams.FormParams.Representative.representativelawtype, "legal")
                .AddParameter(FormParams.FormParams.Representative.representativeinn, "7707083893");
            var representative = factory.CreateParams(formParams);
            Assert.Equal(false, representative.GetParameter(FormNameCreateParams.IsIndividual));
            Assert.Equal("7707083893", representative.GetParameter(FormNameCreateParams.Inn));
            Assert.Null(representative.GetParameter(FormNameCreateParams.Kpp));
        }
    }
}
