/*
 * Runs the in-code check class for the 5.08 VAT declaration format over a declaration and its
 * purchase-book document, and keeps only the result of ratio 1.32. CheckWithPurchaseBook pins
 * schema detection to the 5.08 schema and loads the declaration into a
 * ControlRelationsEnvironment. It then executes the check through InCodeCheckProxy, with the book
 * as the only related document. Each test passes just the КнигаПокуп fragment, and in both of them
 * СумНДСВсКПк equals the sum of the rows' СумНДСВыч.
 */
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
    public class VatBookCheckTests
    {
        /// <summary>
        /// Wraps XML as a DocumentEntity with the given KND, encoded as UTF-8 to match the encoding
        /// the XML itself declares.
        /// </summary>
        private static IDocument Document(string knd, string xml)
        {
            var document = new DocumentEntity(false, null) { Knd = knd };
            var bytes = Encoding.UTF8.GetBytes(xml);
            document.Content.Write(bytes, 0, bytes.Length);
            // Rewound so that a reader starting at the current position sees the whole XML rather
            // than an exhausted stream.
            document.Content.Position = 0;
            return document;
        }

        /// <summary>
        /// A VAT declaration of format 5.08 checked with its purchase book (section 8, index 0000080)
        /// attached: the check reads the book through its format classes.
        /// </summary>
        private static ICameralCheckResult CheckWithPurchaseBook(string book)
        {
            var form = new Mock<IFormInfo>();
            form.Setup(f => f.SchemaResource).Returns("Schemas/NO_NDS_1_003_00_05_08_01.xsd");
            var schemas = new Mock<IFormSchemasFacade>();
            // Whatever stream is passed, detection returns this one form, so the content is read
            // against the 5.08 schema resource.
            schemas.Setup(f => f.DetectForm(It.IsAny<Stream>())).Returns(form.Object);
            var declaration = Document("1151001", "<?xml version=\"1.0\" encoding=\"utf-8\"?><Файл ВерсФорм=\"5.08\"><Документ НомКорр=\"0\" ОтчетГод=\"2024\"><НДС/></Документ></Файл>");
            var searchParams = new Mock<ISearchParamEngineService>();
            var env = new ControlRelationsEnvironment(new DocumentRepresentationService(schemas.Object, searchParams.Object), null, null, searchParams.Object, null);
            env.SetDocument(declaration);
            var check = new InCodeCheckProxy(typeof(NO_NDS_1_003_00_05_08_01_Check).AssemblyQualifiedName, new string[0], new UnityContainer());

            // Single throws unless the check yields exactly one result numbered 1.32, so a missing
            // or duplicated ratio fails the test as well.
            return check.Execute(env, declaration, new[] { Document("0000080", "<?xml version=\"1.0\" encoding=\"utf-8\"?><Файл ВерсФорм=\"5.08\">" +
                "<Документ Индекс=\"0000080\" НомКорр=\"0\" ПризнСвед8=\"0\">" + book + "</Документ></Файл>") }).Single(r => r.CheckNumber == "1.32");
        }

        /// <summary>
        /// The book's total is compared with its rows (ratio 1.32).
        /// </summary>
        [Fact]
        public void VatDeclaration_IsCheckedWithItsPurchaseBook()
        {
            // 300 = 100 + 200, so the total agrees with its rows.
            var result = CheckWithPurchaseBook("<КнигаПокуп СумНДСВсКПк=\"300\"><КнПокСтр СумНДСВыч=\"100\"/><КнПокСтр СумНДСВыч=\"200\"/></КнигаПокуп>");

            Assert.Equal(ControlCheckStatus.Success, result.CheckStatus);
        }

        /// <summary>
        /// Rows carrying the format's two-digit operation codes (01 here) are read and checked.
        /// </summary>
        [Fact]
        public void PurchaseBookWithOperationCode01_IsChecked()
        {
            var result = CheckWithPurchaseBook("<КнигаПокуп СумНДСВсКПк=\"100\"><КнПокСтр СумНДСВыч=\"100\"><КодВидОпер>01</КодВидОпер></КнПокСтр></КнигаПокуп>");

            Assert.Equal(ControlCheckStatus.Success, result.CheckStatus);
        }
    }
}
