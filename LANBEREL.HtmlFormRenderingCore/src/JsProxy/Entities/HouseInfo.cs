/*
 * House entry for address lookups. It has no name or type, so Caption returns Number.
 */
namespace LANBEREL.HtmlFormRenderingCore.JsProxy.Entities
{
    public class HouseInfo : IAddressObjectInfo
    {
        public string Number { get; set; }

        public string Identifier { get; set; }

        public string PostCode { get; set; }

        public string Caption
        {
            get { return Number; }
        }
    }
}
