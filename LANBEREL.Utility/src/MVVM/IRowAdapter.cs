namespace LANBEREL.Utility.MVVM
{
    /// <summary>
    /// Строка таблицы, значения которой доступны по имени колонки
    /// </summary>
    public interface IRowAdapter
    {
        object this[string columnName] { get; set; }
    }
}
