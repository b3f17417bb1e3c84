/*
 * Address lookups for page scripts. Regions arrive asynchronously through a callback name. Each
 * lower level comes back as a string for a parent identifier; houses are looked up by street.
 */
namespace LANBEREL.HtmlFormRenderingCore.JsProxy
{
    public interface IAddressDictionaryJsProxy
    {
        bool CanUseAddressDictionary();
        
        void GetRegionsAsync(string callBackFunc);

        string GetDistricts(string parentObjectIdentifier);

        string GetCities(string parentObjectIdentifier);

        string GetLocalities(string parentObjectIdentifier);

        string GetStreets(string parentObjectIdentifier);

        string GetIntracityArea(string parentObjectIdentifier);

        string GetHouses(string streetIdentifier);
    }
}
