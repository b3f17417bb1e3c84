/*
 * Overrides only GetRecipient, filling it from the СвОтпр branch; GetNp is inherited and returns
 * an empty party for this form.
 */
namespace LANBEREL.Tax.Transport.Processing.ReplyInfoProviders
{
    public class Knd1167002Provider : XmlTaxFormReplyInfoProvider
    {
        public Knd1167002Provider(byte[] data)
            : base(data)
        {
        }

        public override TaxFormParty GetRecipient()
        {
            var result = base.GetRecipient();

            result.OrgName = this.AttributeValue("/Документ/СвОтпр/ОтпрЮЛ/@НаимОрг");
            // Inn takes ОтпрЮЛ@ИННЮЛ when present, otherwise ОтпрФЛ@ИННФЛ; with neither present it
            // is null.
            result.Inn = this.AttributeValue("/Документ/СвОтпр/ОтпрЮЛ/@ИННЮЛ") ?? this.AttributeValue("/Документ/СвОтпр/ОтпрФЛ/@ИННФЛ");
            result.Kpp = this.AttributeValue("/Документ/СвОтпр/ОтпрЮЛ/@КПП");
            // The names stay null when ОтпрФЛ is absent, which makes IsFioValid return false.
            result.FirstName = this.AttributeValue("/Документ/СвОтпр/ОтпрФЛ/ФИО/@Имя");
            result.LastName = this.AttributeValue("/Документ/СвОтпр/ОтпрФЛ/ФИО/@Фамилия");
            result.MiddleName = this.AttributeValue("/Документ/СвОтпр/ОтпрФЛ/ФИО/@Отчество");

            return result;
        }
    }
}
