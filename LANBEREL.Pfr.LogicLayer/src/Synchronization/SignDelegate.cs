using System.IO;

namespace LANBEREL.Pfr.LogicLayer.Synchronization
{
    /// <summary>
    /// Делегат функции создания подписи
    /// </summary>
    /// <param name="thumbprint">Значениие thumbprint сертификата</param>
    /// <param name="data">Данные подписи</param>
    /// <param name="pPublicKey">Публичный ключ подписи</param>
    /// <returns></returns>
    public delegate byte[] SignDelegate(string thumbprint, Stream data, out byte[] pPublicKey);
}
