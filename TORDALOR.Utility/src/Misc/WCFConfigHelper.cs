using System;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Configuration;

namespace TORDALOR.Utility.Misc
{
    /// <summary>
    /// Чтение настроек клиентских конечных точек WCF из конфигурации приложения.
    /// </summary>
    /// <typeparam name="TChannel">Контракт сервиса.</typeparam>
    public static class WCFConfigHelper<TChannel> where TChannel : class
    {
        /// <summary>
        /// Конечная точка из раздела system.serviceModel/client, заданная для контракта
        /// <typeparamref name="TChannel"/> (по имени конфигурации контракта, а без него - по полному
        /// имени типа). При нескольких таких точках берется первая.
        /// </summary>
        /// <exception cref="InvalidOperationException">В конфигурации нет конечной точки для контракта.</exception>
        public static ChannelEndpointElement DefaultClientEndpoint
        {
            get
            {
                string contractName = ContractName;
                var client = ConfigurationManager.GetSection("system.serviceModel/client") as ClientSection;
                if (client != null)
                {
                    foreach (ChannelEndpointElement endpoint in client.Endpoints)
                    {
                        if (endpoint.Contract == contractName)
                            return endpoint;
                    }
                }
                throw new InvalidOperationException(string.Format(
                    "В разделе system.serviceModel/client конфигурации приложения не найдена конечная точка для контракта \"{0}\".",
                    contractName));
            }
        }

        private static string ContractName
        {
            get
            {
                var attributes = typeof(TChannel).GetCustomAttributes(typeof(ServiceContractAttribute), false);
                if (attributes.Length > 0)
                {
                    string configurationName = ((ServiceContractAttribute)attributes[0]).ConfigurationName;
                    if (!string.IsNullOrEmpty(configurationName))
                        return configurationName;
                }
                return typeof(TChannel).FullName;
            }
        }
    }
}
