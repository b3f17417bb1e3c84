// Client of the tax service's form printing (the print server is a host we lack): the members that its callers use.
using System.ServiceModel;
using NalogProxy.Entities;

namespace NalogProxy.NalogPrint
{
    /// <summary>
    /// Печать форм отчетности в PDF на сервере
    /// </summary>
    public interface INalogPrintService
    {
        /// <summary>
        /// Печатная форма (PDF) отчета Росстата по его XML
        /// </summary>
        byte[] PrintFsgsForm(byte[] content, ProxySettings proxySettings);
    }

    [ServiceContract(Name = "NalogPrintService", ConfigurationName = "NalogPrint.INalogPrintContract")]
    public interface INalogPrintContract
    {
        [OperationContract(Action = "http://tempuri.org/NalogPrintService/PrintFsgsForm", ReplyAction = "http://tempuri.org/NalogPrintService/PrintFsgsFormResponse")]
        byte[] PrintFsgsForm(byte[] content);
    }

    /// <summary>
    /// Клиент сервиса печати; адрес и привязка берутся из конфигурации клиента (NalogPrintService).
    /// </summary>
    public class NalogPrintService : INalogPrintService
    {
        public byte[] PrintFsgsForm(byte[] content, ProxySettings proxySettings)
        {
            var factory = new ChannelFactory<INalogPrintContract>("NalogPrintService");
            var binding = factory.Endpoint.Binding as BasicHttpBinding;
            if (binding != null)
            {
                binding.UseDefaultWebProxy = proxySettings.UseDefault;
                if (proxySettings.Address != null)
                {
                    binding.ProxyAddress = proxySettings.Address;
                    binding.BypassProxyOnLocal = false;
                    if (!string.IsNullOrEmpty(proxySettings.Login))
                    {
                        binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.Basic;
                        factory.Credentials.UserName.UserName = proxySettings.Login;
                        factory.Credentials.UserName.Password = proxySettings.Password;
                    }
                }
            }

            try
            {
                var result = factory.CreateChannel().PrintFsgsForm(content);
                factory.Close();
                return result;
            }
            catch
            {
                factory.Abort();
                throw;
            }
        }
    }
}
