using System.ComponentModel;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract
{
    /// <summary>
    /// Модель представления для пошагового мастера регистрации юр. лица, использующего ЦРМ СКЗИ.
    /// </summary>
    public interface IStepsWizardViewModel : INotifyPropertyChanged, IViewModel, INavigationAware
    {
        /// <summary>
        /// Возвращает тип текущего шага
        /// </summary>
        StepType CurrentStep { get; }

        /// <summary>
        /// Диалог ошибки
        /// </summary>
        UserDialogRequest ErrorDialog { get; }
    }
}
