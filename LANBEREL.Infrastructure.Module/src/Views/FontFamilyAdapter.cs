namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Шрифт в списке выбора: отображаемое имя и хранимое значение (источник семейства шрифтов).
    /// </summary>
    public class FontFamilyAdapter
    {
        public FontFamilyAdapter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        /// <summary>
        /// Отображаемое имя шрифта.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Значение, которое сохраняется в настройках.
        /// </summary>
        public string Value { get; }

        public override string ToString()
        {
            return Name;
        }
    }
}
