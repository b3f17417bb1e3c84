using System;
using System.Collections.Generic;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract
{
    /// <summary>
    /// Модель представления возможности выбора отображаемого ЦРМ СКЗИ:
    /// возможность выбора отображаемого ЦРМ СКЗИ в списке выбора на шаге "3. Создайте сертификат",
    /// для случая, когда необходим выбор ЦРМ СКЗИ для работы с компанией
    /// </summary>
    public interface IChooseCspViewModel : IWithCommandsViewModel, INotifyCanCloseChanged
    {
        /// <summary>
        /// Инициализирует окно передая ему доступные инн, действия используемые при выполнении комманд.
        /// </summary>
        void Initialize(IDictionary<int, string> crms, Action<int> selectCrm, Action closeAction);

        /// <summary>
        /// Возвращает список ЦРМ СКЗИ для выбора.
        /// </summary>
        IDictionary<int, string> Crms { get; }

        /// <summary>
        /// Устанавливает или возвращает выбранный пользователем ЦРМ СКЗИ.
        /// </summary>
        int SelectedCrm { get; set; }
    }
}
