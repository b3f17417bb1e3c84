namespace LANBEREL.Infrastructure.DAL.SettingsConverters
{
    /// <summary>
    /// Converts a setting between the string it is stored as and its type.
    /// </summary>
    public interface ISettingsConverter<T>
    {
        T Convert(string entity);

        string ConvertBack(T entity);
    }
}
