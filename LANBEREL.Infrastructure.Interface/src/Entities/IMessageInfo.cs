using System;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Entities
{
	/// <summary>
	/// Информация о сообщении с ошибкой
	/// </summary>
	public interface IMessageInfo
	{
		#region Public properties

		/// <summary>
		/// Заголовок
		/// </summary>
		string Title { get; }

		/// <summary>
		/// Дата
		/// </summary>
		DateTime? Date { get; }

		/// <summary>
		/// Входит в выбранные
		/// </summary>
		bool IsChecked { get; set; }

        /// <summary>
        /// Тип документа
        /// </summary>
        string DocumentType { get; }

        /// <summary>
        /// Тип модуля
        /// </summary>
        ModuleType ModuleType { get; }

		/// <summary>
		/// Название компании
		/// </summary>
		string CompanyName { get; }

		/// <summary>
		/// Устанавливает экземпляр собщения из USD сервиса
		/// </summary>
        /// <param name="message">Собщения из USD сервиса</param>
        void SetOriginalMessage(object message);

        /// <summary>
        /// Устанавливает действие для выполнения с сообщением
        /// </summary>
        /// <param name="type">Тип действия</param>
        /// <param name="action">Действие </param>
        void SetAction(ErrorMessageAction type, Action<object> action);
        
        #endregion

        #region Reprocess document
        
        /// <summary>
        /// Активность повторной обработки документа
        /// </summary>
        IActivity ReprocessActivity { get; set; } 

        #endregion

        #region Action

        /// <summary>
        /// Скрыть
        /// </summary>
        void DoHide();

        /// <summary>
        /// Открыть MIME
        /// </summary>
        void DoOpenMime();

        /// <summary>
        /// Открыть ZIP
        /// </summary>
        void DoOpenZip();

        /// <summary>
        /// Сохранить ZIP
        /// </summary>
        void DoSaveZip();

        /// <summary>
        /// Сохранить MIME
        /// </summary>
        void DoSaveMime();

        #endregion

        #region Actions Run

        /// <summary>
        /// Скрыть
        /// </summary>
        bool CanHide { get; }

        /// <summary>
        /// Открыть MIME
        /// </summary>
        bool CanOpenMime { get; }

        /// <summary>
        /// Сохранить MIME
        /// </summary>
        bool CanSaveMime { get; }

        /// <summary>
        /// Открыть ZIP
        /// </summary>
        bool CanOpenZip { get; }

        /// <summary>
        /// Сохранить ZIP
        /// </summary>
        bool CanSaveZip { get; }

        #endregion
    }
}
