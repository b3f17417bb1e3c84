/*
 * Region entry whose Caption joins code and name. Code "12" and name "North" give "12 - North"; a
 * null part counts as empty, so a null code gives " - North".
 */
namespace LANBEREL.HtmlFormRenderingCore.JsProxy.Entities
{
    public class RegionInfo : IAddressObjectInfo
    {
        public string RegionName { get; set; }

        public string RegionCode { get; set; }

        public string PostCode { get; set; }

        public string Identifier { get; set; }

        public string Caption
        {
            get { return RegionCode + " - " + RegionName; }
        }
    }
}
