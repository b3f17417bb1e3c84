/*
 * Reads the recipient from the СвПолДок branch and the GetNp party from the СвНП branch, whose
 * children here are plain ЮЛ and ФЛ; both getters query the XML parsed once by the base
 * constructor.
 */
namespace LANBEREL.Tax.Transport.Processing.ReplyInfoProviders
{
    public class Knd1169001Provider : XmlTaxFormReplyInfoProvider
    {
        public Knd1169001Provider(byte[] data)
            : base(data)
        {
        }

        public override TaxFormParty GetRecipient()
        {
            // Begins with the empty base party and replaces every field, so unmatched queries
            // leave nulls.
            var result = base.GetRecipient();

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
            var result = base.GetRecipient();

            result.OrgName = this.AttributeValue("/Документ/СвНП/ЮЛ/@НаимОрг");
            // If the document has a ЮЛ without ИННЮЛ and a ФЛ with ИННФЛ, Inn is taken from the ФЛ
            // while OrgName may still come from the ЮЛ.
            result.Inn = this.AttributeValue("/Документ/СвНП/ЮЛ/@ИННЮЛ") ?? this.AttributeValue("/Документ/СвНП/ФЛ/@ИННФЛ");
            result.Kpp = this.AttributeValue("/Документ/СвНП/ЮЛ/@КПП");
            result.FirstName = this.AttributeValue("/Документ/СвНП/ФЛ/ФИО/@Имя");
            result.LastName = this.AttributeValue("/Документ/СвНП/ФЛ/ФИО/@Фамилия");
            result.MiddleName = this.AttributeValue("/Документ/СвНП/ФЛ/ФИО/@Отчество");

            return result;
        }
    }
}
