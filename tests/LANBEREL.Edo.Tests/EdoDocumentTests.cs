/*
 * Tests of the XML forms the exchange sends and receives, run against the real serialization
 * service and parser factory rather than mocks. One path writes a form in windows-1251, lets the
 * parser picked for that stream fill a receipt notice, then serializes the notice and reads it
 * back. A second path feeds hand-written XML through Of and ReceivedFile. A third runs the seller
 * and buyer body transforms over an empty body through Filled, with a mocked serializer and
 * document. The encoding, serializer and parser factory are static and shared by every test in the
 * class.
 */
using System;
using System.IO;
using System.Text;
using Edo.Repository.Xml;
using Edo.Repository.Xml.DocumentContentParsing;
using Edo.Repository.Xml.Services;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.FormInfrastructure.SearchParam;
using LANBEREL.Edo.LogicLayer.Document.Transform;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Repository;
using Moq;
using Xunit;
using IZVPOL = Edo.Repository.Xml.Format.IZVPOL;
using SFAKT501 = Edo.Repository.Xml.Format.ON_SFAKT_1_897_01_05_01_01;
using SFAKT = Edo.Repository.Xml.Format.ON_SFAKT_1_897_01_05_02_01;
using KORSFAKT501 = Edo.Repository.Xml.Format.ON_KORSFAKT_1_911_01_05_01_03;
using KORSFAKT = Edo.Repository.Xml.Format.ON_KORSFAKT_1_911_01_05_02_01;

namespace LANBEREL.Edo.Tests
{
    public class EdoDocumentTests
    {
        /// <summary>
        /// Code page 1251 both encodes the input XML and decodes what the serializer writes, so
        /// Cyrillic element names and values compare as written.
        /// </summary>
        static readonly Encoding Windows1251 = Encoding.GetEncoding(1251);
        /// <summary>
        /// xUnit builds a new class instance per test, but these static fields are created once and
        /// reused by all tests.
        /// </summary>
        static readonly XmlSerializationService Serialization = new XmlSerializationService(new XmlSerializersFactory());
        /// <summary>
        /// The factory inspects a stream and returns the parser for its form code and version;
        /// GetParser itself throws for forms it cannot map, as the last test shows.
        /// </summary>
        static readonly DocumentContentParserFactory Parsers = new DocumentContentParserFactory(new EdoSearchParamEngineService());

        static MemoryStream Of(string xml)
        {
            // The declaration names windows-1251 and the bytes are produced with that same code
            // page; if the two disagreed, a reader following the declaration would misread the
            // Cyrillic markup.
            return new MemoryStream(Windows1251.GetBytes("<?xml version='1.0' encoding='windows-1251'?>" + xml));
        }

        // The receipt notice as the exchange builds it before the parser fills in the received file.
        static IZVPOL.Файл Notice()
        {
            // The received-file section СведПолФайл is left unset here, so whatever the tests read
            // from it is what FillConfirmation wrote.
            return new IZVPOL.Файл
            {
                ИдФайл = "DP_IZVPOL_A_B_20240201_N1",
                ВерсПрог = "P1",
                Документ = new IZVPOL.ФайлДокумент
                {
                    УчастЭДО = new IZVPOL.ФайлДокументУчастЭДО { ИдУчастЭДО = "A", Item = new IZVPOL.ЮЛТип { НаимОрг = "Org", ИННЮЛ = "7700000000", КПП = "770001001" } },
                    СвИзвПолуч = new IZVPOL.ФайлДокументСвИзвПолуч { ДатаПол = "01.02.2024", ВремяПол = "10.00.00" }
                }
            };
        }

        static IZVPOL.ФайлДокументСвИзвПолучСведПолФайл ReceivedFile(Stream document, params string[] signs)
        {
            var notice = Notice();
            // An empty params array is passed on as null, not as an empty array; the
            // transfer-document test relies on this to check that a notice without signatures
            // still gets one empty signature element.
            Parsers.GetParser(document).FillConfirmation(notice, signs.Length == 0 ? null : signs);
            return notice.Документ.СвИзвПолуч.СведПолФайл;
        }

        [Fact]
        public void Invoice_ItsXmlIsBuiltAndItsReceiptNoticeIsFilledFromIt()
        {
            // A 5.02 invoice with a correction block, so the notice must pick up both the invoice
            // number and date and the correction number and date.
            var invoice = new SFAKT.Файл
            {
                ИдФайл = "ON_SFAKT_A_B_20240131_F1",
                ВерсПрог = "P1",
                ВерсФорм = SFAKT.ФайлВерсФорм.Item502,
                Документ = new SFAKT.ФайлДокумент
                {
                    КНД = SFAKT.ФайлДокументКНД.Item1115101,
                    СвСчФакт = new SFAKT.ФайлДокументСвСчФакт
                    {
                        НомерСчФ = "42", ДатаСчФ = "31.01.2024", КодОКВ = "643",
                        ИспрСчФ = new SFAKT.ФайлДокументСвСчФактИспрСчФ { НомИспрСчФ = "1", ДатаИспрСчФ = "01.02.2024" }
                    }
                }
            };

            using (Stream xml = Serialization.Serialize(invoice, Windows1251))
            {
                // The cast assumes Serialize returns a MemoryStream; ToArray copies the whole
                // buffer whatever the stream's current position.
                var text = Windows1251.GetString(((MemoryStream)xml).ToArray());
                Assert.Contains("encoding=\"windows-1251\"", text);
                // The enum members Item502 and Item1115101 must be written as their XML values,
                // not as the member names.
                Assert.Contains("ВерсФорм=\"5.02\"", text);
                Assert.Contains("КНД=\"1115101\"", text);

                var notice = Notice();
                Parsers.GetParser(xml).FillConfirmation(notice, new[] { "SIGN1", "SIGN2" });
                // The parser reads the stream to find the form, and the test expects it to be left
                // rewound to the start afterwards.
                Assert.Equal(0, xml.Position);

                // The filled notice goes out and comes back through the format's own serializer.
                using (Stream noticeXml = Serialization.Serialize(notice, Windows1251))
                {
                    var received = Serialization.Deserialize<IZVPOL.Файл>(noticeXml).Документ.СвИзвПолуч.СведПолФайл;
                    // The received file name is the invoice's ИдФайл, and because this invoice has
                    // no document name of its own, НаимДок falls back to that id plus ".xml".
                    Assert.Equal("ON_SFAKT_A_B_20240131_F1", received.ИмяПостФайла);
                    Assert.Equal(new[] { "SIGN1", "SIGN2" }, received.ЭЦППолФайл);
                    Assert.Equal("ON_SFAKT_A_B_20240131_F1.xml", received.ДанПолучДок.НаимДок);
                    Assert.Equal("42", received.ДанПолучДок.НомДок);
                    Assert.Equal("31.01.2024", received.ДанПолучДок.ДатаДок);
                    // The correction number and date come from the ИспрСчФ block, next to the
                    // invoice number and date taken from СвСчФакт.
                    Assert.Equal("1", received.ДанПолучДок.НомИспрСФ);
                    Assert.Equal("01.02.2024", received.ДанПолучДок.ДатаИспрСФ);
                }
            }
        }

        [Fact]
        public void TransferDocument_TheNoticeNamesItByItsOwnNameOrElseByItsFile()
        {
            // НаимДокОпр gives the document its own name, which the notice should use instead of
            // the file id.
            const string named = "<Файл ИдФайл='ON_NSCHFDOPPR_A_B_1' ВерсФорм='5.01' ВерсПрог='P'><Документ КНД='1115131' ДатаИнфПр='31.01.2024' НаимДокОпр='Счет-фактура и документ об отгрузке'><СвСчФакт НомерСчФ='7' ДатаСчФ='31.01.2024'/></Документ></Файл>";
            var file = ReceivedFile(Of(named));
            Assert.Equal("Счет-фактура и документ об отгрузке", file.ДанПолучДок.НаимДок);
            Assert.Equal("7", file.ДанПолучДок.НомДок);
            Assert.Equal("31.01.2024", file.ДанПолучДок.ДатаДок);
            // Without signatures the notice still carries one (empty) signature element.
            Assert.Equal(new[] { string.Empty }, file.ЭЦППолФайл);

            // No НаимДокОпр and no СвСчФакт, so the name falls back to ИдФайл plus ".xml" and the
            // number stays null; one signature "S" is passed so the non-null branch of
            // ReceivedFile is used too.
            const string unnamed = "<Файл ИдФайл='ON_NSCHFDOPPR_A_B_2' ВерсФорм='5.01'><Документ КНД='1115131' ДатаИнфПр='01.02.2024'/></Файл>";
            file = ReceivedFile(Of(unnamed), "S");
            Assert.Equal("ON_NSCHFDOPPR_A_B_2.xml", file.ДанПолучДок.НаимДок);
            Assert.Null(file.ДанПолучДок.НомДок);
        }

        [Fact]
        public void Correction_TheNoticeCarriesTheCorrectionNumbersNotTheInvoiceOnes()
        {
            // A correction form that also repeats the number and date of the invoice it corrects,
            // in НомерСчФ and ДатаСчФ.
            const string correction = "<Файл ИдФайл='ON_KORSFAKT_A_B_3' ВерсФорм='5.02'><Документ КНД='1115108'>"
                + "<СвКСчФ НомерКСчФ='5' ДатаКСчФ='02.02.2024' НомерСчФ='42' ДатаСчФ='31.01.2024'><ИспрКСчФ НомИспрКСчФ='2' ДатаИспрКСчФ='03.02.2024'/></СвКСчФ>"
                + "</Документ></Файл>";
            var doc = ReceivedFile(Of(correction), "S").ДанПолучДок;
            Assert.Equal("5", doc.НомКСФ);
            Assert.Equal("02.02.2024", doc.ДатаКСФ);
            Assert.Equal("2", doc.НомИспрКСФ);
            Assert.Equal("03.02.2024", doc.ДатаИспрКСФ);
            // Although СвКСчФ carries НомерСчФ and ДатаСчФ, the plain number and date fields of
            // the notice must stay null for a correction.
            Assert.Null(doc.НомДок);
            Assert.Null(doc.ДатаДок);
        }

        // The body a transform fills from the own connection, whose address holds region 77 and district "Тверской",
        // and from the buyer, an individual whose Russian address has a house but neither flat nor building.
        static T Filled<T>(UpdateDocBodyMode mode, Func<ISerializationService, UpdateDocBodyMode, AbstractBodyTransform<T>> transform) where T : class, new()
        {
            // The mocked serializer hands this same instance to the transform instead of
            // deserializing Content, so after Transform the test reads back whatever the transform
            // wrote into it.
            var body = new T();
            var serializer = new Mock<ISerializationService>();
            serializer.Setup(s => s.Deserialize<T>(It.IsAny<Stream>())).Returns(body);
            // The factory lambda gives each Serialize call a fresh stream; the setup matches only
            // this body instance.
            serializer.Setup(s => s.Serialize(body, It.IsAny<Encoding>())).Returns(() => new MemoryStream());
            // DefaultValue.Mock makes unset nested properties return mocks rather than null, which
            // lets the chained SetupGet calls below reach Connection.Address and the contracting
            // party, and keeps the transform from meeting nulls in parts the tests leave unset.
            var document = new Mock<IDocument> { DefaultValue = DefaultValue.Mock };
            document.SetupGet(d => d.Content).Returns(new MemoryStream());
            document.SetupGet(d => d.Connection.Address.RegionCode).Returns("77");
            document.SetupGet(d => d.Connection.Address.Region).Returns("Тверской");
            document.SetupGet(d => d.AssociateContractingParty.JuridicalAddress.AddressType).Returns(AddressType.Russian);
            document.SetupGet(d => d.AssociateContractingParty.JuridicalAddress.Home).Returns("5");
            document.SetupGet(d => d.AssociateContractingParty.LegalInfo.PartyLawType).Returns(LawType.Individual);
            document.SetupGet(d => d.AssociateContractingParty.LegalInfo.LastName).Returns("Иванов");
            document.SetupGet(d => d.AssociateContractingParty.LegalInfo.Inn).Returns("500100732259");
            // The mode flags choose what the transform fills: the seller test passes only
            // ConectionInfoUpdate, and the buyer tests add ContractingPartyInfoUpdate.
            transform(serializer.Object, mode).Transform(document.Object);
            return body;
        }

        [Fact]
        public void InvoiceAndCorrection_TheSellerAddressTakesTheRegionCodeAndTheDistrictOfTheOwnCompany()
        {
            var settings = new Mock<IEdoSettingsService>().Object;
            var resources = new Mock<IVariableResources>().Object;
            const UpdateDocBodyMode seller = UpdateDocBodyMode.ConectionInfoUpdate;

            // Four transforms, invoice and correction each in the 501-suffixed and unsuffixed form
            // namespaces; each cast throws InvalidCastException if the transform put another
            // address type in Item, so the casts also check that the Russian address variant was
            // chosen.
            var invoice501 = (SFAKT501.АдрРФТип)Filled(seller, (s, m) => new ComercialInvoicesTransform(s, m, settings, resources)).Документ.СвСчФакт.СвПрод.Адрес.Item;
            var invoice = (SFAKT.АдрРФТип)Filled(seller, (s, m) => new ComercialInvoicesTransform502(s, m, settings, resources)).Документ.СвСчФакт.СвПрод.Адрес.Item;
            var correction501 = (KORSFAKT501.АдрРФТип)Filled(seller, (s, m) => new CorrectiveComercialInvoiceTransform(s, m, settings, resources)).Документ.СвКСчФ.СвПрод.Адрес.Item;
            var correction = (KORSFAKT.АдрРФТип)Filled(seller, (s, m) => new CorrectiveComercialInvoiceTransform502(s, m, settings, resources)).Документ.СвКСчФ.СвПрод.Адрес.Item;

            Assert.Equal(new[] { "77", "77", "77", "77" }, new[] { invoice501.КодРегион, invoice.КодРегион, correction501.КодРегион, correction.КодРегион });
            Assert.Equal(new[] { "Тверской", "Тверской", "Тверской", "Тверской" }, new[] { invoice501.Район, invoice.Район, correction501.Район, correction.Район });
        }

        [Fact]
        public void InvoiceAndCorrection_ABuyerAddressWithoutFlatOrBuildingIsWrittenWithoutThem()
        {
            var settings = new Mock<IEdoSettingsService>().Object;
            var resources = new Mock<IVariableResources>().Object;
            const UpdateDocBodyMode both = UpdateDocBodyMode.ConectionInfoUpdate | UpdateDocBodyMode.ContractingPartyInfoUpdate;

            var invoice501 = (SFAKT501.АдрРФТип)Filled(both, (s, m) => new ComercialInvoicesTransform(s, m, settings, resources)).Документ.СвСчФакт.СвПокуп.Адрес.Item;
            var invoice = (SFAKT.АдрРФТип)Filled(both, (s, m) => new ComercialInvoicesTransform502(s, m, settings, resources)).Документ.СвСчФакт.СвПокуп.Адрес.Item;
            var correction501 = (KORSFAKT501.АдрРФТип)Filled(both, (s, m) => new CorrectiveComercialInvoiceTransform(s, m, settings, resources)).Документ.СвКСчФ.СвПокуп.Адрес.Item;
            var correction = (KORSFAKT.АдрРФТип)Filled(both, (s, m) => new CorrectiveComercialInvoiceTransform502(s, m, settings, resources)).Документ.СвКСчФ.СвПокуп.Адрес.Item;

            Assert.Equal(new[] { "5", "5", "5", "5" }, new[] { invoice501.Дом, invoice.Дом, correction501.Дом, correction.Дом });
            // new string[4] is four nulls, so flat and building must be left null in all four
            // forms, not written as empty strings.
            Assert.Equal(new string[4], new[] { invoice501.Кварт, invoice.Кварт, correction501.Кварт, correction.Кварт });
            Assert.Equal(new string[4], new[] { invoice501.Корпус, invoice.Корпус, correction501.Корпус, correction.Корпус });
        }

        [Fact]
        public void Invoice_AnIndividualBuyerIsWrittenWithItsNameAndInn()
        {
            var settings = new Mock<IEdoSettingsService>().Object;
            var resources = new Mock<IVariableResources>().Object;
            const UpdateDocBodyMode both = UpdateDocBodyMode.ConectionInfoUpdate | UpdateDocBodyMode.ContractingPartyInfoUpdate;

            var invoice501 = Filled(both, (s, m) => new ComercialInvoicesTransform(s, m, settings, resources)).Документ.СвСчФакт;
            var invoice = Filled(both, (s, m) => new ComercialInvoicesTransform502(s, m, settings, resources)).Документ.СвСчФакт;

            // The consignee name is read through the ФИОТип branch and the buyer id through the
            // individual's branch; either cast fails if the transform wrote the organization
            // variant.
            Assert.Equal("Иванов", ((SFAKT501.ФИОТип)invoice501.ГрузПолуч.НаимГОП.Item).Фамилия);
            Assert.Equal("500100732259", ((SFAKT501.СвПродПокТипИдСвСвФЛ)invoice501.СвПокуп.ИдСв.Item).ИННФЛ);
            Assert.Equal("Иванов", ((SFAKT.ФИОТип)invoice.ГрузПолуч.НаимГОП.Item).Фамилия);
            Assert.Equal("500100732259", ((SFAKT.СвПродПокТипИдСвСвФЛ)invoice.СвПокуп.ИдСв.Item).ИННФЛ);
        }

        [Fact]
        public void Parsing_AnUnknownFormAVersionItLacksOrADocumentWithoutFormCodeIsRejected()
        {
            // Each lambda only asks the factory for a parser, so the rejection must happen in
            // GetParser itself; Assert.Throws passes only for exactly ApplicationException, not a
            // subclass.
            var unknown = Assert.Throws<ApplicationException>(() => Parsers.GetParser(Of("<Файл ИдФайл='X' ВерсФорм='5.01'><Документ КНД='9999999'/></Файл>")));
            Assert.Contains("КНД 9999999", unknown.Message);

            // This form code is known (the invoice test wrote it with version 5.02), but not with
            // version 5.01, so the message names the version.
            var version = Assert.Throws<ApplicationException>(() => Parsers.GetParser(Of("<Файл ИдФайл='X' ВерсФорм='5.01'><Документ КНД='1115101'/></Файл>")));
            Assert.Contains("5.01", version.Message);

            // A root with a version but no Документ element has no form code, which gives the
            // fixed message checked below.
            var noCode = Assert.Throws<ApplicationException>(() => Parsers.GetParser(Of("<Файл ИдФайл='X' ВерсФорм='5.02'/>")));
            Assert.Equal("В документе не найдена КНД или версия", noCode.Message);
        }
    }
}
