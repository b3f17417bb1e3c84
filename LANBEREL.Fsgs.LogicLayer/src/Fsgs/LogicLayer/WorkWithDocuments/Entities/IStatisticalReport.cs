using System.ComponentModel;
using System.Xml.Linq;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.StatisticalReport;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities
{
    /// <summary>
    /// Интерфейс статистического отчета
    /// </summary>
    public interface IStatisticalReport : INotifyPropertyChanged
    {
        /// <summary>
        /// Код формы ОКУД
        /// </summary>
        ulong Code { get; set; }

        /// <summary>
        /// Номер формы ОКУД
        /// </summary>
        uint Form { get; set; }

        /// <summary>
        /// Шифр отчета
        /// </summary>
        string Shifr { get; set; }

        /// <summary>
        /// Год
        /// </summary>
        string Year { get; set; }

        /// <summary>
        /// Период
        /// </summary>
        string Period { get; set; }

        /// <summary>
        /// Версия
        /// </summary>
        string Version { get; set; }

        /// <summary>
        /// Версия формата
        /// </summary>
        string FormatVersion { get; set; }

        /// <summary>
        /// Титул докуммента
        /// </summary>
        IReportTitle Title { get; set; }

        /// <summary>
        /// Содержимое документа
        /// </summary>
        IReportSections Sections { get; set; }

        /// <summary>
        /// Сохранить в XML
        /// </summary>
        /// <returns>XML</returns>
        XElement SaveToXml();

        /// <summary>
        /// Получить предыдущие период и год
        /// </summary>
        /// <param name="period">Период</param>
        /// <param name="year">Год</param>
        void GetPreviousPeriodAndYear(out string period, out int year);

    }
}
