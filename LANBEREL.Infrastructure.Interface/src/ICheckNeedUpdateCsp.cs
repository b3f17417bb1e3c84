
namespace LANBEREL.Infrastructure.Interface
{
    /// <summary>
    /// Проверка на необходимость обновления Cryptopro/Lissi для КП
    /// </summary>
    public interface ICheckNeedUpdateCsp
    {
        /// <summary>
        /// Проверка необходимости обновления Lissi для КП
        /// </summary>
        void CheckNeedUpdateCspLissi();

        /// <summary>
        /// Проверка необходимости обновления Cryptopro для КП
        /// </summary>
        void CheckNeedUpdateCspCryptoPro();

        /// <summary>
        /// Проверка необходимости обновления Arcsoft для запроса
        /// </summary>
        void CheckNeedUpdateCspRscpRequest();

        /// <summary>
        /// Проверка необходимости обновления Cryptopro(4.0) для запроса
        /// </summary>
        void CheckNeedUpdateCspCryptoProRequest();
    }
}
