using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Infrastructure.Shell.SplashScreen
{
    /// <summary>
    /// ViewModel экрана приветствия
    /// </summary>
    public interface ISplashScreenViewModel
    {
        /// <summary>
        /// Наименование экрана
        /// </summary>
        string Title { get; }

        /// <summary>
        /// Менеджер регионов для окон, ползунков предварительной загрузки
        /// </summary>
        IRegionManager RegionManager { get; }
    }
}
