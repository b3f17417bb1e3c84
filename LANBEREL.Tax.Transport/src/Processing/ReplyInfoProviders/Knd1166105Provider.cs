/*
 * Turns a parsed reply into a recipient read from the СвОтпрДок branch and a GetNp party read from
 * the СвНП branch; both getters query the XML tree the base constructor built from the raw bytes,
 * so they can be called any number of times in any order.
 */
namespace LANBEREL.Tax.Transport.Processing.ReplyInfoProviders
{
    public class Knd1166105Provider : XmlTaxFormReplyInfoProvider
    {
        public Knd1166105Provider(byte[] data)
            : base(data)
        {
        }

        public override TaxFormParty GetRecipient()
        {
            // The base party is empty, so the result carries only what these six queries find.
            var result = base.GetRecipient();

            result.OrgName = this.AttributeValue("/Документ/СвОтпрДок/ОтпрЮЛ/@НаимОрг");
            result.Inn = this.AttributeValue("/Документ/СвОтпрДок/ОтпрЮЛ/@ИННЮЛ") ?? this.AttributeValue("/Документ/СвОтпрДок/ОтпрФЛ/@ИННФЛ");
            result.Kpp = this.AttributeValue("/Документ/СвОтпрДок/ОтпрЮЛ/@КПП");
            result.FirstName = this.AttributeValue("/Документ/СвОтпрДок/ОтпрФЛ/ФИО/@Имя");
            result.LastName = this.AttributeValue("/Документ/СвОтпрДок/ОтпрФЛ/ФИО/@Фамилия");
            result.MiddleName = this.AttributeValue("/Документ/СвОтпрДок/ОтпрФЛ/ФИО/@Отчество");

            return result;
        }

        public override TaxFormParty GetNp()
        {
            var result = base.GetRecipient();

            result.OrgName = this.AttributeValue("/Документ/СвНП/НПЮЛ/@НаимОрг");
            // Inn prefers НПЮЛ@ИННЮЛ and uses НПФЛ@ИННФЛ only if the first yields null.
            result.Inn = this.AttributeValue("/Документ/СвНП/НПЮЛ/@ИННЮЛ") ?? this.AttributeValue("/Документ/СвНП/НПФЛ/@ИННФЛ");
            result.Kpp = this.AttributeValue("/Документ/СвНП/НПЮЛ/@КПП");
            result.FirstName = this.AttributeValue("/Документ/СвНП/НПФЛ/ФИО/@Имя");
            result.LastName = this.AttributeValue("/Документ/СвНП/НПФЛ/ФИО/@Фамилия");
            result.MiddleName = this.AttributeValue("/Документ/СвНП/НПФЛ/ФИО/@Отчество");

            return result;
        }
    }
}
