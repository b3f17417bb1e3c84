/*
 * Extracts the recipient from the СвПолДок branch and the GetNp party from the СвНП branch with
 * НПЮЛ and НПФЛ children, querying the XML tree the base constructor loaded from the raw bytes.
 */
namespace LANBEREL.Tax.Transport.Processing.ReplyInfoProviders
{
    public class Knd1184002Provider : XmlTaxFormReplyInfoProvider
    {
        public Knd1184002Provider(byte[] data)
            : base(data)
        {
        }

        public override TaxFormParty GetRecipient()
        {
            // Nothing from the base party is kept; every field is assigned, with null where the
            // attribute is absent.
            var result = base.GetRecipient();

            result.OrgName = this.AttributeValue("/Документ/СвПолДок/ОтпрЮЛ/@НаимОрг");
            result.Inn = this.AttributeValue("/Документ/СвПолДок/ОтпрЮЛ/@ИННЮЛ") ?? this.AttributeValue("/Документ/СвПолДок/ОтпрФЛ/@ИННФЛ");
            result.Kpp = this.AttributeValue("/Документ/СвПолДок/ОтпрЮЛ/@КПП");
            result.FirstName = this.AttributeValue("/Документ/СвПолДок/ОтпрФЛ/ФИО/@Имя");
            result.LastName = this.AttributeValue("/Документ/СвПолДок/ОтпрФЛ/ФИО/@Фамилия");
            result.MiddleName = this.AttributeValue("/Документ/СвПолДок/ОтпрФЛ/ФИО/@Отчество");

            return result;
        }

        public override TaxFormParty GetNp()
        {
            var result = base.GetRecipient();

            result.OrgName = this.AttributeValue("/Документ/СвНП/НПЮЛ/@НаимОрг");
            // Example: with НПЮЛ@ИННЮЛ absent and НПФЛ@ИННФЛ present, Inn gets the НПФЛ value
            // while OrgName and Kpp stay null.
            result.Inn = this.AttributeValue("/Документ/СвНП/НПЮЛ/@ИННЮЛ") ?? this.AttributeValue("/Документ/СвНП/НПФЛ/@ИННФЛ");
            result.Kpp = this.AttributeValue("/Документ/СвНП/НПЮЛ/@КПП");
            result.FirstName = this.AttributeValue("/Документ/СвНП/НПФЛ/ФИО/@Имя");
            result.LastName = this.AttributeValue("/Документ/СвНП/НПФЛ/ФИО/@Фамилия");
            result.MiddleName = this.AttributeValue("/Документ/СвНП/НПФЛ/ФИО/@Отчество");

            return result;
        }
    }
}
