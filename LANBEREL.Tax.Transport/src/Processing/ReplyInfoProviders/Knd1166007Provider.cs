/*
 * Pulls the recipient from the СвПол branch and the other party from the СвНП branch of a reply
 * whose XML the base class parsed at construction; each getter re-runs its XPath queries on every
 * call and returns a new party object.
 */
namespace LANBEREL.Tax.Transport.Processing.ReplyInfoProviders
{
    public class Knd1166007Provider : XmlTaxFormReplyInfoProvider
    {
        public Knd1166007Provider(byte[] data)
            : base(data)
        {
        }

        public override TaxFormParty GetRecipient()
        {
            var result = base.GetRecipient();

            result.OrgName = this.AttributeValue("/Документ/СвПол/ОтпрЮЛ/@НаимОрг");
            // Example: a document with only СвПол/ОтпрФЛ@ИННФЛ set yields that value as Inn, with
            // OrgName and Kpp null.
            result.Inn = this.AttributeValue("/Документ/СвПол/ОтпрЮЛ/@ИННЮЛ") ?? this.AttributeValue("/Документ/СвПол/ОтпрФЛ/@ИННФЛ");
            result.Kpp = this.AttributeValue("/Документ/СвПол/ОтпрЮЛ/@КПП");
            result.FirstName = this.AttributeValue("/Документ/СвПол/ОтпрФЛ/ФИО/@Имя");
            result.LastName = this.AttributeValue("/Документ/СвПол/ОтпрФЛ/ФИО/@Фамилия");
            result.MiddleName = this.AttributeValue("/Документ/СвПол/ОтпрФЛ/ФИО/@Отчество");

            return result;
        }

        public override TaxFormParty GetNp()
        {
            // Seeds from the base recipient, which is just a fresh empty party, then fills it from
            // СвНП.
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
