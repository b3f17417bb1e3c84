/*
 * Sets up the search engine from a tax parameter map, loaded by its resource name from the
 * assembly of this service's type.
 */
using System.Reflection;
using System.Xml.Serialization;

namespace LANBEREL.FormInfrastructure.SearchParamEngine
{
	public class TaxSearchParamEngineService : SearchParamEngineService, ISearchParamEngineService
	{
	    public override void Activate()
	    {
	     	// GetType() gives the runtime type, so a derived class passes its own assembly here.
	     	SearchEngine = new SearchParamEngine(
      			  SearchParamEngineConfig.LoadFrom
				     (
						"LANBEREL.Tax.FormInfrastructure.TaxSearchParamEngine.TaxParamsConfiguration.TaxParamMap.xml"
                            , GetType().Assembly
					 )
				);
	    }
	}
}
