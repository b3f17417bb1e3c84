using System;
using LANBEREL.Edo.DAL.Enums;

namespace LANBEREL.Edo.DAL.Entities
{
    /// <summary>
    /// Отоединенная подпись
    /// </summary>
    public interface ISignature
    {
        /// <summary>
        /// Имя файла подписи
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Отпечаток сертификата подписи
        /// </summary>
        string CertificateThumbprint { get; set; }

        /// <summary>
        /// Тип подписи, Наша или спецоператора
        /// </summary>
        SignatureType Type { get; set; }

        /// <summary>
        /// Корректна ли подпись, null значит не проверялaсь
        /// </summary>
        bool? IsCorrect { get; set; }

        /// <summary>
        /// Почему не корректна
        /// </summary>
        string ReasonIncorrect { get; set; }

        /// <summary>
        /// Дата проверки подписи
        /// </summary>
        DateTime? CheckDate { get; set; }

        /// <summary>
        /// Содержимое файла подписи
        /// </summary>
        System.IO.Stream Content { get; }
    }
}
