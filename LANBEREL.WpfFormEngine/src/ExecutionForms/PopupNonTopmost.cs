using System.Windows.Controls.Primitives;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    /// <summary>
    /// Всплывающая панель формы (выбор из справочника и т.п.).
    /// </summary>
    public class PopupNonTopmost : Popup
    {
    }
}
