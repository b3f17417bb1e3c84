// Service contract and client of the tax number (INN) lookup service: the members that its callers use.
using System;
using System.ServiceModel;
using LANBEREL.GetInnServiceProxy.Entities;

namespace LANBEREL.GetInnServiceProxy.Services
{
    [ServiceContract(ConfigurationName = "GetInnService.IGetInnService")]
    public interface IGetInnService
    {
        [OperationContract]
        SearchInnResult GetInn(SearchInnParams searchParams);
    }

    public interface IInnService
    {
        SearchInnResult GetInn(SearchInnParams searchParams);
    }

    /// <summary>
    /// Asks the lookup service through the endpoint configured as "GetInnService.IGetInnService";
    /// a failed call comes back as an unsuccessful result carrying the error text.
    /// </summary>
    public class InnService : IInnService
    {
        public SearchInnResult GetInn(SearchInnParams searchParams)
        {
            var client = new GetInnServiceClient();
            try
            {
                var result = client.GetInn(searchParams);
                client.Close();
                return result;
            }
            catch (Exception ex)
            {
                client.Abort();
                return new SearchInnResult { IsSuccess = false, ErrorMessage = ex.Message };
            }
        }
    }

    public class GetInnServiceClient : ClientBase<IGetInnService>, IGetInnService
    {
        public SearchInnResult GetInn(SearchInnParams searchParams)
        {
            return Channel.GetInn(searchParams);
        }
    }
}
