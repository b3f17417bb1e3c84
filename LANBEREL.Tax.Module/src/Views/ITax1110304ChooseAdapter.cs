using LANBEREL.Utility.Collections;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Описывает требования к виду адаптера выборки ИСВ
    /// </summary>
    public interface ITax1110304ChooseAdapter
    {
        /// <summary>
        /// Получить или установить требование выбора ИСВ
        /// </summary>
        bool IsSelected { get; set; }

        /// <summary>
        /// Получить ИСВ
        /// </summary>
        ItemIs Item { get; }
    }
}
