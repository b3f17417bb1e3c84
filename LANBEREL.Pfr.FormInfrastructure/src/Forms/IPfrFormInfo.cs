using System;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.Pfr.Repository.Enums;

namespace LANBEREL.Pfr.FormInfrastructure.Forms
{
	/// <summary>
	/// Describes one version of a report form: its schema, blank template, validity dates and how
	/// its file name and reporting period are built.
	/// </summary>
	public interface IPfrFormInfo
	{
		/// <summary>
		/// Тип документа
		/// </summary>
		PFRDocumentType DocumentType { get; }
		/// <summary>
		/// Версия формы
		/// </summary>
		decimal Version { get; }
		/// <summary>
		/// Дата актуализации информации о форме в СПС
		/// </summary>
		DateTime Start { get; }
		/// <summary>
		/// Дата окончания актуализации информации о форме в (null - действует)
		/// </summary>
		DateTime? End { get; }
		/// <summary>
		/// Имя ресурса с файлом схемы
		/// </summary>
		string SchemaResource { get; }
		/// <summary>
		/// Имя ресурса с файлом "Пустой бланк"
		/// </summary>
		string FormResource { get; }
		/// <summary>
		/// Имя вида отчетности, используется для заполнения выпадающего списка 
		/// </summary>
		string Label { get; }
		/// <summary>
		/// Объект для вычисления имени создаваемого файла
		/// </summary>
		IFormNameCreator NameCreator { get; }
		/// <summary>
		/// Форма может быть создана пользователем через обычный интерфейс СПС
		/// </summary>
		bool CanCreatedByUser { get; }
		/// <summary>
		/// Может ли форма использовать данные о ТКДФЛ из БД
		/// </summary>
		bool CanUseWorkersData { get; }

        /// <summary>
        /// информация описывающая периодичность отчетности
        /// </summary>
        IPfrReportingInfo ReportingInfo { get; }
    }
}
