using System;

namespace LANBEREL.Repository.Delegates
{
  /// <summary>
  /// Вызов окна подтверждения в GUI
  /// </summary>
  /// <param name="messageText">Текст сообщения во всплывающем окне</param>
  /// <param name="okAction">Действия, выполняемые при нажатии на кнопку ОК</param>
  /// <param name="cancelAction">Действия, выполняемые при нажатии на кнопку Отмены</param>
  public delegate void ConfirmDelegate(string messageText, Func<string> okAction, Func<string> cancelAction);
}
