using System;

namespace LANBEREL.Repository.Activities
{
  /// <summary>
  /// Интерфейс для тех задач, которые требуют подтверждений
  /// </summary>
  public interface IWithConfirm
  {
    /// <summary>
    /// Устанавливаем вью, которая покажет сообщения с запросом подтверждения
    /// </summary>
    void SetShowConfirmAction(Func<string, bool> showAction);
  }
}
