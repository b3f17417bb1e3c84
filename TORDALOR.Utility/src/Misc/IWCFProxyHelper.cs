using System;
using System.ServiceModel;

namespace TORDALOR.Utility.Misc
{
    /// <summary>
    /// Обертка клиента WCF-сервиса: дает доступ к клиенту и закрывает его при освобождении.
    /// </summary>
    /// <typeparam name="TProxy">Тип клиента сервиса.</typeparam>
    /// <typeparam name="TChannel">Контракт сервиса.</typeparam>
    public interface IWCFProxyHelper<TProxy, TChannel> : IDisposable
        where TProxy : ClientBase<TChannel>
        where TChannel : class
    {
        /// <summary>
        /// Клиент сервиса.
        /// </summary>
        TProxy Proxy { get; }
    }
}
