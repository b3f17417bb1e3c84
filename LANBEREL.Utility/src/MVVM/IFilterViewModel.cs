namespace LANBEREL.Utility.MVVM
{
    /// <summary>
    /// Модель представления фильтра списка: её свойства задают условия отбора.
    /// </summary>
    public interface IFilterViewModel
    {
    }
}
