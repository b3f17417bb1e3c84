/*
 * Maps one reply document onto two parties by XPath: the СвОтпр branch becomes the recipient and
 * the СвНП branch the party returned by GetNp, with the ЮЛ element supplying name, Inn and Kpp and
 * the ФЛ element supplying Inn and the three name parts.
 */
namespace LANBEREL.Tax.Transport.Processing.ReplyInfoProviders
{
    public class Knd1166009Provider : XmlTaxFormReplyInfoProvider
    {
        public Knd1166009Provider(byte[] data)
            : base(data)
        {
        }

        public override TaxFormParty GetRecipient()
        {
            var result = base.GetRecipient();

            // OrgName and Kpp come only from ОтпрЮЛ, so for a document with just ОтпрФЛ they stay
            // null.
            result.OrgName = this.AttributeValue("/Документ/СвОтпр/ОтпрЮЛ/@НаимОрг");
            result.Inn = this.AttributeValue("/Документ/СвОтпр/ОтпрЮЛ/@ИННЮЛ") ?? this.AttributeValue("/Документ/СвОтпр/ОтпрФЛ/@ИННФЛ");
            result.Kpp = this.AttributeValue("/Документ/СвОтпр/ОтпрЮЛ/@КПП");
            result.FirstName = this.AttributeValue("/Документ/СвОтпр/ОтпрФЛ/ФИО/@Имя");
            result.LastName = this.AttributeValue("/Документ/СвОтпр/ОтпрФЛ/ФИО/@Фамилия");
            result.MiddleName = this.AttributeValue("/Документ/СвОтпр/ОтпрФЛ/ФИО/@Отчество");

            return result;
        }

        public override TaxFormParty GetNp()
        {
            var result = base.GetRecipient();

            result.OrgName = this.AttributeValue("/Документ/СвНП/НПЮЛ/@НаимОрг");
            // Falls back to НПФЛ@ИННФЛ only when НПЮЛ@ИННЮЛ yields null.
            result.Inn = this.AttributeValue("/Документ/СвНП/НПЮЛ/@ИННЮЛ") ?? this.AttributeValue("/Документ/СвНП/НПФЛ/@ИННФЛ");
            result.Kpp = this.AttributeValue("/Документ/СвНП/НПЮЛ/@КПП");
            result.FirstName = this.AttributeValue("/Документ/СвНП/НПФЛ/ФИО/@Имя");
            result.LastName = this.AttributeValue("/Документ/СвНП/НПФЛ/ФИО/@Фамилия");
            result.MiddleName = this.AttributeValue("/Документ/СвНП/НПФЛ/ФИО/@Отчество");

            return result;
        }
    }
}
