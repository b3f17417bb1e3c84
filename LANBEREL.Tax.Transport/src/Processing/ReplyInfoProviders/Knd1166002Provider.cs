/*
 * Reads party details from an XML tax reply. GetRecipient fills a party from the СвОтпр branch,
 * and GetNp fills one from the СвНП branch. Each starts from the party object returned by
 * base.GetRecipient and overwrites six fields with attribute lookups.
 */
namespace LANBEREL.Tax.Transport.Processing.ReplyInfoProviders
{
    public class Knd1166002Provider : XmlTaxFormReplyInfoProvider
    {
        public Knd1166002Provider(byte[] data)
            :base(data)
        {
        }


        public override TaxFormParty GetRecipient()
        {
            var recipient = base.GetRecipient();

            recipient.OrgName = AttributeValue("/Документ/СвОтпр/ОтпрЮЛ/@НаимОрг");
            // The ИННЮЛ attribute of ОтпрЮЛ is tried first. Only when that lookup yields null does
            // the ИННФЛ attribute of ОтпрФЛ supply Inn, so a document carrying both gives the
            // ОтпрЮЛ value.
            recipient.Inn = AttributeValue("/Документ/СвОтпр/ОтпрЮЛ/@ИННЮЛ") ?? AttributeValue("/Документ/СвОтпр/ОтпрФЛ/@ИННФЛ");
            recipient.Kpp = AttributeValue("/Документ/СвОтпр/ОтпрЮЛ/@КПП");
            recipient.FirstName = AttributeValue("/Документ/СвОтпр/ОтпрФЛ/ФИО/@Имя");
            recipient.LastName = AttributeValue("/Документ/СвОтпр/ОтпрФЛ/ФИО/@Фамилия");
            recipient.MiddleName = AttributeValue("/Документ/СвОтпр/ОтпрФЛ/ФИО/@Отчество");

            return recipient;
        }

        public override TaxFormParty GetNp()
        {
            // Fields not assigned below keep the values base.GetRecipient set. The six assigned
            // fields take whatever AttributeValue returns for the СвНП paths.
            var recipient = base.GetRecipient();

            recipient.OrgName = AttributeValue("/Документ/СвНП/НПЮЛ/@НаимОрг");
            recipient.Inn = AttributeValue("/Документ/СвНП/НПЮЛ/@ИННЮЛ") ?? AttributeValue("/Документ/СвНП/НПФЛ/@ИННФЛ");
            recipient.Kpp = AttributeValue("/Документ/СвНП/НПЮЛ/@КПП");
            recipient.FirstName = AttributeValue("/Документ/СвНП/НПФЛ/ФИО/@Имя");
            recipient.LastName = AttributeValue("/Документ/СвНП/НПФЛ/ФИО/@Фамилия");
            recipient.MiddleName = AttributeValue("/Документ/СвНП/НПФЛ/ФИО/@Отчество");

            return recipient;
        }
    }
}
