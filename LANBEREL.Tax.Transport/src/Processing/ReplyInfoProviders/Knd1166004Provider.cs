/*
 * Reads the sending party of an XML tax reply. GetRecipient takes the party built by the base
 * provider and overwrites its organisation name, Inn, Kpp and the three name parts with attributes
 * under /Документ/СвОтпр.
 */
namespace LANBEREL.Tax.Transport.Processing.ReplyInfoProviders
{
    public class Knd1166004Provider : XmlTaxFormReplyInfoProvider
    {
        public Knd1166004Provider(byte[] data)
            :base(data)
        {
        }


        public override TaxFormParty GetRecipient()
        {
            var recipient = base.GetRecipient();

            recipient.OrgName = AttributeValue("/Документ/СвОтпр/ОтпрЮЛ/@НаимОрг");
            // Inn comes from the ОтпрФЛ ИННФЛ attribute only when the ОтпрЮЛ ИННЮЛ lookup yields
            // null.
            recipient.Inn = AttributeValue("/Документ/СвОтпр/ОтпрЮЛ/@ИННЮЛ") ?? AttributeValue("/Документ/СвОтпр/ОтпрФЛ/@ИННФЛ");
            recipient.Kpp = AttributeValue("/Документ/СвОтпр/ОтпрЮЛ/@КПП");
            recipient.FirstName = AttributeValue("/Документ/СвОтпр/ОтпрФЛ/ФИО/@Имя");
            recipient.LastName = AttributeValue("/Документ/СвОтпр/ОтпрФЛ/ФИО/@Фамилия");
            recipient.MiddleName = AttributeValue("/Документ/СвОтпр/ОтпрФЛ/ФИО/@Отчество");

            return recipient;
        }
    }
}
