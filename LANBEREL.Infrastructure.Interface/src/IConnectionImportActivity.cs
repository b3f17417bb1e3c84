using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Repository.Activities;
using Microsoft.Practices.Prism.EventAggregation;


namespace LANBEREL.Infrastructure.Interface
{
	/// <summary>
	/// Представляет активность получения данных компании.
	/// </summary>
	public interface IConnectionImportActivity:IActivity
	{
		/// <summary>
		/// Конфигурирует активность получения данных компании.
		/// </summary>
		/// <param name="cert">Сертификат сервера.</param>
		/// <param name="additionalParams">Выбранные точки подключения.</param>
		/// <param name="isRepresantative">IsRepresentative.</param>
		/// <param name="createModalRegion">Создание диалогового окна</param>
		void Configure(X509Certificate2 cert, bool isRepresantative, System.Collections.Generic.IDictionary<string, string> additionalParams, Func<string> createModalRegion);

        /// <summary>
        /// Признак, что для импорта необходимо получить дополнительные параметры у пользователя.
        /// </summary>
        bool HasParameters { get; }
	}
}
