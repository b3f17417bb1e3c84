/*
 * Maps a parsed reply onto two parties: the recipient from СвПолДок/ОтпрЮЛ or ОтпрФЛ and the GetNp
 * party from СвНП/ЮЛ or ФЛ, each value being the first matching attribute or null.
 */
namespace LANBEREL.Tax.Transport.Processing.ReplyInfoProviders
{
    public class Knd1169002Provider : XmlTaxFormReplyInfoProvider
    {
        public Knd1169002Provider(byte[] data)
            : base(data)
        {
        }

        public override TaxFormParty GetRecipient()
        {
            var result = base.GetRecipient();

            // Inn ignores ОтпрФЛ whenever ОтпрЮЛ carries ИННЮЛ, even an empty one.
            result.OrgName = this.AttributeValue("/Документ/СвПолДок/ОтпрЮЛ/@НаимОрг");
            result.Inn = this.AttributeValue("/Документ/СвПолДок/ОтпрЮЛ/@ИННЮЛ") ?? this.AttributeValue("/Документ/СвПолДок/ОтпрФЛ/@ИННФЛ");
            result.Kpp = this.AttributeValue("/Документ/СвПолДок/ОтпрЮЛ/@КПП");
            result.FirstName = this.AttributeValue("/Документ/СвПолДок/ОтпрФЛ/ФИО/@Имя");
            result.LastName = this.AttributeValue("/Документ/СвПолДок/ОтпрФЛ/ФИО/@Фамилия");
            result.MiddleName = this.AttributeValue("/Документ/СвПолДок/ОтпрФЛ/ФИО/@Отчество");

            return result;
        }

        public override TaxFormParty GetNp()
        {
            // Obtains a fresh empty party through the base recipient getter and fills it from
            // СвНП; repeated calls reparse nothing and return separate objects.
            var result = base.GetRecipient();

            result.OrgName = this.AttributeValue("/Документ/СвНП/ЮЛ/@НаимОрг");
            result.Inn = this.AttributeValue("/Документ/СвНП/ЮЛ/@ИННЮЛ") ?? this.AttributeValue("/Документ/СвНП/ФЛ/@ИННФЛ");
            result.Kpp = this.AttributeValue("/Документ/СвНП/ЮЛ/@КПП");
            result.FirstName = this.AttributeValue("/Документ/СвНП/ФЛ/ФИО/@Имя");
            result.LastName = this.AttributeValue("/Документ/СвНП/ФЛ/ФИО/@Фамилия");
            result.MiddleName = this.AttributeValue("/Документ/СвНП/ФЛ/ФИО/@Отчество");

            return result;
        }
    }
}
