using System.Windows;
using LANBEREL.FormInfrastructure;

namespace LANBEREL.WpfFormEngine.FormCaching.interfaces
{
    /// <summary>
    /// Интерфейс описывает класс стратегии для работы с кэшем форм
    /// 
    /// </summary>
    public interface IFormCacheStrategy
    {
        /// <summary>
        /// вернуть сформированную форму из кэша
        /// </summary>
        /// <param name="style">стиль отображения формы</param>
        /// <returns>Форму, находящуюся в кэше</returns>
        UIElement GetFormFromCache(DisplayStyle style);
        
        /// <summary>
        /// Кладет в кэш сформированную форму
        /// </summary>
        UIElement SetForm { set; }

        /// <summary>
        /// стиль отображения формы
        /// </summary>
        DisplayStyle SetStyle { set; }

        /// <summary>
        /// Кладет в кэш форму, переданную в виде байт кода
        /// </summary>
        byte[] CacheContent { get; set; }
        /// <summary>
        /// View mode of the cached form; a cached form built in another mode may not fit.
        /// </summary>
        ViewMode ViewMode { get; set; }
    }
}
