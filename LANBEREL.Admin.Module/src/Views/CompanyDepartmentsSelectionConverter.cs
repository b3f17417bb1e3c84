namespace LANBEREL.Admin.Module.Views
{
  using System;
  using System.Globalization;
  using System.Windows.Data;
  using Enums;

  /// <summary>
  ///   Конвертер значения выбранных ведомств организации
  /// </summary>
  public class CompanyDepartmentsSelectionConverter : IValueConverter
  {
    /// <summary>
    ///   Преобразовать
    /// </summary>
    /// <param name="value">Значение, созданное исходной привязкой</param>
    /// <param name="targetType">Тип целевого свойства привязки</param>
    /// <param name="parameter">
    ///   Параметр конвертера <see cref="IValueConverter" />. Установка
    ///   свойства <see cref="Binding.ConverterParameter" />.
    /// </param>
    /// <param name="culture">Текущий язык и региональные параметры</param>
    /// <returns>
    ///   Преобразованное значениеьл.  Если метод возвращает null,
    ///   используется допустимое значение NULL. DependencyProperty.UnsetValue,
    ///   используется свойство привязки возвращает в значение по умолчанию.
    /// </returns>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // Maps the three-state selection onto a nullable bool so a three-state check box can show
      // it: None is unchecked, Some is indeterminate (null), All is checked.
      var type = (CompanyDepartmentsSelectionType)value;

      switch (type)
      {
        case CompanyDepartmentsSelectionType.None:
          return false;
        case CompanyDepartmentsSelectionType.Some:
          return null;
        case CompanyDepartmentsSelectionType.All:
          return true;
        default:
          // Any value outside None, Some and All fails loudly instead of showing an arbitrary
          // check state.
          throw new Exception($"Некооректное значение выбранных ведомств {type}");
      }
    }

    /// <summary>
    ///   Преобразует объект в обратном порядке.
    /// </summary>
    /// <param name="value">Значение, созданное объектом-назначением.</param>
    /// <param name="targetType">Тип для преобразования.</param>
    /// <param name="parameter">
    ///   Параметр конвертера <see cref="IValueConverter" />. Установка
    ///   свойства <see cref="Binding.ConverterParameter" />.
    /// </param>
    /// <param name="culture">Язык и региональные параметры для использования в преобразователе.</param>
    /// <returns>Преобразованное значение.</returns>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // The reverse direction treats null as Some, true as All and anything else as None,
      // mirroring Convert.
      var boolValue = (bool?)value;

      if (boolValue == null)
      {
        // An indeterminate box maps back to Some; the adapter setter then uses only the current
        // dictionary state, not this value.
        return CompanyDepartmentsSelectionType.Some;
      }

      if (boolValue == true)
      {
        return CompanyDepartmentsSelectionType.All;
      }

      return CompanyDepartmentsSelectionType.None;
    }
  }
}
