/*
 * Planning structure entry for address lookups. Caption returns Name only, so entries that differ
 * only in TypeName show the same text.
 */
namespace LANBEREL.HtmlFormRenderingCore.JsProxy.Entities
{
    public class PlanningStructureInfo : IAddressObjectInfo
    {
        public string Name { get; set; }

        public string Identifier { get; set; }

        public string PostCode { get; set; }

        public string TypeName { get; set; }

        public string Caption {
            get { return Name; }
        }
    }
}
