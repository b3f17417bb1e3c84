namespace LANBEREL.Pribevio.LogicLayer.Synchronization
{
    using System.IO;

    /// <summary>
    /// Делегат для функции подписания
    /// </summary>
    /// <param name="thumbprint">Отпечаток сертификата, которым следует подписать документ</param>
    /// <param name="data">Данные для подписания</param>
    /// <param name="pPublicKey">Открытый ключ</param>
    /// <returns></returns>
    public delegate byte[] SignDelegate(string thumbprint, Stream data, out byte[] pPublicKey);
}
