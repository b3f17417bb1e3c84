// Web service client of the format-check web service (TalmetraService reference): registered in the application container; its callers use no operations.
using System.Web.Services;
using System.Web.Services.Protocols;

namespace TalmetraServiceProxy.TalmetraService
{
    public interface ITalmetraWebService
    {
    }

    [WebServiceBinding(Name = "TalmetraWebServiceSoap", Namespace = "http://tempuri.org/")]
    public class TalmetraWebService : SoapHttpClientProtocol, ITalmetraWebService
    {
    }
}
