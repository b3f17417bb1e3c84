/*
 * Checks the report checks end to end. A report goes through either the XSD-validating reader or
 * the schematron validator, and the errors it collects go to one of two translators: one takes its
 * wording from the schema's annotations, the other from a schema description document. Every case
 * runs on the shared schema and description constants. The tests pin down which error each faulty
 * report yields, the tag path the error carries and the exact message each translator produces.
 * They also cover the cases where a translator finds nothing to say and returns no error at all.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using LANBEREL.TalmetraCore.Entities;
using LANBEREL.TalmetraCore.Enums;
using LANBEREL.TalmetraTranslation;
using Xunit;

namespace LANBEREL.TalmetraCore.Tests
{
    public class TalmetraTests
    {
        // A report schema with annotations and schematron rules in its appinfo, as the tax formats carry them.
        const string Xsd = @"<?xml version='1.0' encoding='utf-8'?>
<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema' xmlns:sch='http://purl.oclc.org/dsdl/schematron'
           xmlns:usch='http://vendor.example/schematron-extensions'>
  <xs:element name='Файл'>
    <xs:annotation>
      <xs:documentation>Файл обмена</xs:documentation>
      <xs:appinfo>
        <sch:pattern>
          <sch:rule context='Файл'>
            <sch:assert test='usch:getFileName() = @ИдФайл'><usch:error path='@ИдФайл'>Имя файла <usch:value-of select='usch:getFileName()'/> не совпадает с ИдФайл</usch:error></sch:assert>
            <sch:assert test='Документ/@Номер != 0'>Номер не может быть нулевым</sch:assert>
            <sch:assert test='Документ/Сумма &gt; 0'><usch:error path='Сумма'>Сумма должна быть больше нуля</usch:error></sch:assert>
          </sch:rule>
        </sch:pattern>
      </xs:appinfo>
    </xs:annotation>
    <xs:complexType>
      <xs:sequence>
        <xs:element name='Документ'>
          <xs:annotation><xs:documentation>Документ</xs:documentation></xs:annotation>
          <xs:complexType>
            <xs:sequence>
              <xs:element name='Сумма' type='xs:decimal'>
                <xs:annotation><xs:documentation>Сумма платежа</xs:documentation></xs:annotation>
              </xs:element>
              <xs:element name='Примечание' minOccurs='0'>
                <xs:simpleType><xs:restriction base='xs:string'><xs:maxLength value='5'/></xs:restriction></xs:simpleType>
              </xs:element>
            </xs:sequence>
            <xs:attribute name='Номер' type='xs:int' use='required'>
              <xs:annotation><xs:documentation>Номер документа</xs:documentation></xs:annotation>
            </xs:attribute>
          </xs:complexType>
        </xs:element>
      </xs:sequence>
      <xs:attribute name='ИдФайл' type='xs:string' use='required'/>
    </xs:complexType>
  </xs:element>
</xs:schema>";

        const string Description = @"<SchemaDescription xmlns='http://vendor.example/SchemaDescription.xsd' SchemaName='Платёж'>
  <Tag Name='Файл' Description='Файл обмена'>
    <Tag Name='Документ' Description='Документ'>
      <Tag Name='Сумма' Description='Сумма документа'/>
      <Tag Name='Сумма' Description='Сумма документа версии 2'><ForVersions><Version>2</Version></ForVersions></Tag>
      <Tag Name='@Номер' Description='Номер документа'>
        <ErrorMessages>
          <ErrorMessage xmlns='http://vendor.example/ErrorMessageTemplates.xsd' ValidationErrorType='RequiredAttributeNotFound'><MessageText>Укажите {0}</MessageText></ErrorMessage>
        </ErrorMessages>
      </Tag>
    </Tag>
  </Tag>
  <ShematronChecks>
    <SchematronCheck Context='Файл' Path='Сумма' Description='Сумма документа должна быть положительной'/>
  </ShematronChecks>
</SchemaDescription>";

        /// <summary>
        /// Meets the schema and all three asserts (Номер 1 is not zero, Сумма 10 is above zero), so
        /// both checks must return no errors for it.
        /// </summary>
        const string Right = "<Файл ИдФайл='F1'><Документ Номер='1'><Сумма>10</Сумма></Документ></Файл>";

        /// <summary>
        /// Static and shared by every test; the same factory builds the XSD, schematron and custom
        /// errors.
        /// </summary>
        static readonly ITalmetraEntitiesFactory Factory = new TalmetraEntitiesFactory();

        /// <summary>
        /// UTF-8 keeps the Cyrillic tag names intact. Each call gives a new stream at position 0,
        /// so a stream is never reused by accident unless a caller passes the same one twice.
        /// </summary>
        static Stream Of(string text)
        {
            return new MemoryStream(Encoding.UTF8.GetBytes(text));
        }

        /// <summary>
        /// Validation happens while the reader is read through to the end. Errors are gathered in
        /// reader.Errors rather than thrown, which is why invalid reports still reach the asserts.
        /// </summary>
        static List<ITalmetraError> CheckByXsd(string xml, Stream xsd)
        {
            IXsdValidatingXMLReader reader = new TalmetraValidatingReaderFactory(Factory).GetReader(Of(xml), xsd);
            // The empty body is deliberate, since each Read is what drives the checks.
            while (reader.Read())
            {
            }
            return reader.Errors;
        }

        static List<ITalmetraError> CheckBySchematron(string xml)
        {
            // The validator gets the schema itself, because the schematron rules live in its
            // appinfo rather than in a separate file.
            return new UschSchematronValidator("LANBEREL.TalmetraCore.Schematron.XsltImplementation.Templates.", Factory)
                .Validate(Of(xml), Of(Xsd));
        }

        static List<string> Translate(ITalmetraTranslator translator, IEnumerable<ITalmetraError> errors)
        {
            // SelectMany is used because a translator returns zero or more errors for each input.
            // An error it cannot translate yields nothing and drops out of the list, which the
            // Assert.Empty cases rely on. Only the descriptions are kept for comparison.
            return errors.SelectMany(translator.Translate).Select(e => e.Description).ToList();
        }

        static List<string> TranslateByAnnotations(string xml)
        {
            // The reader and the annotation translator are handed the same schema stream object.
            Stream xsd = Of(Xsd);
            List<ITalmetraError> errors = CheckByXsd(xml, xsd);
            return Translate(new ByAnnatationTranslator(xsd), errors);
        }

        static List<string> TranslateByDescription(IEnumerable<ITalmetraError> errors, string version = "")
        {
            // The empty version is the default. With it the unversioned Сумма entry applies, as in
            // the missing-element test ("Сумма документа", not "версии 2").
            return Translate(new BySchemaDescriptionTranslator(Of(Description), version), errors);
        }

        [Fact]
        public void XsdCheck_RightReportIsClean_WrongValuesAreTranslatedByAnnotations()
        {
            // Номер='x' fails xs:int and Сумма='abc' fails xs:decimal. Each message puts the
            // schema annotation into a fixed phrase: an attribute is called реквизит and an
            // element элемент. The attribute error comes first, in document order.
            Assert.Empty(CheckByXsd(Right, Of(Xsd)));

            Assert.Equal(new[] { "Неверное значение реквизита «Номер документа»", "Неверное значение элемента «Сумма платежа»" },
                TranslateByAnnotations("<Файл ИдФайл='F1'><Документ Номер='x'><Сумма>abc</Сумма></Документ></Файл>"));
        }

        [Fact]
        public void SchematronCheck_RightReportPasses_FailedRuleIsTranslatedByDescription()
        {
            // A Сумма of -5 breaks only the third assert, which carries a usch:error with a path.
            Assert.Empty(CheckBySchematron(Right));

            List<ITalmetraError> errors = CheckBySchematron("<Файл ИдФайл='F1'><Документ Номер='1'><Сумма>-5</Сумма></Документ></Файл>");

            // TargetTag comes from the error path and Description from the error text. The
            // description translator matches the error's context Файл and path Сумма against the
            // SchematronCheck entry and replaces the text with that entry's description.
            var error = (ISchematronTalmetraError)Assert.Single(errors);
            Assert.Equal("Сумма", error.TargetTag);
            Assert.Equal("Сумма должна быть больше нуля", error.Description);
            Assert.Contains("Файл", error.Context);
            Assert.Equal(new[] { "Сумма документа должна быть положительной" }, TranslateByDescription(errors));
        }

        [Fact]
        public void DescriptionTranslator_UsesTagOverrideElseDefaultTemplate()
        {
            // Документ lacks the required Номер, and Примечание stands where Сумма must come
            // first, so there are two errors. @Номер has a message override and becomes "Укажите "
            // plus its description. Сумма has none, so it takes the default missing-element phrase
            // with the unversioned description.
            List<ITalmetraError> errors = CheckByXsd("<Файл ИдФайл='F1'><Документ><Примечание>q</Примечание></Документ></Файл>", Of(Xsd));

            Assert.Equal(new[] { "Укажите Номер документа", "Отсутствует обязательный элемент «Сумма документа»" },
                TranslateByDescription(errors));
        }

        [Fact]
        public void SchematronCheck_AssertWithoutErrorPathGivesItsTextAsTagAndDescription()
        {
            // Номер 0 breaks the second assert, which has no usch:error. Its whole text therefore
            // serves as both TargetTag and Description. No SchematronCheck entry has that path, so
            // the translation is empty.
            List<ITalmetraError> errors = CheckBySchematron("<Файл ИдФайл='F1'><Документ Номер='0'><Сумма>5</Сумма></Документ></Файл>");

            var error = (ISchematronTalmetraError)Assert.Single(errors);
            Assert.Equal("Номер не может быть нулевым", error.TargetTag);
            Assert.Equal("Номер не может быть нулевым", error.Description);
            Assert.Empty(TranslateByDescription(errors));
        }

        /// <summary>
        /// Each case yields exactly one error of the given type. The path is a chain from the root
        /// through NextTag. A missing node still gets its schema annotation, while an undeclared
        /// attribute or element is named as it appears. Two Документ elements where the sequence
        /// allows one give KnownExtraCount on Документ. An unknown trailing element gives
        /// UnknownExtraCount, and its quoted name stays quoted in the message.
        /// </summary>
        [Theory]
        [InlineData("<Документ Номер='1'><Примечание>q</Примечание></Документ>", ValidationErrorType.RequiredChildElementNotFound, "Файл/Документ/Сумма", "Отсутствует обязательный элемент «Сумма платежа»")]
        [InlineData("<Документ Номер='1'/>", ValidationErrorType.IncompleteElementContent, "Файл/Документ/Сумма", "Не заполнен обязательный элемент «Сумма платежа»")]
        [InlineData("<Документ Номер='1' Ещё='2'><Сумма>1</Сумма></Документ>", ValidationErrorType.UndeclaredAttribute, "Файл/Документ/Ещё", "Недопустимый реквизит «Ещё»")]
        [InlineData("<Документ Номер='1'><Сумма>1</Сумма></Документ><Документ Номер='2'><Сумма>1</Сумма></Документ>", ValidationErrorType.InvalidElementContent_KnownExtraCount, "Файл/Документ", "Превышено допустимое количество элементов «Документ»")]
        [InlineData("<Документ Номер='1'><Сумма>1</Сумма></Документ><Хвост/>", ValidationErrorType.InvalidElementContent_UnknownExtraCount, "Файл/Хвост", "Недопустимый элемент «'Хвост'»")]
        public void XsdCheck_MissingAndUnknownNodesGetPathAndAnnotationFromSchema(string document, ValidationErrorType type, string path, string translated)
        {
            Stream xsd = Of(Xsd);
            List<ITalmetraError> errors = CheckByXsd("<Файл ИдФайл='F1'>" + document + "</Файл>", xsd);

            var error = (IXsdTalmetraError)Assert.Single(errors);
            Assert.Equal(type, error.ErrorType);
            ITagPath tagPath = Assert.Single(error.TagPathes);
            var tags = new List<string>();
            // Walks the linked path from the root tag to its last NextTag, which is null.
            for (ITagPath tag = tagPath; tag != null; tag = tag.NextTag)
            {
                // Attribute steps carry a leading '@' and unknown names come quoted, so both marks
                // are stripped before the path is compared.
                tags.Add(tag.Tag.TrimStart('@').Trim('\''));
            }
            Assert.Equal(path, string.Join("/", tags));
            Assert.Equal(new[] { translated }, Translate(new ByAnnatationTranslator(xsd), errors));
        }

        [Fact]
        public void Translators_WithoutAnnotationOrDescription_LeaveTheErrorAsItIs()
        {
            // Примечание has neither an annotation in the schema nor an entry in the description.
            List<ITalmetraError> errors = CheckByXsd("<Файл ИдФайл='F1'><Документ Номер='1'><Сумма>1</Сумма><Примечание>длинный текст</Примечание></Документ></Файл>", Of(Xsd));
            // The note text is longer than maxLength 5, so the value is invalid. Примечание has no
            // annotation and no description entry.
            var error = (IXsdTalmetraError)Assert.Single(errors);
            Assert.Equal(ValidationErrorType.InvalidElementValue, error.ErrorType);

            Assert.Empty(TranslateByAnnotations("<Файл ИдФайл='F1'><Документ Номер='1'><Сумма>1</Сумма><Примечание>длинный текст</Примечание></Документ></Файл>"));
            Assert.Empty(TranslateByDescription(errors));
            // Translating returns new errors and leaves the original unmarked; its own description
            // still names the element.
            Assert.False(error.Translated);
            Assert.Contains("Примечание", error.Description);

            // An undeclared root has no tag progress yet, so the error carries no path to translate.
            List<ITalmetraError> rootErrors = CheckByXsd("<Отчёт><Документ/></Отчёт>", Of(Xsd));
            // The root Отчёт is not declared, so the first error is UndeclaredElement. It has an
            // empty path, which leaves the translator nothing to match.
            Assert.Equal(ValidationErrorType.UndeclaredElement, ((IXsdTalmetraError)rootErrors.First()).ErrorType);
            Assert.Empty(((IXsdTalmetraError)rootErrors.First()).TagPathes);
            Assert.Empty(TranslateByDescription(rootErrors));

            // Custom errors are never translated.
            ITalmetraError custom = Factory.GetCustomTalmetraError("Схема документа не найдена!");
            // Both translators return nothing for a custom error, whatever its text.
            Assert.Empty(TranslateByDescription(new[] { custom }));
            Assert.Empty(new ByAnnatationTranslator(Of(Xsd)).Translate(custom));
        }

        [Theory]
        [InlineData("2", "Неверное значение элемента «Сумма документа версии 2»")]
        [InlineData("1", "Неверное значение элемента «Сумма документа»")]
        public void DescriptionTranslator_PrefersTagOfSchemaVersion(string version, string translated)
        {
            // Сумма='abc' gives one invalid-value error. Version "2" picks the entry under
            // ForVersions 2, and "1" falls back to the entry that has no ForVersions.
            List<ITalmetraError> errors = CheckByXsd("<Файл ИдФайл='F1'><Документ Номер='1'><Сумма>abc</Сумма></Документ></Файл>", Of(Xsd));

            Assert.Equal(new[] { translated }, TranslateByDescription(errors, version));
        }
    }
}
