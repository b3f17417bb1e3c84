using System;

namespace LANBEREL.WpfFormEngine.ExecutionForms.Utilities
{
    /// <summary>
    /// Возможные наборы правил, для элемента
    /// </summary>
    [Flags]
    public enum VisibilityRules
    {
        /// <summary>
        /// Используется правило скрытия минимизации"
        /// Когда происходит скрытие элемента, то он удаляется 
        /// из рендеренга
        /// </summary>
        Inline = 0x1,
        /// <summary>
        /// Используется правило скрытия элемента путем установки
        /// панели Visibility="Collapsed", при этом информация
        /// учитывается в рендеринге
        /// </summary>
        Visibility = 0x2,
        /// <summary>
        /// Используется правила
        /// </summary>
        HasParent = 0x4,
        /// <summary>
        /// Правило заполнения секций.
        /// </summary>
        SectionVisibility = 0x8,

        /// <summary>
        /// Правило проверки заполнения секций, имеющих ограничение максимального количества копий
        /// </summary>
        FillSectionInfo = 0x10
    }
}
