/*
 * Extracts the recipient and GetNp parties from one reply by fixed XPath strings, using СвОтпрДок
 * for the recipient and СвНП for the other party; the XML has already been parsed by the base
 * constructor, which throws on malformed input before any getter can run.
 */
namespace LANBEREL.Tax.Transport.Processing.ReplyInfoProviders
{
    public class Knd1166106Provider : XmlTaxFormReplyInfoProvider
    {
        public Knd1166106Provider(byte[] data)
            : base(data)
        {
        }

        public override TaxFormParty GetRecipient()
        {
            var result = base.GetRecipient();

            result.OrgName = this.AttributeValue("/Документ/СвОтпрДок/ОтпрЮЛ/@НаимОрг");
            // An ИННЮЛ attribute that exists but is empty is returned as-is, because ?? reacts
            // only to null.
            result.Inn = this.AttributeValue("/Документ/СвОтпрДок/ОтпрЮЛ/@ИННЮЛ") ?? this.AttributeValue("/Документ/СвОтпрДок/ОтпрФЛ/@ИННФЛ");
            result.Kpp = this.AttributeValue("/Документ/СвОтпрДок/ОтпрЮЛ/@КПП");
            result.FirstName = this.AttributeValue("/Документ/СвОтпрДок/ОтпрФЛ/ФИО/@Имя");
            result.LastName = this.AttributeValue("/Документ/СвОтпрДок/ОтпрФЛ/ФИО/@Фамилия");
            result.MiddleName = this.AttributeValue("/Документ/СвОтпрДок/ОтпрФЛ/ФИО/@Отчество");

            return result;
        }

        public override TaxFormParty GetNp()
        {
            // Starts from a new empty party obtained through the base recipient getter.
            var result = base.GetRecipient();

            result.OrgName = this.AttributeValue("/Документ/СвНП/НПЮЛ/@НаимОрг");
            result.Inn = this.AttributeValue("/Документ/СвНП/НПЮЛ/@ИННЮЛ") ?? this.AttributeValue("/Документ/СвНП/НПФЛ/@ИННФЛ");
            result.Kpp = this.AttributeValue("/Документ/СвНП/НПЮЛ/@КПП");
            result.FirstName = this.AttributeValue("/Документ/СвНП/НПФЛ/ФИО/@Имя");
            result.LastName = this.AttributeValue("/Документ/СвНП/НПФЛ/ФИО/@Фамилия");
            result.MiddleName = this.AttributeValue("/Документ/СвНП/НПФЛ/ФИО/@Отчество");

            return result;
        }
    }
}
