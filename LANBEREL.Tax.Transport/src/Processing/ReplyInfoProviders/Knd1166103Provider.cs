/*
 * Reads the recipient and the GetNp party from a parsed reply, taking the recipient from
 * СвОтпр/СвОтпрЮЛ or СвОтпр/СвОтпрФЛ and the other party from СвНП/НПЮЛ or СвНП/НПФЛ; all lookups
 * go through the base class's AttributeValue on the XML loaded at construction.
 */
namespace LANBEREL.Tax.Transport.Processing.ReplyInfoProviders
{
    public class Knd1166103Provider : XmlTaxFormReplyInfoProvider
    {
        public Knd1166103Provider(byte[] data)
            : base(data)
        {
        }

        public override TaxFormParty GetRecipient()
        {
            // Every field is assigned unconditionally, so nothing from the base party survives and
            // missing attributes become null.
            var result = base.GetRecipient();

            result.OrgName = this.AttributeValue("/Документ/СвОтпр/СвОтпрЮЛ/@НаимОрг");
            result.Inn = this.AttributeValue("/Документ/СвОтпр/СвОтпрЮЛ/@ИННЮЛ") ?? this.AttributeValue("/Документ/СвОтпр/СвОтпрФЛ/@ИННФЛ");
            result.Kpp = this.AttributeValue("/Документ/СвОтпр/СвОтпрЮЛ/@КПП");
            result.FirstName = this.AttributeValue("/Документ/СвОтпр/СвОтпрФЛ/ФИО/@Имя");
            result.LastName = this.AttributeValue("/Документ/СвОтпр/СвОтпрФЛ/ФИО/@Фамилия");
            result.MiddleName = this.AttributeValue("/Документ/СвОтпр/СвОтпрФЛ/ФИО/@Отчество");

            return result;
        }

        public override TaxFormParty GetNp()
        {
            var result = base.GetRecipient();

            result.OrgName = this.AttributeValue("/Документ/СвНП/НПЮЛ/@НаимОрг");
            // When a document has both НПЮЛ and НПФЛ, Inn comes from НПЮЛ while the name parts
            // still come from НПФЛ.
            result.Inn = this.AttributeValue("/Документ/СвНП/НПЮЛ/@ИННЮЛ") ?? this.AttributeValue("/Документ/СвНП/НПФЛ/@ИННФЛ");
            result.Kpp = this.AttributeValue("/Документ/СвНП/НПЮЛ/@КПП");
            result.FirstName = this.AttributeValue("/Документ/СвНП/НПФЛ/ФИО/@Имя");
            result.LastName = this.AttributeValue("/Документ/СвНП/НПФЛ/ФИО/@Фамилия");
            result.MiddleName = this.AttributeValue("/Документ/СвНП/НПФЛ/ФИО/@Отчество");

            return result;
        }
    }
}
