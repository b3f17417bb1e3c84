/*
 * Reads the recipient from СвОтпрДок and the GetNp party from the СвАдр branch, where the child
 * elements are plain ЮЛ and ФЛ rather than prefixed names; both getters query the XML tree the
 * base constructor loaded.
 */
namespace LANBEREL.Tax.Transport.Processing.ReplyInfoProviders
{
    public class Knd1167001Provider : XmlTaxFormReplyInfoProvider
    {
        public Knd1167001Provider(byte[] data)
            : base(data)
        {
        }

        public override TaxFormParty GetRecipient()
        {
            var result = base.GetRecipient();

            // Each field is set from its own query, so a document carrying both ОтпрЮЛ and ОтпрФЛ
            // yields a party with OrgName, Kpp and Inn from ОтпрЮЛ and the names from ОтпрФЛ.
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
            // ФЛ@ИННФЛ is consulted only when ЮЛ@ИННЮЛ is missing.
            result.Inn = this.AttributeValue("/Документ/СвАдр/ЮЛ/@ИННЮЛ") ?? this.AttributeValue("/Документ/СвАдр/ФЛ/@ИННФЛ");
            result.Kpp = this.AttributeValue("/Документ/СвАдр/ЮЛ/@КПП");
            result.FirstName = this.AttributeValue("/Документ/СвАдр/ФЛ/ФИО/@Имя");
            result.LastName = this.AttributeValue("/Документ/СвАдр/ФЛ/ФИО/@Фамилия");
            result.MiddleName = this.AttributeValue("/Документ/СвАдр/ФЛ/ФИО/@Отчество");

            return result;
        }
    }
}
