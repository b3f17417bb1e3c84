/*
 * Holds the name and identifier fields of one party read from a reply; IsFioValid reports whether
 * both LastName and FirstName are non-empty, ignoring MiddleName.
 */
namespace LANBEREL.Tax.Transport.Processing.ReplyInfoProviders
{
    public class TaxFormParty
    {
        public string LastName { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string Inn { get; set; }
        public string Kpp { get; set; }
        public string OrgName { get; set; }

        public bool IsFioValid()
        {
            return !string.IsNullOrEmpty(this.LastName) && !string.IsNullOrEmpty(this.FirstName);
        }
    }
}
