/*
 * Stead entry for address lookups. Like HouseInfo it has only a Number, which Caption returns.
 */
namespace LANBEREL.HtmlFormRenderingCore.JsProxy.Entities
{
    public class SteadInfo : IAddressObjectInfo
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
