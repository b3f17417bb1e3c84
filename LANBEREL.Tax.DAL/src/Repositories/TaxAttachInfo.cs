/*
 * Plain carrier of an attachment's identifier, original name and KND.
 */
namespace LANBEREL.Tax.DAL.Repositories
{
    public class TaxAttachInfo
    {
        public string Identifier { get; set; }
        public string OriginalName { get; set; }
        public string Knd { get; set; }
    }
}
