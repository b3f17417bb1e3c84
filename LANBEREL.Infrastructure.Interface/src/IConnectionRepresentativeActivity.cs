using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Repository.Activities;
using Microsoft.Practices.Prism.EventAggregation;
using Microsoft.Practices.Unity;

namespace LANBEREL.Infrastructure.Interface
{
    /// <summary>
    /// Представляет активность получения информации о представителе.
    /// </summary>
    public interface IConnectionRepresentativeActivity : IActivity
    {
        /// <summary>
        /// Конфигурирует активность получения информации о представителе.
        /// </summary>
        /// <param name="cert">Сертификат сервера.</param>
        /// <param name="additionalParams">Выбранные точки подключения.</param>
        /// <param name="createModalRegion">Создание диалогового окна</param>
        void Configure(X509Certificate2 cert, IDictionary<string, string> additionalParams, Func<string> createModalRegion);

        /// <summary>
        /// Признак представителя.
        /// </summary>
        bool IsRepresentative { get; set; }

        /// <summary>
        /// Признак, что для импорта необходимо получить дополнительные параметры у пользователя.
        /// </summary>
        bool HasParameters { get; }
    }
}
