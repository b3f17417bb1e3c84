/*
 * Extracts two parties from one parsed reply document: GetRecipient reads the СвОтпр/ОтпрЮЛ and
 * СвОтпр/ОтпрФЛ branches, GetNp reads СвНП/НПЮЛ and СвНП/НПФЛ, and both rely on the base class
 * having loaded the XML in its constructor.
 */
namespace LANBEREL.Tax.Transport.Processing.ReplyInfoProviders
{
    public class Knd1166006Provider : XmlTaxFormReplyInfoProvider
    {
        public Knd1166006Provider(byte[] data)
            : base(data)
        {
        }

        public override TaxFormParty GetRecipient()
        {
            // Starts from the empty party the base returns and overwrites every field, so an
            // attribute absent from the document leaves that field null.
            var result = base.GetRecipient();

            result.OrgName = this.AttributeValue("/Документ/СвОтпр/ОтпрЮЛ/@НаимОрг");
            // The ИННФЛ fallback is used only when ИННЮЛ is missing, not when it is present but
            // empty.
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
            result.Inn = this.AttributeValue("/Документ/СвНП/НПЮЛ/@ИННЮЛ") ?? this.AttributeValue("/Документ/СвНП/НПФЛ/@ИННФЛ");
            result.Kpp = this.AttributeValue("/Документ/СвНП/НПЮЛ/@КПП");
            result.FirstName = this.AttributeValue("/Документ/СвНП/НПФЛ/ФИО/@Имя");
            result.LastName = this.AttributeValue("/Документ/СвНП/НПФЛ/ФИО/@Фамилия");
            result.MiddleName = this.AttributeValue("/Документ/СвНП/НПФЛ/ФИО/@Отчество");

            return result;
        }
    }
}
