/*
 * Extracts the recipient from the СвОтпрДок branch and the GetNp party from the СвАдр branch of a
 * reply whose XML the base constructor parsed; the getters only read that tree, and each call
 * returns a newly filled party.
 */
namespace LANBEREL.Tax.Transport.Processing.ReplyInfoProviders
{
    public class Knd1167003Provider : XmlTaxFormReplyInfoProvider
    {
        public Knd1167003Provider(byte[] data)
            : base(data)
        {
        }

        public override TaxFormParty GetRecipient()
        {
            // Overwrites all six fields of the empty base party; an attribute absent from the
            // document leaves its field null.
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

            result.OrgName = this.AttributeValue("/Документ/СвАдр/ЮЛ/@НаимОрг");
            // Example: with only СвАдр/ФЛ present, ИННЮЛ yields null and Inn is taken from
            // ФЛ@ИННФЛ.
            result.Inn = this.AttributeValue("/Документ/СвАдр/ЮЛ/@ИННЮЛ") ?? this.AttributeValue("/Документ/СвАдр/ФЛ/@ИННФЛ");
            result.Kpp = this.AttributeValue("/Документ/СвАдр/ЮЛ/@КПП");
            result.FirstName = this.AttributeValue("/Документ/СвАдр/ФЛ/ФИО/@Имя");
            result.LastName = this.AttributeValue("/Документ/СвАдр/ФЛ/ФИО/@Фамилия");
            result.MiddleName = this.AttributeValue("/Документ/СвАдр/ФЛ/ФИО/@Отчество");

            return result;
        }
    }
}
