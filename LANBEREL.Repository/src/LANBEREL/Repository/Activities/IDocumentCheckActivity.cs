using System;

namespace LANBEREL.Repository.Activities
{
  /// <summary>
  /// Активность, которая предназначена для проверки документа
  /// </summary>
  public interface IDocumentCheckActivity : IActivity
  {
    /// <summary>
    /// Устанавливает то, нужно ли показывать результаты проверки
    /// </summary>
    /// <param name="yesNoValue">Значение</param>
    void SetShowCheckResultsTo(bool yesNoValue);
    /// <summary>
    /// null если проверка не запускалась
    /// </summary>
    bool? IsDocumentValid { get; }
    /// <summary>
    /// Устанавливает метод, запускающий логику показа результата проверки
    /// </summary>
    /// <param name="showModal">Метод, который в качестве параметра принимает имя региона(для основной бизнес-логики), в котором показать результаты</param>
    void SetShowModalAction(Action<string> showModal);
    /// <summary>
    /// Устанавливает метод, позволяющий активности запросить у пользователя
    /// выбор условий выполнения задачи, например в случае отсутствия
    /// сертификата предложить просмотреть документ.
    /// </summary>
    /// <param name="userDialog">Метод, который предоставляет окно для выбора</param>
    void SetUserDialogRequest(Action<string> userDialog);
  }
}
