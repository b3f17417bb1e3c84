/*
 * Supplies only the recipient, read from the ОтпрДок branch with ЮЛ and ФЛ children; GetNp is
 * inherited and gives an empty party.
 */
namespace LANBEREL.Tax.Transport.Processing.ReplyInfoProviders
{
    public class Knd1167004Provider : XmlTaxFormReplyInfoProvider
    {
        public Knd1167004Provider(byte[] data)
            : base(data)
        {
        }

        public override TaxFormParty GetRecipient()
        {
            var result = base.GetRecipient();

            result.OrgName = this.AttributeValue("/Документ/ОтпрДок/ЮЛ/@НаимОрг");
            // ФЛ@ИННФЛ is read only when ЮЛ@ИННЮЛ yields null, not when it is an empty string.
            result.Inn = this.AttributeValue("/Документ/ОтпрДок/ЮЛ/@ИННЮЛ") ?? this.AttributeValue("/Документ/ОтпрДок/ФЛ/@ИННФЛ");
            result.Kpp = this.AttributeValue("/Документ/ОтпрДок/ЮЛ/@КПП");
            result.FirstName = this.AttributeValue("/Документ/ОтпрДок/ФЛ/ФИО/@Имя");
            result.LastName = this.AttributeValue("/Документ/ОтпрДок/ФЛ/ФИО/@Фамилия");
            result.MiddleName = this.AttributeValue("/Документ/ОтпрДок/ФЛ/ФИО/@Отчество");

            return result;
        }
    }
}
