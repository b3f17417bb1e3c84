/*
 * Bundles one repository per entity kind; IFsgsDalFacade hands out these sets, and GetRepositories
 * picks file or database content storage.
 */
namespace LANBEREL.Fsgs.DAL.Repositories
{
	public interface IRepositorySet
	{
		IConnectionRepository			ConnectionRepository		    {get;}
		IDocumentRepository				DocumentRepository		    	{get;}	
		IDocumentExchangeRepository		ExchangeRepository				{get;}
		IProcessingQueueItemRepository	ProcessingItemRepository		{get;}
	    IDepartmentRepository           DepartmentRepository    		{get;}
        IDisabledColumnsRepository      DisabledColumnsRepository       {get;}
	}
}
