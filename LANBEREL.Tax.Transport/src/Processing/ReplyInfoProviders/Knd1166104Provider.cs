/*
 * Overrides only GetRecipient, reading it from the СвПол branch, so GetNp falls through to the
 * base and returns an empty party.
 */
namespace LANBEREL.Tax.Transport.Processing.ReplyInfoProviders
{
    public class Knd1166104Provider : XmlTaxFormReplyInfoProvider
    {
        public Knd1166104Provider(byte[] data)
            : base(data)
        {
        }

        public override TaxFormParty GetRecipient()
        {
            var result = base.GetRecipient();

            // Under СвПол the elements are named НПЮЛ and НПФЛ; OrgName and Kpp stay null unless
            // НПЮЛ is present.
            result.OrgName = this.AttributeValue("/Документ/СвПол/НПЮЛ/@НаимОрг");
            result.Inn = this.AttributeValue("/Документ/СвПол/НПЮЛ/@ИННЮЛ") ?? this.AttributeValue("/Документ/СвПол/НПФЛ/@ИННФЛ");
            result.Kpp = this.AttributeValue("/Документ/СвПол/НПЮЛ/@КПП");
            result.FirstName = this.AttributeValue("/Документ/СвПол/НПФЛ/ФИО/@Имя");
            result.LastName = this.AttributeValue("/Документ/СвПол/НПФЛ/ФИО/@Фамилия");
            result.MiddleName = this.AttributeValue("/Документ/СвПол/НПФЛ/ФИО/@Отчество");

            return result;
        }
    }
}
