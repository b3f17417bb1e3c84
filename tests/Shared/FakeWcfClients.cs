using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel;
using Moq;
using TORDALOR.Utility.Misc;

namespace LANBEREL.Tests
{
    /// <summary>
    /// The program's generated WCF clients over a fake service (the operator's servers are hosts we
    /// lack).
    /// </summary>
    public static class FakeWcfClients
    {
        /// <summary>
        /// The generated WCF clients take their endpoint from the application's configuration only,
        /// so the client is made without a constructor and the fake service set as its channel.
        /// </summary>
        public static IWCFProxyHelper<TClient, TChannel> Client<TClient, TChannel>(Mock<TChannel> service)
            where TClient : ClientBase<TChannel> where TChannel : class
        {
            var client = (TClient)FormatterServices.GetUninitializedObject(typeof(TClient));
            typeof(ClientBase<TChannel>).GetField("inner_channel", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(client, service.As<IClientChannel>().Object);
            return Mock.Of<IWCFProxyHelper<TClient, TChannel>>(h => h.Proxy == client);
        }
    }
}
