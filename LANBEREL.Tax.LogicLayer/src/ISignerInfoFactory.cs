using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.LogicLayer.Entities;

namespace LANBEREL.Tax.LogicLayer
{
    /// <summary>
    /// Фабрика данных signer-а.
    /// </summary>
    public interface ISignerInfoFactory
    {
        /// <summary>
        /// Создание данных подписывающего.
        /// </summary>
        /// <param name="thumbprint">Отпечаток сертификата подписывающего.</param>
        /// <param name="role">Роль подписывающего.</param>
        /// <param name="procurationContent">Содержимое МЧД</param>
        /// <returns>Данные подписывающего.</returns>
        SignerInfo CreateSigner(string thumbprint, SignerRole role, byte[] procurationContent);
    }
}
