using System;
using System.ServiceModel;

namespace TORDALOR.Utility.Misc
{
    /// <summary>
    /// Обертка клиента WCF-сервиса. При освобождении закрывает канал клиента; канал в состоянии
    /// Faulted, как и канал, который не удалось закрыть из-за сбоя связи или тайм-аута,
    /// прерывается (Abort), так что освобождение обертки не бросает исключений связи.
    /// </summary>
    /// <typeparam name="TProxy">Тип клиента сервиса.</typeparam>
    /// <typeparam name="TChannel">Контракт сервиса.</typeparam>
    public class WCFProxyHelper<TProxy, TChannel> : IWCFProxyHelper<TProxy, TChannel>
        where TProxy : ClientBase<TChannel>
        where TChannel : class
    {
        public WCFProxyHelper(TProxy proxy)
        {
            Proxy = proxy;
        }

        /// <summary>
        /// Клиент сервиса.
        /// </summary>
        public TProxy Proxy { get; private set; }

        public void Dispose()
        {
            if (Proxy.State == CommunicationState.Faulted)
            {
                Proxy.Abort();
                return;
            }

            try
            {
                Proxy.Close();
            }
            catch (CommunicationException)
            {
                Proxy.Abort();
            }
            catch (TimeoutException)
            {
                Proxy.Abort();
            }
        }
    }
}
