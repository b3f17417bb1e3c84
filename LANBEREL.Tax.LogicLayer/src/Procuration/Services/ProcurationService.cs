using System;
using System.IO;
using System.Linq;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.LogicLayer.Procuration.ProcurationUpdateTransforms;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Converting;
using LANBEREL.Utility.Transforms;
using TORDALOR.Crypto;
using TORDALOR.Crypto.FZ63;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;

namespace LANBEREL.Tax.LogicLayer.Procuration.Services
{
    /// <summary>
    /// Сервис подготовки док-в
    /// </summary>
    public class ProcurationService : IProcurationService
    {
        #region Поля

        /// <summary>
        /// Сервис поиска параметров
        /// </summary>
        protected ISearchParamEngineService _searchService;

        #endregion

        /// <summary>
        /// Создания экземпляра класса
        /// </summary>
        /// <param name="searchService">Сервис поиска параметров</param>
        public ProcurationService(ISearchParamEngineService searchService)
        {
            this._searchService = searchService;
        }

        #region IProcurationService implementation

        /// <summary>
        /// Обновляет содержимое документа
        /// </summary>
        /// <param name="procurationContent">Содержимое документа</param>
        /// <returns>Байтовое представление документа</returns>
        public byte[] UpdateProcurationContent(Stream procurationContent)
        {
            // запоминаем позицию в потоке
            long initialPosition = procurationContent.Position;
            
            procurationContent.Position = 0;

            string knd = _searchService.GetParamValue(procurationContent, TaxParamNames.DocKind) as string;

            // Without KND or version the content is read from position 0 rather than from the
            // caller's position.
            if (knd.IsNullEmptyOrWhiteSpace())
                return procurationContent.ReadAllBytes();

            procurationContent.Position = 0;
            var version = _searchService.GetParamValue(procurationContent, TaxParamNames.DocVersion) as string;

            if (version.IsNullEmptyOrWhiteSpace())
                return procurationContent.ReadAllBytes();
            // The version string is parsed to decimal so 5.01 compares exactly.
            decimal versionNumber = version.ToDecimal();

            if (knd == "1167005")
            {
                procurationContent.Position = 0;

                if (versionNumber == 5.01m)
                {
                    return new TransformProcuration5_01__5_02().Transform(procurationContent.ReadAllBytes());
                }
            }

            // восстанавливаем позицию потока
            procurationContent.Position = initialPosition;
            return procurationContent.ReadAllBytes();
        }

        /// <summary>
        /// Извлекает содержимое доверенности для указанного подключения
        /// с учетом входного маршрута
        /// </summary>
        /// <param name="connection">Подключение, для которого нужно извлечь содержимое доверенности</param>
        /// <param name="route">Маршрут</param>
        /// <returns>Байтовое представление документа доверенности</returns>
        public byte[] GetProcurationContent(IConnection connection, ITaxRoute route)
        {
            if (connection == null)
                throw new ArgumentNullException("connection");

            if (route == null)
                throw new ArgumentNullException("route");

            // проверяем признак того, что для всех маршрутов используется одна доверенность
            if (connection.UseProcurationForAllRoutes)
            {
                return connection.ProcurationContent.ReadAllBytes();
            }
            else
            {
                // Ищем подключение для указаного маршрута, и вытаскиваем доверенность
                var selectedRoute = connection.Routes.FirstOrDefault(r => r.Identifier == route.Identifier);

                if (selectedRoute == null)
                    throw new Exception(String.Format("В подключении {0} не найден маршрут {1}", connection.Email, route.Identifier));

                return selectedRoute.ProcurationContent.ReadAllBytes();
            }
        }

        /// <summary>
        /// Вернуть трансформацию для доверенности в зависимости от настроек соединения.
        /// </summary>
        public ITransform<byte[]> GetProcurationTransform(IConnection connection, IDocument document)
        {
            return new StandardTransformProcuration(document, connection);
        }

        #endregion

        /// <summary>
        /// Проверяет, что ИНН доверенности соответствует ИНН организации сертификата
        /// </summary>
        /// <param name="procurationContent">Содержимое документа</param>
        /// <param name="cert">Сертификат</param>
        public bool IsInnEqual(Stream procurationContent, X509Certificate2 cert)
        {
            string inn_le = Helper.GetSubjectComponentBouncyCastle(cert, Oids.INNLE.Id);
            string inn_individual = Helper.GetSubjectComponentBouncyCastle(cert, Oids.INN.Id);

            if (!String.IsNullOrEmpty(inn_individual))
            {
                // A leading "00" is stripped from the personal INN, so a certificate value "00"
                // followed by ten digits compares as those ten digits.
                inn_individual = Regex.Replace(inn_individual, "^00", "");
            }

            // The stream is read from its current position; the caller must position it.
            var procInnYL = _searchService.GetParamValue(procurationContent, TaxParamNames.C_Organ_INN_YL) as string;
            if (!String.IsNullOrEmpty(inn_le))
            {
                if (inn_le != procInnYL)
                    return false;

                var procInnFL = _searchService.GetParamValue(procurationContent, TaxParamNames.C_Face_Rep_INN) as string;
                return inn_individual == procInnFL;
            }
            else
            {
                return inn_individual == procInnYL;
            }
        }
    }
}
