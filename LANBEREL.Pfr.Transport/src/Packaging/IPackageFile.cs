using System.Collections.Generic;

using LANBEREL.Pfr.Repository.Enums;

namespace LANBEREL.Pfr.Transport.Packaging
{
    /// <summary>
    /// Обеспечивает содержимое отдельного файла (документа) пакета и связь содержимого файла (документа) с вышележащими слоями
    /// </summary>
    public interface IPackageFile
    {
        /// <summary>
        /// Identifier of the file, used for example in the attachment list of a letter.
        /// </summary>
        string ID { get; }
        
        string Name { get; set; }

        /// <summary>
        /// Content in its current form, which may be zipped or encrypted.
        /// </summary>
        byte[] Content { get; set; }

        /// <summary>
        /// Это эффективнее чем Content = null
        /// </summary>
        bool HaveContent { get; }

        ContentType ContentType { get; }

        DocumentType DocumentType{ get; }

        /// <summary>
        /// Возвращает зашифрованный контент ссылающийся на оригинальный контент
        /// </summary>
        /// <param name="recipientThumbprints"></param>
        /// <returns></returns>
        IPackageFile Encrypt(string[] recipientThumbprints);
        
        /// <summary>
        /// Возвращает расшифрованный контент ссылающийся на оригинальный контент
        /// </summary>
        /// <returns></returns>
        IPackageFile Decrypt(IEnumerable<System.Security.Cryptography.X509Certificates.X509Certificate2> certsPriority);

        /// <summary>
        /// Возвращает упакованный в архив контент ссылающийся на оригинальный контент
        /// </summary>
        /// <returns></returns>
        IPackageFile Zip();
        /// <summary>
        /// Возвращает распакованный из архива контент ссылающийся на оригинальный контент
        /// </summary>
        /// <returns></returns>
        IPackageFile Unzip();

        /// <summary>
        /// Detached signatures for this file.
        /// </summary>
        List<SignatureFile> Signatures { get; }
    }
}
