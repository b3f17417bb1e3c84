namespace LANBEREL.Utility.IO.Converters
{
    /// <summary>
    /// Two-way conversion between <typeparamref name="TFrom"/> and <typeparamref name="TTo"/>.
    /// </summary>
    public interface IConverter<TFrom, TTo>
    {
        TTo Convert(TFrom value);

        TFrom ConvertBack(TTo value);
    }
}
