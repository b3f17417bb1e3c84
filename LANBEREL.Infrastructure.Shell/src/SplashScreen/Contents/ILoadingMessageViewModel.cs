using System;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Infrastructure.Shell.SplashScreen.Contents
{
    /// <summary>
    /// Базовый интерфейс контекста загрузки
    /// </summary>
    public interface ILoadingMessageViewModel : IViewModel, IRegionMemberLifetime
    {
        /// <summary>
        /// Сообщение о процессе выполнения
        /// </summary>
        String Message { get; }

        /// <summary>
        /// Процент выполнении процесса
        /// </summary>
        Int32 ProcessPercent { get; }

        /// <summary>
        /// Появляется в процессе загрузки
        /// </summary>
        bool IsProccesUpdateItem { get; }

        //Команды
        ICommandCollection Commands { get;}
    }
}
