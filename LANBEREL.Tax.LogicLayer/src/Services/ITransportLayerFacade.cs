using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.LogicLayer.Entities;

namespace LANBEREL.Tax.LogicLayer.Services
{
    /// <summary>
    /// Single entry point for signing, checking signatures, encrypting, packaging and processing
    /// incoming messages.
    /// </summary>
    public interface ITransportLayerFacade
    {
        /// <summary>
        /// Подписать контрольный или налоговый документ.
        /// </summary>
        /// <param name="document">Документ для подписи.</param>
        /// <param name="cert">ЭЦП.</param>
        /// <returns>Подпись.</returns>
        byte[] CreateSign(IDocument document , X509Certificate2 cert);

        /// <summary>
        /// Подписать файл приложения.
        /// </summary>
        /// <param name="attachment">Приложение документа.</param>
        /// <param name="cert">ЭЦП.</param>
        /// <returns>Подпись.</returns>
        byte[] CreateSign(IAttachment attachment, X509Certificate2 cert);

        /// <summary>
        /// Проверить подпись контрольного или налогового документа.
        /// </summary>
        /// <param name="sign">Подписыватель.</param>
        /// <param name="signContent">Подпись.</param>
        void CheckSign(ISignature sign, Stream signContent);

        /// <summary>
        /// Сформировать файл имени подписи для документа.
        /// </summary>
        /// <param name="documentFileName">Имя файла документа.</param>
        /// <returns>Имя файла подписи.</returns>
        string CreateSignatureFileNameBy(string documentFileName);

        /// <summary>
        /// Signature file name for an inventory attachment; the signature id keeps names distinct
        /// for the same document file.
        /// </summary>
        string CreateSignFileNameForInventoryAttach(string documentFileName, System.Guid signatureIdentifier);

        /// <summary>
        /// Метод для шифрования отчетности.
        /// </summary>
        /// <param name="connection">Соединение</param>
        /// <param name="document">Документ</param>
        /// <exception cref="TaxCryptException"> - ошибка при шифровании отчета</exception>
        void CryptDocument(IConnection connection , IDocument document );

        /// <summary>
        /// Метод для создания и шифрования пакета
        /// </summary>
        /// <param name="file">Словарь приема организации содержимое файла</param>
        /// <param name="outStream">Отдать на выход содержимое шифрования</param>
        void CreatePackage(Dictionary<string, Func<Stream>> file, Stream outStream = null);
        /// <summary>
        /// Метод для обработки пришедшего сообщения
        /// </summary>
        /// <param name="connection">Соединение</param>
        /// <param name="message">Сообщение</param>
        /// <returns>результат работы</returns>
        ProcessMessageResult ProcessMessage(IConnection connection , IMessage message);

        /// <summary>
        /// Checks a name produced by CreateSignatureFileNameBy.
        /// </summary>
        bool IsCorrectSignatureFileName(string signatureFileName);
        /// <summary>
        /// Check that matches CreateSignFileNameForInventoryAttach with the same document name and
        /// signature id.
        /// </summary>
        bool IsCorrectSignFileNameForInventoryAttach(string signatureFileName, string documentFileName, System.Guid signatureIdentifier);
        string GetSigantureFileExtension();

        /// <summary>
        /// Tells which exchange type a document is sent through.
        /// </summary>
        bool IsDocumentSendInDeclarationExchange(IDocument document);
        bool IsDocumentSendInProvisionOfCertainDocuments(IDocument document);

        string GetLetterTheme(IDocument letterDocument);
    }
}
