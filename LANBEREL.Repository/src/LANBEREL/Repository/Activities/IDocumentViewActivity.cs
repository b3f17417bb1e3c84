using System;

namespace LANBEREL.Repository.Activities
{
  /// <summary>
  /// Активность, которая предназначена для просмотра документа
  /// </summary>
  public interface IDocumentViewActivity : IActivity
  {
    /// <summary>
    /// Устанавливает то, нужно ли показывать результаты проверки
    /// </summary>
    /// <param name="yesNoValue">Значение</param>
    void SetShowCheckResultsTo(bool yesNoValue);
    /// <summary>
    /// Устанавливает метод, запускающий логику открытия модального окна в отдельном окне
    /// </summary>
    void SetOpenModalAction(bool isView = false);
    /// <summary>
    /// Устанавливает метод, запускающий логику открытия модального окна
    /// </summary>
    /// <param name="openModal">Метод, который в качестве параметра принимает имя региона(для основной бизнес-логики), в котором показать модальное окно</param>
    void SetOpenModalAction(Action<string> openModal);
    /// <summary>
    /// Была ли ошибка при просмотре
    /// </summary>
    bool HasError { get; set; }
    /// <summary>
    /// Ошибка, случившаяся при просмотре
    /// </summary>
    Exception ViewException { get; }
  }
}
