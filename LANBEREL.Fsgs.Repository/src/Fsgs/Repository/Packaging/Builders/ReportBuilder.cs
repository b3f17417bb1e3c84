using TORDALOR.FSGS.Repository.Packaging;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.Fsgs.Repository.Infrastructure;
using LANBEREL.Fsgs.Repository.Xml;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions.EnumExtensions;
using System.Collections.Generic;

namespace LANBEREL.Fsgs.Repository.Packaging.Builders
{
    /// <summary>
    /// Построитель пакета №3 - "Отчет"
    /// </summary>
    internal class ReportBuilder : PackageBuilder
    {
        /// <summary>
        /// Тип пакета
        /// </summary>
        public override ExchangeType ExchangeType
        {
            get
            {
                // The report package identifiers are fixed: Report, Report, Ver_1_1.
                return ExchangeType.Report;
            }
        }

        /// <summary>
        /// Тип транзакции
        /// </summary>
        public override TransactionType TransactionType
        {
            get
            {
                return TransactionType.Report;
            }
        }

        /// <summary>
        /// Версия пакета
        /// </summary>
        public override PackageVersion Version
        {
            get
            {
                return PackageVersion.Ver_1_1;
            }
        }

        /// <summary>
        /// Создаёт экземпляр класса - построителя пакета отчёта
        /// </summary>
        /// <param name="senderID">Идентификатор отправителя пакета - ОКПО хоз. единицы</param>
        /// <param name="senderRole">Роль отправителя</param>
        /// <param name="recipientID">Идентификатор получателя пакета - ОКПО хоз. единицы</param>
        /// <param name="recipientRole">Роль получателя</param>
        /// <param name="fsgsTimeZone">Смещение часового пояса в минутах от UTC. Опционально - nullable</param>
        /// <param name="cryptoService">Сервис работы с крипто</param>
        /// <param name="senderDivisionIdentifier">Подразделение идентификатор отправителя</param>
        /// <param name="recipientDivisionIdentifier">Подразделение идентификатор получателя</param>
        /// <param name="senderSystem">Система отправителя</param>
        public ReportBuilder(string senderID, ParticipantRole senderRole, string recipientID, ParticipantRole recipientRole, short? fsgsTimeZone, 
            ICryptoService cryptoService, string senderSystem, string recipientDivisionIdentifier, string senderDivisionIdentifier) 
            : base(senderID, senderRole, recipientID, recipientRole, fsgsTimeZone, cryptoService, senderSystem, recipientDivisionIdentifier, senderDivisionIdentifier)
        {
        }

        /// <summary>
        /// Добавляет описание отчёта
        /// </summary>
        /// <param name="reportInfo">Информация об отчёте для вставки в описание</param>
        /// <param name="recipientCerts">Сертификаты получателей</param>
        public void AddReportDescription(ReportInfo reportInfo, IEnumerable<string> recipientCerts)
        {
            var description = new ReportDescriptionXml();
            description.Form = new ReportFormXml();
            // reportInfo must not be null; its form fields are copied as-is.
            description.Form.Name = reportInfo.FormName;
            description.Form.Identificator = reportInfo.FormIdentifier;
            

            description.Year = reportInfo.Year;
            description.PeriodNumber = reportInfo.PeriodNumber;
            // The nullable enums are written as their description strings, not as numeric values.
            description.PeriodType = reportInfo.PeriodType.ToDescription();

            description.ReportNumber = reportInfo.Number;
            description.ReportType = reportInfo.Type.ToDescription();

            // Добавляем честно в архив, а не помечаем описание архивом
            // (для упрощения работы со статистикой)
            var file = AddDocument(description.ToBytes(), ContentType.Xml, DocumentType.ReportDecription, true, false, recipientCerts);
            // Marked special so that no package_content description is sent into this file.
            file.IsSpecialFile = true;
        }
    }
}
