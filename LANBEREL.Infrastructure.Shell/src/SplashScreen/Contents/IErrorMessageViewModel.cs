using System;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Infrastructure.Shell.SplashScreen.Contents
{
    /// <summary>
    /// Модель представления о исключительный случаи
    /// </summary>
    public interface IErrorMessageViewModel : IViewModel, IRegionMemberLifetime
    {
        /// <summary>
        /// Исключение
        /// </summary>
        Exception Exception { get; }

        /// <summary>
        /// Комманды формы
        /// </summary>
        ICommandCollection Commands { get; }

        /// <summary>
        /// Признак критичности исключения
        /// </summary>
        bool IsCriticalException { get; }
    }
}
