using System.IO;

using LANBEREL.FSGS.DAL.Enums;

namespace LANBEREL.Fsgs.DAL.Entities
{
    /// <summary>
    /// Электронная подпись
    /// </summary>
    public interface ISignature
    {
        /// <summary>
        /// Тип подписи
        /// </summary>
        SignatureType Type { get; set; }

        /// <summary>
        /// Признак проверки
        /// </summary>
        bool Verified { get; set; }


        /// <summary>
        /// Сумма сертификата
        /// </summary>
        string CertificateThumbprint { get; set; }

        /// <summary>
        /// Комментарий сервера к результату проверки подпись
        /// </summary>
        string Note { get; set; }

        /// <summary>
        /// Описание сертификата
        /// </summary>
        string CertificateNote { get; set; }

        /// <summary>
        /// Контент подписи 
        /// </summary>
        Stream Content { get; }

        /// <summary>
        /// Очистка контента подписи
        /// </summary>
        void ClearContent();
    }
}
