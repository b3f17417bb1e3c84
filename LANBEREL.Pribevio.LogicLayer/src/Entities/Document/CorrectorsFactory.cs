/*
 * Maps a document type, plus a format version for registry documents, to a new corrector that gets
 * only the dependencies it uses. GetCorrector creates a fresh object on every call, so correctors
 * share no per-document state through the factory. Types without a branch return null, which
 * callers must read as "nothing to correct". A registry document with an unknown version throws
 * instead.
 */
using System;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.PrintDocuments;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Utility.Streams;
using LANBEREL.Utility.Extensions;
using LANBEREL.Pribevio.FormInfrastructure.Forms;
using LANBEREL.Pribevio.Repository;
using LANBEREL.UnitOfWork;
using TORDALOR.Crypto;

namespace LANBEREL.Pribevio.LogicLayer.Entities.Document
{
    /// <summary>
    /// Фабрика для получения корректоров документов
    /// </summary>
    public class CorrectorsFactory : ICorrectorFactory
    {
        /// <summary>
        /// The portal base address is handed to the error-description corrector, which puts it in
        /// front of site-relative links. A default value applies when the caller gives none.
        /// </summary>
        private string _pribevioPortalAddress;
        private readonly IPribevioDalFacade _dalFacade;
        private readonly IPribevioSettingsService _settings;
        private readonly IDocumentFormDetector _documentFormDetector;

        public CorrectorsFactory(IPribevioDalFacade dalFacade, IPribevioSettingsService settings, IDocumentFormDetector documentFormDetector, string pribevioPortalAddress = "http://f4.pribevio.ru")
        {
            _pribevioPortalAddress = pribevioPortalAddress;
            _dalFacade = dalFacade;
            _settings = settings;
            _documentFormDetector = documentFormDetector;
        }

        /// <summary>
        /// Возвращает корректор документа
        /// </summary>
        /// <param name="documentType">Тип документа</param>
        /// <returns>Корректор документа</returns>
        public IDocumentCorrector GetCorrector(DocumentType documentType, string version)
        {
            // version is checked only for RegistryInfo, and every other branch ignores it.
            switch (documentType)
            {
                case DocumentType.INN:
                    return new InnDocumentCorrector(_dalFacade); //Корректировка ответа на запрос о подтверждении ОКВЭД
                case DocumentType.ErrorDescription:
                    return new ErrorDescriptionDocumentCorrector(_pribevioPortalAddress);
                case DocumentType.RegistryInfo:
                    switch (version)
                    {
                        // Versions are compared as exact strings. Only "1.7.6" and "1.7.7" pick a
                        // registry corrector, and any other text, including null, goes to the
                        // default branch.
                        case "1.7.6":
                            return new RegistryInfoDocumentCorrector1_7_6(_dalFacade, _settings);
                        case "1.7.7":
                            return new RegistryInfoDocumentCorrector1_7_7(_dalFacade, _settings);
                        default:
                            // For registry documents an unknown version is an error, while an
                            // unknown document type returns null.
                            throw new Exception($"Для документа с версией {version} отсутствует корректор");
                    }
                case DocumentType.PovedContentRequest:
                    return new PovedContentDocumentCorrector(_dalFacade); // Корректировка Запроса на получение информации о виде экономической деятельности
                case DocumentType.IncentivePayments:
                    return new IncentivePaymentsCorrector(_dalFacade); //Корректировка пакета документов для получения средств на стимулирующие выплаты
                // All five proactive types use one corrector, which depends on the form detector
                // to find the form root.
                case DocumentType.ProactiveDeclaration:
                case DocumentType.ProactiveOrder:
                case DocumentType.ProactiveAktSverki:
                case DocumentType.ProactiveAct:
                case DocumentType.ProactiveArchive:
                    return new ProactiveCorrector(_documentFormDetector);
                // Callers get null here, not an exception, for types with no corrector.
                default:
                    return null;
            }
        }
    }
}
