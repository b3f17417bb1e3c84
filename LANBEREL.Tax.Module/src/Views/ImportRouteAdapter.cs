/*
 * Holds a Kpp string and a tax code string, both settable and null by default.
 */
namespace LANBEREL.Tax.Module.Views
{
    public class ImportRouteAdapter
    {
        public string Kpp { get; set; }
        public string TaxCode { get; set; }

        public ImportRouteAdapter() { }
    }
}
